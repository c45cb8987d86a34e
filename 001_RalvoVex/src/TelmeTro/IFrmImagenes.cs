/*
 * Form loaded for an item collection with an owner, plus a write-only close-button flag.
 */
using DraviVex;
using RalvoVex;
using TorvoDex;

namespace TelmeTro
{
    public interface IFrmImagenes : IForm
    {
        bool MuestraCerrar { set; }
        IItemColeccion pObjetoPadre { get; set; }
        bool Carga(IItemColeccion aObjeto, IForm aPropietario);
    }
}
