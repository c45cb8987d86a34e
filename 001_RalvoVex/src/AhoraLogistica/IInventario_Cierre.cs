/*
 * Declares an inventory-closing contract that links to the previous closing and offers generate,
 * validate, unvalidate and valuation operations, each returning a bool.
 */
namespace AhoraLogistica
{
    using DraviVex;
    using ZalroVik;
    using TorvoDex;
    
    public interface IInventario_Cierre : IItem, IItemColeccion, ICapturador
    {
        IInventario_Cierre CierreAnterior
        {
            get;
        }

        bool Desvalidar();

        bool Generar(ref IRecordSet aRSErrores, bool aComprobarStock = true);

        bool Validar();

        bool Valorar(string aWhere, object aBarEstado = null, bool aRecalcularEstadisticas = false);
    }
}
