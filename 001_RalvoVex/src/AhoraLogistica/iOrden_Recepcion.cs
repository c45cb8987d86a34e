/*
 * Declares the reception-order contract. It covers updating and generating delivery notes,
 * automatic package association, package generation, line release, the order's line SQL and the
 * numbering of new orders by series and date.
 */
using System;
using RalvoVex;
using LorlaRo;
using DraviVex;
using TorvoDex;

namespace AhoraLogistica
{
    using DraviVex;
    using TorvoDex;

    public interface IOrden_Recepcion : IItem, IItemColeccion, ICapturador
    {
        bool ActualizarAlbaranes(bool aActualizar);

        bool AsociarBultosAutomatico(bool aInicializarUbicaciones);

        /// <summary>
        /// aAnyoNum is passed by reference, so the call can return a year along with the number.
        /// </summary>
        int DameNumOrdenRecepcion(int aSerie, System.DateTime aFecha, ref int aAnyoNum);

        string DameSQLLineas();

        bool DesasignarLineas(IVB6Collection<Valor> aColLineas);

        bool GenerarAlbaranes(bool aActualizar = false, object aPropietario = null);

        bool GenerarBultos();

        void VerAlbaranes(DraviVex.IForm aPropietario = null);
    }
}
