/*
 * Declares a form that Carga loads with an invoice item and a series type; aIdContactoG defaults
 * to -1. Aceptar and the IIFormulario wrapper are exposed as read-only properties.
 */
using JalsaVel;
using DraviVex;
using TorvoDex;
using LorlaRo;

namespace JalsaVel
{
	public interface IfrmFacturasRectificadas : IForm
	{
        public bool Carga(IItem aFactura, bool aAsignacion, LorlaRo.ETipoSerie aTipoSerie, IForm aPropietario = null, int aIdContactoG = -1, bool aModoLectura = false);

        public bool Aceptar
        {
            get;
        }

        public IIFormulario IFormulario
        {
            get;
        }
    }
}
