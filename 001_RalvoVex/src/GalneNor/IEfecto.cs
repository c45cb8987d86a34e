/*
 * Contract on IItem in which many operations are paired with an undo member, such as Cobrar with
 * Cobrar_Deshacer, Deteriorar with Deteriorar_Deshacer and Sustituir with SustituirDeshacer. Most
 * members return a bool. The optional verbose flags default to false, except on Cobrar_Deshacer,
 * where the default is true.
 */
using DraviVex;
using TorvoDex;

namespace GalneNor
{
    public interface IEfecto : IItem
    {
        bool ActualizarCartera { get; }
        /// <summary>
        /// All five parameters are optional: aAsiento defaults to 0, aFecha and aEjercicio to null,
        /// and aConfirmar and aTransac to true.
        /// </summary>
        bool AltaDudosoCobro(int aAsiento = 0, Valor aFecha = null, IConta_Ejercicio aEjercicio = null, bool aConfirmar = true, bool aTransac = true);
        bool AsignarImportes(bool aVerbose = false);
        bool AsignarRemesa(int aIdRemesa, int aIdEjercicioRemesa, bool aVerbose = false);
        bool CambiarDelegacion(IForm aParent);
        /// <summary>
        /// Every parameter is optional: aTransac defaults to true, aSilencioso to false, the three
        /// Valor arguments to null and aSilenImporteParcial to 0.
        /// </summary>
        bool Cobrar(bool aTransac = true, bool aSilencioso = false, Valor aSilenIdDomiciliacion = null, Valor aSilenFechaOperacion = null, Valor aSilenAlVencimiento = null, decimal aSilenImporteParcial = 0);
        bool Cobrar_Deshacer(bool aVerboso = true);

        bool CompruebaSustituciones();
        Valor Dame_FechaFactura();
        /// <summary>
        /// This member and the three Dame_SQLRelacion members after it each take no arguments and
        /// return a string.
        /// </summary>
        string Dame_SQLRelacionHermanos();
        string Dame_SQLRelacionHijos();
        string Dame_SQLRelacionPadres();
        string Dame_SQLRelacionRelacion();
        bool DesasignarRemesa(bool aVerbose = false);
        bool Deteriorar(bool aVerbose = false, Valor aFecha = null);
        bool Deteriorar_Deshacer(bool aVerbose = false);

        IDocumento_Impagado DocumentoImpago { get; }

        bool Domiciliacion { get;}

        string CodigoEfecto();


        bool GenerarImpagado(IForm aPropietario = null);
        bool GenerarImpagado_Deshacer();
        /// <summary>
        /// Besides the usual verbose flag and optional date, aEfectoDividido defaults to false and
        /// both decimal bases default to 0.
        /// </summary>
        bool Incobrable(bool aVerbose = false, Valor aFecha = null, bool aEfectoDividido = false,decimal aBaseMoneda = 0, decimal aBaseEuros = 0);
        bool Incobrable_Deshacer(bool aVerbose = false);

        /// <summary>
        /// Returns nothing; takes the new decimal amount together with an int aIdTipoCuenta.
        /// </summary>
        void ModificarImporte(decimal aImporte, int aIdTipoCuenta);

        void nuevoSutituirTemporal(decimal Importe, int docObjeto);

        bool Recibir();
        bool RecibirDeshacer();

        bool RemesadoActualizado_Deshacer();

        bool Sustituir(IForm aParent);
        bool SustituirDeshacer();
        bool SustituirVerHistorico(IForm aFormParent);

        bool VerApuntes(bool aTodos = false);
        /// <summary>
        /// All three parameters are optional, and the defaults are no owner form, no new window and
        /// non-modal.
        /// </summary>
        void VerDocumentoImpagado(IForm Propietario = null, bool ventanaNueva = false, bool aModal = false);
        bool VerFacturaProvGenerada(IForm aFormParent);
        bool VerHistoricoCambioMoneda(IForm aFormParent);
    }
}
