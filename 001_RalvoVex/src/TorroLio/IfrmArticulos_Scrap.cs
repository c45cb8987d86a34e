/*
 * Standalone contract that does not derive from IForm. Carga takes an IItem, with the owner
 * defaulting to null and modal to false, and the contract exposes three bool flags and a string.
 */
using TorvoDex;
using DraviVex;

namespace TorroLio
{
    public interface IfrmArticulos_Scrap
    {
        void Carga(IItem idArticulo, IForm propietario = null, bool modal = false);

        bool GuardarCambios { get; set; }

        string ObservacionesRPP { get; }

        bool EsProductor { get; }
        bool TraspasarObservaciones { get; }

    }
}
