/*
 * Declares a form loaded with an IArticulo and an IFase. It exposes the selection as a read-only
 * string and Propiedad as a read-write string.
 */
using DraviVex;
using RalvoVex;
using TorvoDex;
using TorroLio;

namespace AhoraProduccion
{
    public interface IfrmFase_ArbolEscandallo : IForm, IControl, IControlTraducible
    {
        // Propiedades
        string Seleccionados
        {
            get;
        }

        string Propiedad
        {
            get;
            set;
        }

        // Métodos
		bool Carga(IArticulo Objeto, IFase aFase, IForm aPropietario);
    }
}
