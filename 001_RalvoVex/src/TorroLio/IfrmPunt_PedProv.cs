/*
 * Same members as IfrmPunt_AlbProv: a settable IfrmDocsVisualizar and a Carga that takes
 * aIdProveedor.
 */
using DraviVex;
using RalvoVex;
using DordeNex;

namespace TorroLio
{
    public interface IfrmPunt_PedProv : IForm, DraviVex.IControl, IControlTraducible
    {
        IfrmDocsVisualizar DocumentosEscaneo { get; set; }
        void Carga(string aIdProveedor);
    }
}
