/*
 * Declares five business-object interfaces built on IItem, IItemColeccion and ICapturador, four
 * form interfaces built on IForm, IControl and IControlTraducible, and the delegate for one form's
 * event. IContrato and IContrato_Cuota list the same members but do not inherit from each other,
 * so an object typed as one cannot be passed where the other is expected. Each line interface
 * returns its parent through DameContrato, while IContrato_Mto_Copiadora.DameContrato returns its
 * own interface type.
 */
using System;
using TorvoDex;
using TorroLio;
using RalvoVex;

namespace AhoraContratos
{
	/// <summary>
	/// Besides the three base interfaces it adds INotas, as IContrato_Cuota does; the line and
	/// IContrato_Mto_Copiadora interfaces do not.
	/// </summary>
	public  interface IContrato : IItem, IItemColeccion, ICapturador, INotas
	{
		bool Activar();
		void ActualizarDatosCliente();
		/// <summary>
		/// Both parameters are optional, so a bare call passes aLoad true and aIdEstado null;
		/// Fianzas takes the same pair.
		/// </summary>
		IColecciones Anticipos(bool aLoad = true, DraviVex.Valor aIdEstado = null);
		bool Anular(DraviVex.Valor aIdMotivo);
		bool CambiarNumeracion(TelmeTro.IDatosNumeracion aDatosNumeracion, bool aMostrarForm = false);
		bool CrearAnticipo(DraviVex.IForm aPropietario);
		bool CrearFianza(DraviVex.IForm aPropietario);
		TorvoDex.IColecciones DameCAPS();
		bool Facturado();
		IColecciones Facturas(bool aLoad = true);
		IColecciones Fianzas(bool aLoad = true, DraviVex.Valor aIdEstado = null);
		/// <summary>
		/// aIdFactura is passed by ref, so the implementation can replace the caller's
		/// DraviVex.Valor; the three trailing parameters default to null.
		/// </summary>
		bool GenerarFactura(ref DraviVex.Valor aIdFactura, object aPropietario = null , DraviVex.Valor aFecha  = null , DraviVex.Valor aFechaFactura  = null );
		bool GenerarSolicitud();
		/// <summary>
		/// Only Estado is required; Condicion defaults to an empty string.
		/// </summary>
		bool HayLineas(int Estado, string Condicion = "");
		/// <summary>
		/// Both a plain and a euro base are passed as decimal, and the created or found charge can
		/// be handed back through the ref aCAP. IContrato_Cuota declares the same signature with
		/// the same IContrato_Cargo type.
		/// </summary>
		bool InsertarCAP(int aIdCap, int aIdIva, string aDescrip, decimal aBase, decimal aBaseEuros, int aEstado, DraviVex.Valor aIdFactura, DateTime aFecha, ref IContrato_Cargo aCAP);
		IColecciones Ofertas(bool aLoad = true);
		void RefrescarEstadoLineas();
		bool TieneLineas();
		string UsuarioObj();
		void VerAnticipos(DraviVex.IForm aPropietario  = null , DraviVex.Valor aIdEstado = null);
		void VerCargosAbonos(DraviVex.IForm  Propietario  = null );
		void VerContenedores(DraviVex.IForm  Propietario  = null );
		void VerFacturas(DraviVex.IForm  Propietario  = null );
		void VerFianzas(DraviVex.IForm aPropietario  = null , DraviVex.Valor aIdEstado = null);
		void VerOfertas(DraviVex.IForm  Propietario  = null );
	}
	/// <summary>
	/// Repeats IContrato's member list one for one, including GenerarFactura's ref invoice id and
	/// InsertarCAP's ref IContrato_Cargo.
	/// </summary>
	public interface IContrato_Cuota : IItem, IItemColeccion, ICapturador, INotas
	{
		bool Activar();
		void ActualizarDatosCliente();
		IColecciones Anticipos(bool aLoad = true, DraviVex.Valor aIdEstado = null);
		bool Anular(DraviVex.Valor aIdMotivo);
		bool CambiarNumeracion(TelmeTro.IDatosNumeracion aDatosNumeracion, bool aMostrarForm = false);
		bool CrearAnticipo(DraviVex.IForm aPropietario);
		bool CrearFianza(DraviVex.IForm aPropietario);
		TorvoDex.IColecciones DameCAPS();
		bool Facturado();
		IColecciones Facturas(bool aLoad = true);
		IColecciones Fianzas(bool aLoad = true, DraviVex.Valor aIdEstado = null);
		bool GenerarFactura(ref DraviVex.Valor aIdFactura, object aPropietario = null , DraviVex.Valor aFecha  = null , DraviVex.Valor aFechaFactura  = null );
		bool GenerarSolicitud();
		bool HayLineas(int Estado, string Condicion = "");
		bool InsertarCAP(int aIdCap, int aIdIva, string aDescrip, decimal aBase, decimal aBaseEuros, int aEstado, DraviVex.Valor aIdFactura, DateTime aFecha, ref IContrato_Cargo aCAP);
		IColecciones Ofertas(bool aLoad = true);
		void RefrescarEstadoLineas();
		bool TieneLineas();
		string UsuarioObj();
		void VerAnticipos(DraviVex.IForm aPropietario  = null , DraviVex.Valor aIdEstado = null);
		void VerCargosAbonos(DraviVex.IForm  Propietario  = null );
		void VerContenedores(DraviVex.IForm  Propietario  = null );
		void VerFacturas(DraviVex.IForm  Propietario  = null );
		void VerFianzas(DraviVex.IForm aPropietario  = null , DraviVex.Valor aIdEstado = null);
		void VerOfertas(DraviVex.IForm  Propietario  = null );
	}
	public interface IContrato_Cuota_Linea : IItem, IItemColeccion, ICapturador
	{
		void ActualizacionDias();
		/// <summary>
		/// Typed to IContrato_Cuota, whereas IContrato_Linea.DameContrato returns IContrato, so
		/// each line kind pairs with one parent kind.
		/// </summary>
		IContrato_Cuota DameContrato();
	}
	public interface IContrato_Linea : IItem, IItemColeccion, ICapturador
	{
		void ActualizacionDias();
		bool ContinuarFacturacionPorSeparado();
		IContrato DameContrato();
		/// <summary>
		/// The only settable property among the contract line interfaces.
		/// </summary>
		bool PreguntarBorradoDependencia { get; set; }
		bool ReanudarFacturacionConKit();
	}
	public interface IContrato_Mto_Copiadora : IItem, IItemColeccion, ICapturador
	{
		bool AbrirContrato();
		bool Activar();
		bool Anular(DraviVex.Valor aIdMotivo);
		bool CambiarNumeracion(TelmeTro.IDatosNumeracion aDatosNumeracion, bool aMostrarForm = false);
		bool CerrarContrato();
		bool CopiarContadores();
		/// <summary>
		/// Returns IContrato_Mto_Copiadora itself rather than IContrato.
		/// </summary>
		IContrato_Mto_Copiadora DameContrato();
		IColecciones Facturas(bool aLoad = true);
		IColecciones Ofertas(bool aLoad = true);
		void VerFacturas(DraviVex.IForm  Propietario  = null );
		void VerOfertas(DraviVex.IForm  Propietario  = null );
		void VerPartes(DraviVex.IForm  Propietario  = null );
	}
	public  interface IfrmContratoRecepcion : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		/// <summary>
		/// Subscribers must match the delegate declared at the end of this namespace.
		/// </summary>
		event frmContratoRecepcionBloquearPadreEventHandler BloquearPadre;

		/// <summary>
		/// Every parameter is optional: ids default to empty strings or 0, the solicitud item to
		/// null, and aModal to false.
		/// </summary>
		void Carga(DraviVex.IForm  aPropietario  = null , string aIdCliente = "" , int aIdContacto = 0 , string aObra = "" , string aIdArticulo = "" , TorvoDex.IItem aSolicitud = null, bool aModal = false);
	}
	public  interface IfrmContratos : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		bool Carga(IContrato aObjeto, DraviVex.IForm  aPropietario  = null , DraviVex.Valor aIdFacturaFiltro = null , DraviVex.Valor aIdPeticionFiltro = null);
		void MuestraDesglose();
		void Refresca();
		void RefrescaForm();
		void RecargaGrids();
	}
	public  interface IfrmContratos_Albaranes : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		/// <summary>
		/// aIdCOntrato keeps its spelling; named arguments must use it exactly.
		/// </summary>
		void CargaAlbaranEnvio(DraviVex.IForm aFrmPadre, int aIdCOntrato = 0, int aIdAlbaran = 0, bool aRecarga = false);
		void CargaAlbaranDevolucion(DraviVex.IForm aFrmPadre, int aIdAlbaran, bool aRecarga = false);
		void GenerarAlbaranDevolucion(DraviVex.IForm aFrmPadre, string aIdCliente, int aIdContacto = 0, DraviVex.Valor aIdPlanta = null, DraviVex.Valor aIdCOntrato = null, TorvoDex.IItem aSolicitud = null);
	}
	public  interface IfrmFacturacion_Contratos : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
	{
		string MontarSql(DateTime aFechaFact);
		/// <summary>
		/// Results come back through three ref parameters; aFechaCalculo defaults to
		/// default(DateTime), which is DateTime.MinValue.
		/// </summary>
		void Facturar(ref bool aFacturado, ref int aNumFacturas, ref int aIdProceso, DateTime aFechaFact, DateTime aFechaCalculo = default);
	}
	/// <summary>
	/// Event handler shape of sender plus a typed args object, used by
	/// IfrmContratoRecepcion.BloquearPadre.
	/// </summary>
	public  delegate void frmContratoRecepcionBloquearPadreEventHandler(object sender, frmContratoRecepcionBloquearPadreEventArgs args);
}
