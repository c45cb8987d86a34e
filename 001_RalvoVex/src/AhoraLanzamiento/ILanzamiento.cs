/*
 * Declares a business-object contract whose only member, GeneraOrdenObjeto, returns an IOrden for
 * an object, document, phase and date.
 */
using DraviVex;
using AhoraProduccion;

namespace AhoraLanzamiento
{
    public interface ILanzamiento : TorvoDex.IItem, TorvoDex.IItemColeccion, TorvoDex.ICapturador
    {
        IOrden GeneraOrdenObjeto(string aObjeto, int aIdDoc, int aIdFase, System.DateTime aFecha, bool aTransaction = true);
    }
}
