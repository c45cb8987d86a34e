using System.Windows.Forms.Design;

namespace Annotations
{
    /// <summary>
    /// Design-time designer of CntTree, with no behaviour beyond ControlDesigner.
    /// </summary>
    internal class DCntTree : ControlDesigner
    {
    }
}
