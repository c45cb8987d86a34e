/*
 * Form contract with a settable IfrmDocsVisualizar and a Carga that takes aIdProveedor as a
 * string.
 */
using DraviVex;
using DordeNex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmPunt_AlbProv : IForm, DraviVex.IControl, IControlTraducible
    {
        IfrmDocsVisualizar DocumentosEscaneo { get; set; }
        void Carga(string aIdProveedor);
    }
}
