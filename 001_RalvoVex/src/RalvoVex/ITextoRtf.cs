/*
 * Rich-text contract adding Longitud, selection start, length and text, a MostrarBarrasEdicion
 * flag, and RtfText to the bound-control contract.
 */
using DraviVex;

namespace RalvoVex
{
    public interface ITextoRtf:IControlEnlazable,IControlTraducible,IControlScriptable,IControlFont
    {
        int Longitud { get; set; }
        int SelStart { get; set; }
        int SelLength { get; set; }
        string SelText { get; set; }
        bool MostrarBarrasEdicion { get; set; }
        string RtfText { get; set;}
    }
}
