using System.Windows.Forms.Design;

namespace RalvoVex
{
    /// <summary>
    /// Design-time designer of CntWebBrowser, with no behaviour beyond ControlDesigner.
    /// </summary>
    internal class BrowserObjectDesigner : ControlDesigner
    {
    }
}
