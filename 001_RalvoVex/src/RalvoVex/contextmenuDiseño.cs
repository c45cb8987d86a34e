using System.Windows.Forms.Design;

namespace RalvoVex
{
    /// <summary>
    /// Design-time designer of CntUpDown, with no behaviour beyond ControlDesigner.
    /// </summary>
    internal class contextmenuDiseño : ControlDesigner
    {
    }
}
