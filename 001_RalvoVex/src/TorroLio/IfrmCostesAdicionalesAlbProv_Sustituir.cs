/*
 * Form contract whose Carga takes aIdFactura and aIdAlbaran, both required.
 */
using DraviVex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmCostesAdicionalesAlbProv_Sustituir : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(int aIdFactura, int aIdAlbaran);
    }
}
