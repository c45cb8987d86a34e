/*
 * Contract on IItem and INotas with Comerciales and Economicos sub-objects, collection queries for
 * Albaranes and Facturas, and NIF members.
 */
using DraviVex;
using TorvoDex;

namespace TorroLio
{
    public interface IProveedor : IItem, INotas
    {
        IColecciones Albaranes(int aCuales = 0, bool aLoad = true, int aIdMoneda = -1);

        IProveedor_Comerciales Comerciales { get; }

        bool CrearAnticipo(IForm aPropietario);

        IProveedor_Economicos Economicos { get; }

        /// <summary>
        /// aIdMoneda defaults to -1 and aIncluirAcreedor to true, in addition to the usual aCuales
        /// and aLoad defaults.
        /// </summary>
        IColecciones Facturas(int aCuales = 0, bool aLoad = true, int aIdMoneda = -1, bool aIncluirAcreedor = true);

        int IdLista { get; }


        string NIF(string aNIF = "");

        bool ComprobarNIFDuplicado(string aCIF);

    }
}
