/*
 * Plain ControlDesigner subclass named by the non-container controls' Designer attributes.
 */
namespace RalvoVex.Designers
{
    using System.Windows.Forms.Design;

    internal class CntControlDesigner : ControlDesigner
    {

        public CntControlDesigner()
            : base()
        {
        }
    }
}
