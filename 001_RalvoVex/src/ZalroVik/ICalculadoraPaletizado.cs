/*
 * Declares a palletising calculator contract. Inicializa takes an article id, a settable flag and
 * disposition sit alongside a read-only GetEsPaletizado, and two methods adjust or convert decimal
 * quantities between unit types.
 */
namespace ZalroVik
{
    using TorvoDex;
    using DraviVex;
    using LorlaRo;
    public interface ICalculadoraPaletizado
    {
        bool EsPaletizado
        {
            get;set;
        }

        string IdDisposicion
        {
            get;
            set;
        }

        bool GetEsPaletizado
        {
            get;
        }

        void Inicializa(string aIdArticulo);

        decimal GetCantidadAjustada(decimal aCantidad, string aTipoUnidad);

        /// <summary>
        /// The parameters run source unit type, target unit type, then quantity, an order unlike
        /// GetCantidadAjustada, which takes the quantity first.
        /// </summary>
        decimal GetConvertirUnidades(string aTipoUnidadEntrada, string aTipoUnidadSalida, decimal aCantidad);
    }
}
