/*
 * Extends IItem with a single parameterless ShowWizard method and nothing else.
 */
using TorvoDex;

namespace DrariNo
{
    public interface IDocTipo : IItem
    {
        void ShowWizard();
    }
}
