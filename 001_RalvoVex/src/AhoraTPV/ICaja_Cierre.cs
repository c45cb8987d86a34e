/*
 * Contract for the Caja_Cierre entity: Asiento and FormaPagoContado are set-only inputs, while
 * Asientos, SqlFromMovimientos and Validado are read-only.
 */
using DraviVex;
using RalvoVex;

namespace AhoraTPV
{
    // Interface de la Entidad ICaja_Cierre
    public interface ICaja_Cierre : TorvoDex.IItem, TorvoDex.IItemColeccion, TorvoDex.ICapturador
    {

        // Métodos específicos de la Entidad Caja_Cierre
        
        DraviVex.Valor Asiento { set; }
        DraviVex.IVB6Collection<DraviVex.Valor> Asientos { get; }
        /// <summary>
        /// All six totals are ref, so the callee can overwrite them, and each argument must be
        /// assigned before the call.
        /// </summary>
        void DatosCierre(ref decimal aVentas, ref decimal aVentasContado, ref decimal aMovEntradas, ref decimal aMovSalidas, ref decimal aDevContado, ref decimal aSaldo);
        int FormaPagoContado { set; }
        DraviVex.IForm FrmPropietario { get; }
        bool GestionContable();
        decimal Monedero();
        string SqlFromMovimientos { get; }
        bool Validado { get; }
    }
}
