using System.Windows.Forms.Design;

namespace RalvoVex
{
    /// <summary>
    /// Design-time designer of CntBotonPush, with no behaviour beyond ControlDesigner.
    /// </summary>
    internal class CntBotonPushDesigner : ControlDesigner
    {
    }
}
