/*
 * Members shared by IAnticipo_Cliente, on top of IItem; the optional flags of Sustituir, Devolver
 * and FormaPago all default to false, and IdTipoOperacion and FrmPropietario are read-only.
 */
using DraviVex;
using TorvoDex;

namespace GalneNor
{
    public interface IAnticipo_Comun : IItem
    {
        bool Sustituir(bool aTrasladaPedidoContratoFactura = false);
        bool SustitucionDeshacer();

        void VerHistorico(IForm aPropietario);
        int DameEjercicio();
        bool Devolver(bool aTransActiva = false);
        IForm FrmPropietario { get; }

        IItem FormaPago(bool aDevolucion = false);

        int IdTipoOperacion {get;}
    }
}
