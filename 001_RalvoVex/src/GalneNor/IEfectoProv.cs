/*
 * Contract on IItem whose remesa, delegación and sustitución members largely match those of
 * IEfecto. Pagar and Aceptar are each paired with an undo member. Unlike IEfecto,
 * SustituirDeshacer takes an optional Object owner.
 */
using System;
using TorvoDex;
using DraviVex;


namespace GalneNor
{
    public interface IEfectoProv : IItem
    {
        bool Aceptar();
        bool AceptarDeshacer();
        bool ActualizarCartera { get; }
        bool AsignarRemesa(int aIdRemesa, int aIdEjercicioRemesa, bool aVerbose = false);
        bool CambiarDelegacion(IForm aParent);

        bool CompruebaSustituciones();
        bool DesasignarRemesa(bool aVerbose = false);

        bool Domiciliacion { get;}

        string Efecto();

        /// <summary>
        /// As with IEfecto.Cobrar, every parameter is optional; the extra aSilenCambioEuros
        /// defaults to 1.
        /// </summary>
        bool Pagar(bool aTransac = true, bool aSilencioso = false, Valor aSilenIdDomiciliacion = null, 
        Valor aSilenFechaOperacion = null, Valor aSilenAlVencimiento = null, decimal aSilenImporteParcial = 0, decimal aSilenCambioEuros = 1);
        bool Pagar_Deshacer();

        bool Sustituir(IForm aPropietario = null);
        bool SustituirDeshacer(Object aPropietario = null);
        bool SustituirVerHistorico(IForm aFormParent);
        bool VerApuntes(bool aTodos = false);
        bool VerHistoricoCambioMoneda(IForm aFormParent);

    }
}
