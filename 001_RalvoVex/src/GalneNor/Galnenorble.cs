/*
 * Declares interfaces in two groups: business objects built on IItem, IItemColeccion and
 * ICapturador, and forms built on IForm, IControl and IControlTraducible, plus one event delegate.
 * The business interfaces are linked by type: invoice lines and breakdowns return their parent
 * IFactura_* interface, and IPrevision exposes IPrevision_Linea and IPrevision_Estado objects,
 * with lines pointing back through pRevision. IPrevision_Tipo raises a PropertyChange event typed
 * by the delegate at the end. Many members return bool and pass further results back through ref
 * parameters such as error strings, an exercise id and diary fields.
 */
using System;
using TorvoDex;

namespace GalneNor
{
	/// <summary>
	/// Efecto and Filtro are settable; Efectos, Ejecutado, IdAccion and IdDocsEfectos are
	/// read-only.
	/// </summary>
	public  interface IEfectos_Operacion : IItem, IItemColeccion, ICapturador
	{
		TorvoDex.IItem Efecto { get; set; }
		TorvoDex.IColecciones Efectos { get; }
		bool Ejecutado { get; }
		bool Ejecutar();
		bool Filtrar(bool aMarcar);
		ICarteraFiltro Filtro { get; set; }
		int IdAccion { get; }
		string IdDocsEfectos { get; }
		/// <summary>
		/// aVerbose is required; the owner form defaults to null and aVariosDeteriorar to false.
		/// </summary>
		bool Operar(bool aVerbose, DraviVex.IForm aPropietario = null, bool aVariosDeteriorar = false);
		void RellenarIdDocs();
	}
	
	/// <summary>
	/// Differs from IFactura_Deudor in its last base interface: TorroLio.IProveedorAsociado here,
	/// TorroLio.IClienteAsociado there.
	/// </summary>
	public  interface IFactura_Acreedor : IItem, IItemColeccion, ICapturador, TorroLio.INotas, IApuntesAsociados, IEfectosAsociados, TorroLio.IFacturaRectificable, TorroLio.IProveedorAsociado
	{
		/// <summary>
		/// The parameter order differs from IFactura_Deudor.Actualizar: here aActualizacionMasiva
		/// comes before ref aIdEjercicio, so positional calls cannot be copied between the two.
		/// aFechaPago defaults to DateTime.MinValue and aCambioPago to 0.
		/// </summary>
		bool Actualizar(DraviVex.Valor aFechaActualizacion, bool aTrans, bool aActualizacionMasiva, ref int aIdEjercicio, DraviVex.Valor aFechaDevengo  = null , int aIdDiario = 0 , string aNroDoc = "", int aContador = 0 , bool aContabilizarPago = false, DateTime aFechaPago = default , DraviVex.Valor aIdDomiciliacionPago  = null , decimal aCambioPago = 0);
		/// <summary>
		/// Parameterless and int-returning, unlike the bool-returning Actualizar; DesactualizarEx
		/// follows the same pattern.
		/// </summary>
		int ActualizarEx();
		TorvoDex.IColecciones Anticipos(bool aLoad = true);
		TorvoDex.IColecciones AnticiposProveedor(bool aLoad = true);
		bool CambiarNumeracion(TelmeTro.IDatosNumeracion aDatosNumeracion, bool aMostrarForm = false);
		string Caption { get; }
		bool CrearAnticipo(DraviVex.IForm aPropietario);
		void DameVencimientos(decimal aImporte, string aFmt);
		/// <summary>
		/// Has an extra aDesdePrevision flag compared with IFactura_Deudor.Desactualizar; any error
		/// text comes back through the ref string.
		/// </summary>
		bool Desactualizar(bool aInterna, bool aDesdePrevision, bool aVerboso, ref string aError);
		int DesactualizarEx();
		TorvoDex.IColecciones EfectosProv(bool aLoad = true);
		bool ExistenDesglosesReparto();
		bool FacturaCuadrada(int aIdFactura);
		TorvoDex.IItem FormaPago { get; }
		bool GenerarLineasDesglose_PorCCs_Cabecera();
		string UsuarioObj();
		void VerAnticipos(DraviVex.IForm aPropietario  = null , string aTipo = "");
		/// <summary>
		/// aVerbose defaults to true, as in IFactura_Deudor.Anular.
		/// </summary>
		bool Anular(bool aVerbose = true);
	}
	
	public  interface IFactura_Acreedor_Linea : IItem, IItemColeccion, ICapturador
	{
		bool AsociarFacturaCompra();
		bool CalculaLinea();
		bool DesasociarFacturaCompra();
		IFactura_Acreedor Factura { get; }

	}
	
	public  interface IFactura_Deudor : IItem, IItemColeccion, ICapturador, TorroLio.INotas, IApuntesAsociados, IEfectosAsociados, TorroLio.IFacturaRectificable, TorroLio.IClienteAsociado
	{
		/// <summary>
		/// Parameterless bool members; GenerarQRVerifactu below has the same shape.
		/// </summary>
		bool VerifactuVerQR();
		/// <summary>
		/// Here ref aIdEjercicio is the third parameter and aTranActiva follows it with default
		/// false; the remaining defaults match the creditor version.
		/// </summary>
		bool Actualizar(DraviVex.Valor aFechaActualizacion, bool aTrans, ref int aIdEjercicio, bool aTranActiva = false, int aIdDiario = 0 , string aNroDoc = "", int aContador = 0 , bool aContabilizarCobro = false, DateTime aFechaCobro = default , DraviVex.Valor aIdDomiciliacionCobro  = null , decimal aCambioCobro = 0);
		int ActualizarEx();
		TorvoDex.IColecciones Anticipos(bool aLoad = true);
		TorvoDex.IColecciones AnticiposCliente(bool aLoad = true);
		bool Anular(bool aVerbose = true);
		bool CambiarNumeracion(TelmeTro.IDatosNumeracion aDatosNumeracion, bool aMostrarForm = false);
		string Caption { get; }
		bool CrearAnticipo(DraviVex.IForm aPropietario);
		void DameVencimientos(decimal aImporte, string aFmt);
		bool Desactualizar(bool aInterna, bool aVerboso, ref string aError);
		int DesactualizarEx();
		TorvoDex.IColecciones Efectos(bool aLoad = true);
		/// <summary>
		/// A method returning string, not a property.
		/// </summary>
		string Factura();
		bool FacturaCuadrada(int aIdFactura);
		TorvoDex.IItem FormaPago { get; }
		/// <summary>
		/// Takes a second IFactura_Deudor and a string of invoices, and reports problems through
		/// the ref aError.
		/// </summary>
		bool GeneraLineasRecuperacion(string aFacturas, IFactura_Deudor aFactDeudor, ref string aError);
		bool GenerarFacturaRecuperacion();
		string UsuarioObj();
		void VerAnticipos(DraviVex.IForm aPropietario  = null , string aTipo = "");
		/// <summary>
		/// aAnulacion is an int rather than a bool; error text returns through ref aErrores, and
		/// aLlamadorActualizaFactura defaults to false.
		/// </summary>
		bool GenerarTBAI(int aAnulacion, bool aVerbose, ref string aErrores, bool aLlamadorActualizaFactura = false);
		bool GenerarQRVerifactu();
	}
	
	public  interface IFactura_Deudor_Desglose : IItem, IItemColeccion, ICapturador
	{
		/// <summary>
		/// Returns the parent IFactura_Deudor, as IFactura_Deudor_Linea.DameFacturaDeudor does.
		/// </summary>
		IFactura_Deudor DameFacturaDeudor();
	}
	
	public  interface IFactura_Deudor_Linea : IItem, IItemColeccion, ICapturador
	{
		bool CalculaLinea();
		IFactura_Deudor DameFacturaDeudor();
		void RecalcularValores();
	}
	
	public  interface IFianza_Cliente : IItem, IItemColeccion, ICapturador
	{
		bool ConvertirAnticipo();
		/// <summary>
		/// aTransActiva defaults to false.
		/// </summary>
		bool Devolver(bool aTransActiva = false);
		/// <summary>
		/// A method taking a flag, unlike the FormaPago properties on the invoice interfaces.
		/// </summary>
		TorvoDex.IItem FormaPago(bool aDevolucion = false);
		DraviVex.IForm FrmPropietario { get; }
		int IdTipoOperacion { get; }

	}
	
	public  interface IFrmSubcuenta_Crear : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		/// <summary>
		/// Returns a nullable string; every parameter is optional, and aIdEjercicio and the owner
		/// default to null.
		/// </summary>
		string? Carga(string aTitulo = "", string aEtiqueta = "", string aSubcuenta = "", string aDescrip = "", DraviVex.Valor aIdEjercicio = null , bool aCreaSilencioso = false, DraviVex.IForm aPropietario = null);
	}
	
	public  interface IInfBalance : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		/// <summary>
		/// The ten leading parameters are required, including the three DraviVex.Valor values
		/// ending in _1; only the three trailing bools default to false.
		/// </summary>
		void Ver(string aBalance, bool aEnEuros, bool aEliminarSaldos0, string aIdCC, int aIdEjercicio, DraviVex.Valor aFechaDe, DraviVex.Valor aFechaA, DraviVex.Valor aIdEjercicio_1 , DraviVex.Valor aFechaDe_1 , DraviVex.Valor aFechaA_1, bool aEOAF = false, bool aNoCargar = false, bool aInterEjercicio = false);
	}

	public  interface ILibroIVAModelo : IItem, IItemColeccion, ICapturador
	{
		IAsientoModelo AsientoModelo { get; }
		bool Asistente_Comprobar(string aCampo);
		void AsistenteGrid(string aCampo);
		TorvoDex.IItem LibroIVA { get; }
		/// <summary>
		/// Takes a typed collection of IConta_Apunte together with a single IConta_Apunte.
		/// </summary>
		TorvoDex.IItem PreparaLibro(TorvoDex.IItem aObjeto, DraviVex.IVB6Collection<IConta_Apunte> aColApun, IConta_Apunte aApunte);
	}

	
	public  interface IPresupuesto : IItem, IItemColeccion, ICapturador
	{
		/// <summary>
		/// aCuenta defaults to an empty string here and in InsertarCC and TotalCuadro; aVerbose
		/// defaults to true.
		/// </summary>
		bool InicializarCuadro(string aCuenta = "", bool aVerbose = true);
		bool InsertarCC(string aCuenta = "", bool aVerbose = true, bool aSoloRestoCC = false);
		bool PrepararCuadro(bool aHayTrans = false, bool aSoloRestoCuentas = false);
		decimal TotalCuadro(string aCuenta = "");
	}
	
	public  interface IPrevision : IItem, IItemColeccion, ICapturador
	{
		TorvoDex.IColecciones Apuntes { get; }
		/// <summary>
		/// Returns an int and takes a date range plus a DraviVex.Valor collection of the same type
		/// as the Duracion property.
		/// </summary>
		int CalculaVencimientos(DateTime aFechaDesde, DateTime aFechaHasta, DraviVex.IVB6Collection<DraviVex.Valor> aDuracion);
		DraviVex.IVB6Collection<DraviVex.Valor> ColCamposFormulas { get; }
		decimal DamePendiente();
		decimal DiferenciaGastos { get; }
		DraviVex.IVB6Collection<DraviVex.Valor> Duracion { get; }
		IConta_Ejercicio Ejercicio { get; }
		IPrevision_Estado EstadoActual { get; }
		TorvoDex.IColecciones EstadosPrevios { get; }
		TorvoDex.IColecciones EstadosSiguientes { get; }
		/// <summary>
		/// Two of its decimals, aImporteAmort and aImporteInteres, are passed by ref so the
		/// evaluation can write them back.
		/// </summary>
		bool EvalFormula(int aNumCuota, ref decimal aImporteAmort, ref decimal aImporteInteres, decimal aCapitalInicialFecha, int aNCuotasFecha, DateTime aFecha);
		DateTime FechaContaCortoPlazo { get; }
		DateTime FechaFinCortoPlazo { get; }
		DateTime FechaIniCortoPlazo { get; }
		DraviVex.Valor IdIva { get; }
		/// <summary>
		/// aPet is optional in both LastEstado and NextEstado.
		/// </summary>
		bool LastEstado(IPrevision_Estado aPet = null);
		bool LastEstadoLineas(IPrevision_Linea aPli, DateTime aFecha, bool aTranActiva);
		bool NextEstado(IPrevision_Estado aPet = null);
		/// <summary>
		/// aInducido is passed by ref so the caller can read a flag set during the step;
		/// IPrevision_Linea.NextEstado uses the same pattern with aTranActiva also by ref.
		/// </summary>
		bool NextEstadoLineas(IPrevision_Linea aPli, bool aTranActiva, ref bool aInducido);
		decimal NumCuotasAnuales();
		object ObjetoScript { get; }
		bool PreparaSimulacion();
		IPrevision_Tipo Prevision_Tipo { get; }
		/// <summary>
		/// Propagar, RevisarAsientos and StatusBar are the only settable properties of IPrevision.
		/// </summary>
		bool Propagar { get; set; }
		bool RevisarAsientos { get; set; }
		DateTime SiguienteFechaPrevision();
		RalvoVex.ICntStatusBar StatusBar { get; set; }
		bool TieneIva { get; }
		bool TieneRe { get; }
		/// <summary>
		/// The totals come in short- and long-term pairs, some with a separate Moneda variant.
		/// </summary>
		decimal TotalCuotasCortoPlazo { get; }
		decimal TotalCuotasLargoPlazo { get; }
		decimal TotalCuotasCortoPlazoMoneda { get; }
		decimal TotalCuotasLargoPlazoMoneda { get; }
		decimal TotalDiferenciasCortoPlazo { get; }
		decimal TotalDiferenciasLargoPlazo { get; }
		decimal TotalImportesCortoPlazo { get; }
		decimal TotalImportesLargoPlazo { get; }
		decimal TotalIntereses { get; }
		decimal TotalInteresesMoneda { get; }
		/// <summary>
		/// Unlike TotalIntereses, this one is a method that takes a specific exercise.
		/// </summary>
		decimal TotalInteresesEjercicio(IConta_Ejercicio aEjercicio);
		DraviVex.IVB6Collection<IPrevision_Linea> Vencimientos { get; }
	}
	
	public  interface IPrevision_Adjunto : IItem, IItemColeccion, ICapturador
	{
		TorvoDex.IItemColeccion ObjetoAdjunto { get; }
		/// <summary>
		/// Read-only here, while IPrevision_Linea.pRevision is settable; the lower-case p is part
		/// of the name.
		/// </summary>
		IPrevision pRevision { get; }
	}
	
	public  interface IPrevision_Estado : IItem, IItemColeccion, ICapturador
	{
		TorvoDex.IColecciones AsientosModelo { get; }
		/// <summary>
		/// Takes the owning IPrevision; IPrevision_Linea_Estado.EvaluaCondicion takes an
		/// IPrevision_Linea instead.
		/// </summary>
		bool EvaluaCondicion(IPrevision aPre);
	}
	
	public  interface IPrevision_Linea : IItem, IItemColeccion, ICapturador
	{
		bool CambioEjercicio { get; }
		decimal DameAmortizadoFecha(DateTime aFecha);
		decimal DamePendiente { get; }
		DateTime DameSiguienteFecha { get; }
		string Domiciliacion_CuentaCtble { get; }
		string Domiciliacion_Descrip { get; }
		IPrevision_Linea_Estado EstadoActual { get; }
		TorvoDex.IColecciones EstadosPrevios { get; }
		TorvoDex.IColecciones EstadosSiguientes { get; }
		DateTime FechaCierreEjercicio { get; }
		decimal InteresesEjercicioAnterior { get; }
		string Iva_CuentaCtble { get; }
		string Iva_Descrip { get; }
		/// <summary>
		/// aTranActiva is passed by ref, so the caller's transaction flag can change during the
		/// call.
		/// </summary>
		bool LastEstado(IPrevision_Linea_Estado aPlet, ref bool aTranActiva);
		bool NextEstado(IPrevision_Linea_Estado aPlet, ref bool aTranActiva, ref bool aInducido);
		/// <summary>
		/// NextLinea and PreviousLinea link lines in both directions, and Vencimiento looks up a
		/// line for a date.
		/// </summary>
		IPrevision_Linea NextLinea { get; }
		IPrevision_Linea PreviousLinea { get; }
		IPrevision pRevision { get; set; }
		string Proveedor_CuentaCtble { get; }
		string Proveedor_Descrip { get; }
		int Proveedor_IdTipoOtro { get; }
		string Proveedor_Nif { get; }
		string Rec_CuentaCtble { get; }
		void RefrescaReferentes();
		IPrevision_Linea Vencimiento(DateTime aFecha);
	}
	
	public  interface IPrevision_Linea_Estado : IItem, IItemColeccion, ICapturador
	{
		TorvoDex.IColecciones AsientosModelo { get; }
		bool EvaluaCondicion(IPrevision_Linea aPli);
	}
	
	public  interface IPrevision_Tipo : IItem, IItemColeccion, ICapturador
	{
		/// <summary>
		/// Handlers follow the delegate declared at the end of this namespace.
		/// </summary>
		event Prevision_TipoPropertyChangeEventHandler PropertyChange;
	}
	
	public  interface IRappel_Linea : IItem, IItemColeccion, ICapturador
	{
		IRappel_Detalle Detalle { get; }
		/// <summary>
		/// Two separate bool properties, PorCantidad and PorImporte.
		/// </summary>
		bool PorCantidad { get; }
		bool PorImporte { get; }

	}
	
	public  interface IRemesa : IItem, IItemColeccion, ICapturador
	{
		/// <summary>
		/// IRemesa adds Actualizar, Desactualizar and the two Iva members, which IRemesaProv lacks.
		/// </summary>
		bool Actualizar();
		bool ActualizarGastos(string aFacturaProvGastos, string aFacturaProvComisiones);
		bool Desactualizar();
		bool DesactualizarGastos();
		/// <summary>
		/// A method here, unlike the Ejercicio property on IPrevision.
		/// </summary>
		IConta_Ejercicio Ejercicio();
		TorvoDex.IItem IvaComisiones();
		TorvoDex.IItem IvaGastos();
	}
	
	public  interface IRemesaProv : IItem, IItemColeccion, ICapturador
	{
		bool ActualizarGastos(string aFacturaProvGastos, string aFacturaProvComisiones);
		bool DesactualizarGastos();
		IConta_Ejercicio Ejercicio();
	}
	
	public  interface ITiposGastos_Linea : IItem, IItemColeccion, ICapturador
	{
		/// <summary>
		/// The two leading bools and ref aMsg are required; aFechaActualizacion defaults to null
		/// and the diary fields to 0 or an empty string.
		/// </summary>
		bool Actualizar(bool aTransaccion, bool aLanzaMsgs, ref string aMsg, bool aInterna = false, bool aObtenerEjercicio = false, DraviVex.Valor aFechaActualizacion  = null , int aIdDiario = 0 , string aNroDoc = "", int aContadorDiario = 0);
		bool AddObjeto(string aObjeto, int aIdDocObjeto);
		bool Anular();
		bool CentroCosteObligatorio();
		bool Desactualizar(bool aTransaccion, bool aLanzaMsgs, ref string aMsg, bool aInterna = false);
		bool Reclasificacion(DateTime aFecha, int aIdDiario = 0 , int aContadorDiario = 0 , string aNroDoc = "");
		/// <summary>
		/// aTransaccion and aRefresca default to true, and the other two flags to false.
		/// </summary>
		bool Update(bool aPantallaError = false, bool aRefresca = true, bool aTransaccion = true, bool aInterno = false);
		void VerAsiento(DraviVex.IForm aPropietario = null);
		bool VerObjetos();
	}
	
	public  interface IfrmAdminContaApuntesBloqueo : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Carga(DraviVex.IForm aPropietario = null, bool aModal = false);
	}
	
	public  interface IfrmApuntes : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		void Carga_Extracto(int aIdEjercicio, int aAsiento, DraviVex.IForm  Propietario  = null , string aListaAsientos = "", bool aMostrar = true, string aListaPares = "");
		void Carga_IdDocs(int aIdEmpresa, string aListaIdDocs, DraviVex.IForm  Propietario  = null );
		void Carga(TorvoDex.IColecciones aObjeto = null, DraviVex.IForm Propietario  = null );
		void Refresca();
	}
	
	public  interface IfrmApuntesModelos : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Cancelado { get; set; }
		bool Carga(IAsientoModelo aObj, DraviVex.IForm Propietario  = null );
	}
	
	public  interface IfrmCartera_Cobros : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Carga(TorvoDex.IItemColeccion aObjeto = null, DraviVex.IForm aPropietario = null);
		bool CargaFiltro(IEfecto_Filtro aFiltro, DraviVex.IForm aPropietario = null);
	}
	
	public  interface IfrmCartera_Pagos : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Carga(TorvoDex.IItemColeccion aObjeto = null, DraviVex.IForm aPropietario = null);
		bool CargaFiltro(IEfectoProv_Filtro aFiltro, DraviVex.IForm aPropietario = null);
	}
	
	public  interface IfrmCasillasRelOpFiscales : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Carga(DraviVex.IForm  aPropietario  = null , bool aModal = false, int aIdDefinicion = 0 , string aCampoTabla = "" , int aIdTipoOperacion = 0);
	}
	
	public  interface IfrmCuadernos : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Carga(int aIdSubTipo = 0 , DraviVex.IForm  aPropietario  = null , int aIdRemesa = 0 , int aIdEjercicio = 0);
	}
	
	public  interface IfrmDlg_Multidiario : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		/// <summary>
		/// Returns a DraviVex.Valor and also writes back a diary id, document number and counter
		/// through ref parameters.
		/// </summary>
		DraviVex.Valor Ver(DraviVex.Valor aFecha, string aMsg, bool aTop, ref int aIdDiario, ref string aNumDocDiario, ref int aContadorDiario, int aIdProceso = 0 , int aIdEjercicio = 0);
	}
	
	public  interface IfrmEFectos_Impagados : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Carga(TorvoDex.IItem aEfOp, DraviVex.IForm aPropietario = null);
	}
	
	public  interface IfrmEfectosProv_Control : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		/// <summary>
		/// Nullable string; RefrescarGrid takes the SQL by ref.
		/// </summary>
		string? DameSql();
		void RefrescarGrid(ref string aSql);
	}
	
	public  interface IfrmEjercicios : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Carga(TorvoDex.IItem aObjeto, DraviVex.IForm aPropietario = null, bool aIrAPeriodos = false);
	}
	
	public  interface IfrmExtractos : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		/// <summary>
		/// aIdEmpresa defaults to -1, and aShow defaults to true.
		/// </summary>
		bool Carga(IConta_Ejercicio aEjercicio, string aCuenta = "" , DraviVex.Valor aFecha1  = null , DraviVex.Valor aFecha2  = null , DraviVex.IForm  Propietario  = null , bool aShow = true, bool aNoForzarEjercicio = false, int aIdEmpresa = -1);
		/// <summary>
		/// The owner here is typed object rather than DraviVex.IForm.
		/// </summary>
		bool Carga_Desde_InterEjercicio(string aCuenta = "" , DraviVex.Valor aFecha1  = null , DraviVex.Valor aFecha2  = null , object Propietario  = null , bool aShow = true);
		void Filtrar();
		string? FromPersonalizada { get; set; }
	}
	
	public  interface IfrmFacturas_Acreedores : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		/// <summary>
		/// Settable and typed from the DordeNex namespace.
		/// </summary>
		DordeNex.IfrmDocsVisualizar DocumentosEscaneo { get; set; }
		bool Carga(TorvoDex.IItem elObjeto, DraviVex.IForm Propietario = null);
	}

	public  interface IfrmNominas : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		void ActualizarEstado();
	}

	public  interface IfrmOpCasillas : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Carga(DraviVex.IForm  aPropietario  = null , bool aModal = false, int aIdOperacion = 0 , string aIdModelo = "" , string aIdSeccion = "" , string aIdCasilla = "");
	}
	
	public  interface IfrmOpFiscalesModelos : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Carga(DraviVex.IForm  aPropietario  = null , bool aModal = false);
	}
	
	public  interface IfrmPreAgrupaEfectos : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Carga(DraviVex.IForm  aPropietario  = null , bool aModal = false);
		/// <summary>
		/// Settable bool alongside Carga.
		/// </summary>
		bool pAceptCancel { get; set; }

	}
	
	public  interface IfrmSubCuentas : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		TorvoDex.IItem Crear(TorvoDex.IColecciones aColeccion, string aSubCuenta, string aDescripcion);
	}
	
	public  interface IfrmTiposGastos_Gestion : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		/// <summary>
		/// The collection and owner are required, and the where clause is passed by ref.
		/// </summary>
		bool Carga(TorvoDex.IColecciones aCol, DraviVex.IForm aPropietario, ref string aWhere, bool aModal = false);
	}
	
	public  interface Iwzrd_AdminOperacionesFiscales : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Carga(DraviVex.IForm  aPropietario  = null , bool aModal = false);
	}
	
	public  interface Iwzrd_CrearNuevoPlanContable : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Carga(DraviVex.IForm  aPropietario  = null , bool aModal = false);
	}
	
	public  interface Iwzrd_OpFiscaServici : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		/// <summary>
		/// aIdPlan defaults to -1, as in Iwzrd_OperacionesFiscalesTipos.Carga.
		/// </summary>
		bool Carga(DraviVex.IForm  aPropietario  = null , bool aModal = false, int aIdPlan = -1);
	}
	
	public  interface Iwzrd_OperacionesFiscalesTipos : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Carga(DraviVex.IForm  aPropietario  = null , bool aModal = false, int aIdPlan = -1);
	}
	
	/// <summary>
	/// Handler shape for IPrevision_Tipo.PropertyChange.
	/// </summary>
	public  delegate void Prevision_TipoPropertyChangeEventHandler(object sender, Prevision_TipoPropertyChangeEventArgs args);
}
