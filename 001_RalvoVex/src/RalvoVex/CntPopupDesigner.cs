using System.ComponentModel.Design;

namespace RalvoVex
{
    /// <summary>
    /// Design-time designer of CntPopup, with no behaviour beyond ComponentDesigner.
    /// </summary>
    internal class CntPopupDesigner : ComponentDesigner
    {
    }
}
