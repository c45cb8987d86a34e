/*
 * Declares contracts only, with no bodies or fields: interfaces for delivery notes, invoices,
 * orders, articles, customers, payment terms, price lists, currencies and notes, which
 * implementers and callers share. Each interface except IClienteAsociado extends IItem and
 * ICapturador. Small mix-in interfaces such as INotas, IClienteAsociado, IProveedorAsociado,
 * IFacturaRectificable, IComerciales and IEconomicos are combined so that one object answers
 * several narrow contracts. No call order is fixed here. Optional-parameter defaults are taken
 * from the interface type a call is made through, not from the implementing class.
 */
using JalsaVel;
using GalneNor;
using DraviVex;
using TelmeTro;
using TorvoDex;
using LorlaRo;
using System;
using System.Windows.Forms;

namespace TorroLio
{
    #region Albaran
    /// <summary>
    /// INotas already extends IItem and ICapturador, so naming them again adds no members. A single
    /// implementation of each inherited member satisfies every path to it. The Cliente property
    /// comes in through IClienteAsociado.
    /// </summary>
    public interface IAlbaran : IItem, ICapturador, INotas, IClienteAsociado
    {
		/// <summary>
		/// A call such as albaran.Actualizar() made through IAlbaran binds aVerbose=true,
		/// aNotificar=true, aIdDiario=0, aNroDoc="" and aContador=0 at the call site. It does so
		/// even if the implementing class declares other defaults.
		/// </summary>
		bool Actualizar(bool aVerbose = true, bool aNotificar = true, int aIdDiario = 0, string aNroDoc = "", int aContador = 0);
		/// <summary>
		/// Like the other parameterless Ex members that return int, this declares no link to the
		/// bool overload. What its number means depends on the implementation.
		/// </summary>
		int ActualizarEx();
		bool CambiarCliente(string aIdCliente);
		bool CambiarNumeracion(IDatosNumeracion aDatosNumeracion, bool aMostrarForm = false);
		bool ComprobarFechaAlbaran(DateTime aFecha);
		string Caption { get; }
		void DameUbicaciones();
		/// <summary>
		/// The settable collection holds IItem elements, while Solicitar_DatosFactura returns
		/// IFactura_Datos elements. Assigning one to the other needs a conversion.
		/// </summary>
		IVB6Collection<IItem> Datos_Factura { get; set; }
		bool Desactualizar(int aIdDiario = 0, string aNroDoc = "", int aContador = 0);
		string DescEstado { get; }
		bool DesmarcarFactura();
		bool Facturable { get; set; }
		int FacturableEx();
		IColecciones Facturas(bool aLoad = true);
		/// <summary>
		/// Because aIdFactura is passed by ref, the caller must assign the variable before the
		/// call. The caller reads the value back afterwards, since the implementation may replace
		/// it.
		/// </summary>
		bool GenerarFactura(ref Valor aIdFactura, bool aConfirmar = true, bool aVerbose = true, bool aDatosAdjuntos = false);
		int GenerarFacturaEx();
		/// <summary>
		/// These parameters have no "a" prefix, so named-argument calls must use Estado: and
		/// Condicion:.
		/// </summary>
		bool HayLineas(int Estado, string Condicion = "");
		void Imprimir(string Listado = "", int Ver = 0);
		bool MarcarFactura();
		int NoFacturableEx();
		void NoIncidencia();
		IColecciones PartesOrigen(bool aLoad = true);
		IColecciones Pedidos(bool aLoad = true);
		/// <summary>
		/// The default is taken from PAlbRenum. IAlbaranDirecto uses a separate enum,
		/// PAlbDirectoRenum, so a value of one cannot be passed where the other is expected without
		/// a cast.
		/// </summary>
		bool RecalculaPyB(PAlbRenum Cual = PAlbRenum.AlbAmbos);
		/// <summary>
		/// aErrStr is by ref, so a message written by the implementation reaches the caller's
		/// string variable.
		/// </summary>
		bool RecalcularPrecios(int aIdFactura, ref string aErrStr);
		void RefrescarEstadoLineas();
		/// <summary>
		/// aCancelado goes in with the caller's current value and may be rewritten. Callers should
		/// read it after the call, not only the returned collection.
		/// </summary>
		IVB6Collection<IFactura_Datos> Solicitar_DatosFactura(ref bool aCancelado);
		string UsuarioObj();
		/// <summary>
		/// Leaving Propietario at its null default calls the method with no owner form.
		/// </summary>
		void VerFacturas(IForm Propietario = null);
		void Verlotes();
		void VerPartesOrigen(IForm Propietario = null);
		void VerPedidos(IForm Propietario = null);
	}
    #endregion
    #region AlbaranDirecto
    /// <summary>
    /// Many signatures here match IAlbaran's, but this interface does not extend IAlbaran or
    /// IClienteAsociado. Code written against IAlbaran cannot receive an IAlbaranDirecto, and the
    /// GetAlbaran property is the typed route from one to the other.
    /// </summary>
    public interface IAlbaranDirecto : IItem, ICapturador, INotas
    {
		bool TieneFacturas { get; }
		bool TieneLineas { get; }
		IAlbaran GetAlbaran { get; }
		IPedido GetPedidoDirecto { get; }
		string DescEstado { get; }
		IColecciones Pedidos(bool aLoad = true);
		IColecciones Facturas(bool aLoad = true);
		void VerFacturas(IForm Propietario = null);
		void RefrescarEstadoLineas();
		bool HayLineas(int Estado, string Condicion = "");
		bool GenerarFactura(ref Valor aIdFactura, bool aConfirmar = true, bool aVerbose = true, bool aDatosAdjuntos = false);
		void NoIncidencia();
		void Verlotes();
		int FacturableEx();
		int NoFacturableEx();
		bool Facturable { get; set; }
		bool MarcarFactura();
		bool DesmarcarFactura();
		bool CambiarCliente(string aIdCliente);
		void DameUbicaciones();
		bool CambiarNumeracion(IDatosNumeracion aDatosNumeracion, bool aMostrarForm = false);
		IColecciones PartesOrigen(bool aLoad = true);
		IVB6Collection<IItem> Datos_Factura { get; set; }
		IIFormulario ComprobacionIva();
		IVB6Collection<IFactura_Datos> Solicitar_DatosFactura(ref bool aCancelado);
		bool Actualizar(bool aVerbose = true, bool aNotificar = true, int aIdDiario = 0, string aNroDoc = "", int aContador = 0);
		bool Desactualizar(int aIdDiario = 0, string aNroDoc = "", int aContador = 0);
		/// <summary>
		/// Both optional parameters default to null. A call with no arguments therefore passes no
		/// owner and no state filter value.
		/// </summary>
		void VerFianzas(IForm aPropietario = null, Valor aIdEstado = null);
		void VerAnticipos(IForm aPropietario = null, Valor aIdEstado = null);
		/// <summary>
		/// RecalculaPyB uses PAlbDirectoRenum here rather than PAlbRenum, so this is a different
		/// signature from IAlbaran.RecalculaPyB.
		/// </summary>
		bool RecalculaPyB(PAlbDirectoRenum Cual = PAlbDirectoRenum.AlbAmbos);
		void Firmar();
		/// <summary>
		/// This method is named ComprobarFecha, while IAlbaran has ComprobarFechaAlbaran. A class
		/// implementing both interfaces needs both methods.
		/// </summary>
		bool ComprobarFecha(DateTime aFecha);
	}
    #endregion
    #region AlbaranProv
    /// <summary>
    /// This interface mirrors the customer delivery note but mixes in IProveedorAsociado instead of
    /// IClienteAsociado.
    /// </summary>
    public interface IAlbaranProv : IItem, ICapturador, INotas, IProveedorAsociado
    {
		/// <summary>
		/// The parameter types match IAlbaran.Actualizar, but the names are Verbose and aTrans.
		/// Positional calls look the same, while named arguments such as aNotificar: do not compile
		/// through this interface.
		/// </summary>
		bool Actualizar(bool Verbose = true, bool aTrans = true, int aIdDiario = 0, string aNroDoc = "", int aContador = 0);
		/// <summary>
		/// The error text comes back through a ref Valor here, whereas ActualizarEscandallo below
		/// uses ref string. Callers need a variable of the matching type for each.
		/// </summary>
		bool ActualizarBonos(ref Valor aErrStr);
		bool ActualizarEscandallo(ref string aErrStr, bool aTransActiva = false);
		/// <summary>
		/// Every input is passed by value except aErrStr. Only the error text flows back to the
		/// caller besides the bool result.
		/// </summary>
		bool ActualizarEscandallo_Pieza(string aIdArticulo, int aIdAlmacen, decimal aCantidad, Valor aLote, Valor aIdEmbalaje, ref string aErrStr);
		int ActualizarEx();
		bool CambiarNumeracion(IDatosNumeracion aDatosNumeracion, bool aMostrarForm = false);
		bool CambiarProveedor(string aIdProveedor);
		string Caption { get; }
		int DameAlmacen_Prov(string aIdProveedor);
		void DameUbicaciones();
		void DameUbicacionesProd();
		bool Desactualizar(int aIdDiario = 0, string aNroDoc = "", int aContador = 0);
		string DescEstado { get; }
		bool DesmarcarFactura();
		bool Facturable { get; set; }
		int FacturableEx();
		IColecciones Facturas(bool aLoad = true);
		/// <summary>
		/// The generated id comes back through a ref int, not a ref Valor as in IAlbaran. There are
		/// also no confirmation or verbosity options.
		/// </summary>
		bool GenerarFactura(ref int aIdFactura);
		int GenerarFacturaEx();
		bool HayLineas(int Estado, string Condicion = "");
		bool HayLineas_Marcadas();
		bool MarcarFactura();
		int NoFacturableEx();
		IColecciones Pedidos(bool aLoad = true);
		void RefrescarEstadoLineas();
		string UsuarioObj();
		void VerFacturas(IForm Propietario = null);
		void Verlotes();
		void VerPedidos(IForm Propietario = null);
	}
    #endregion
    #region Albaran_Transporte
    public interface IAlbaran_Transporte : IItem, ICapturador
    {
		/// <summary>
		/// The decimal is returned directly. With the default aRecalcular=false, callers pass no
		/// argument.
		/// </summary>
		decimal RefrescaCosteTransporte(bool aRecalcular = false);
		/// <summary>
		/// The defaults open with no owner, in the existing window, non-modal, and with
		/// modification allowed.
		/// </summary>
		void Show(IForm Propietario = null, bool ventanaNueva = false, bool aModal = false, bool aPermitirModificar = true);
	}
    #endregion
    #region Articulo
    public interface IArticulo : IItem, ICapturador, INotas
    {
        /// <summary>
        /// Subscribers attach handlers of the ArticuloPropertyChangeEventHandler delegate type
        /// through this interface. IArticulo_Maquina and ICopiadora each declare their own
        /// PropertyChange with a different delegate type, so a class implementing two of them needs
        /// explicit event implementations.
        /// </summary>
        event ArticuloPropertyChangeEventHandler PropertyChange;
        bool ComprobarDescuentosCliente(string aIdFamilia, string aIdArticulo);
        /// <summary>
        /// The getter and setter are both exposed, so callers can swap the IItem held here.
        /// </summary>
        IItem EscandalloPrecios { get; set; }
        void PropiedadesDef_Obtener();
        void PropiedadesDef_Update();
        /// <summary>
        /// By default there is no owner form, and aMostrarCerrar is false.
        /// </summary>
        void VerImagenes(IForm aFrm = null, bool aMostrarCerrar = false);
        void VerRestricciones();
        /// <summary>
        /// This is a read/write flag on the contract. Whatever consumes it lies in implementing
        /// code.
        /// </summary>
        bool ActualizarListasPrecios { get; set; }

    }

    public interface IArticulo_Maquina : IItem, ICapturador, INotas
    {
        event Articulo_MaquinaPropertyChangeEventHandler PropertyChange;
        void VerRestricciones();
    }
    #endregion
    #region Cliente
    /// <summary>
    /// IClientePlanta already brings in IComerciales, IEconomicos, IItem and ICapturador, so naming
    /// them again adds nothing. Through them a customer exposes the Comerciales and Economicos
    /// sub-objects.
    /// </summary>
    public interface ICliente : IItem, ICapturador, IClientePlanta, IComerciales, IEconomicos, INotas
    {
		IItem Calendario { get; }
		bool CargaObjAdicionales(OtrosDatos Cual, IItemColeccion Otros = null);
		bool CrearAnticipo(IForm aPropietario);
		bool CrearFianza(IForm aPropietario);
		/// <summary>
		/// The defaults are aCuales=0, aLoad=true, aIdMoneda=-1 and aIncluirDeudor=true. A bare
		/// Facturas() call through ICliente binds all four.
		/// </summary>
		IColecciones Facturas(int aCuales = 0, bool aLoad = true, int aIdMoneda = -1, bool aIncluirDeudor = true);
		void Form_ZOrder();
		/// <summary>
		/// With the default aNuevoImporte of 0, the check runs with no extra amount added by the
		/// caller.
		/// </summary>
		bool MaximaFacturacionSuperada(decimal aNuevoImporte = 0);
		/// <summary>
		/// The three flags default to false, true and true. ICliente_Comerciales.Update and
		/// ICliente_Economicos.Update name their third flag aErrorIgnorado instead.
		/// </summary>
		bool Update(bool PantallaError = false, bool refrescar = true, bool aTrans = true);
		bool ComprobarNIFDuplicado(string aCIF);
	}

    public interface IClienteAsociado
    {
		/// <summary>
		/// This is the one interface here that extends neither IItem nor ICapturador. A class can
		/// implement it alone, and IAlbaran, IFactura and IPedido include it.
		/// </summary>
		IItemColeccion Cliente { get; }

	}

    public interface IClientePlanta : IComerciales, IItem, ICapturador, IEconomicos
    {
		IColecciones Albaranes(int aCuales = 0, bool aLoad = true, int aIdMoneda = -1);
		void CheckCliNumber();
		bool CopiarAjenos();
		int CopiarAjenosEx();
		bool DameRiesgoAcumulado(ref decimal aRiesgo, ref decimal aRiesgoEuros);
		/// <summary>
		/// All seven totals are ref decimals. A caller must declare and assign seven variables
		/// before the call, then read each one back.
		/// </summary>
		bool DameRiesgoAcumuladoDesglosado(ref decimal aTotalPedidos_Euros, ref decimal aTotalAlbaranes_Euros, ref decimal aTotalFacturas_Euros, ref decimal aTotalImpagados, ref decimal aTotalRecibidos_Euros, ref decimal aTotalNoRecibidos_Euros, ref decimal aRiesgoAlquiler_Euros);
		IForm FrmPropietario { get; }
		void HeredarCondicionesDeleg();
		/// <summary>
		/// The optional string defaults to "", so NIF() is a valid call.
		/// </summary>
		string NIF(string aNIF = "");
		Valor Previous(string Cual);
	}

    /// <summary>
    /// Every member is read-only, so price data can be read here but not changed.
    /// </summary>
    public interface ICliente_Articulo : IItem, ICapturador
    {
		int Lista { get; }
		decimal Precio { get; }
		decimal Precio_Euros { get; }

	}

    public interface ICliente_Comerciales : IItem, ICapturador
    {
		/// <summary>
		/// By default this uses aModoCopia=false and a null aCliente.
		/// </summary>
		void IgualaPadre(bool aModoCopia = false, IItem aCliente = null);
		bool Update(bool PantallaError = false, bool refrescar = true, bool aErrorIgnorado = false);
	}

    public interface ICliente_Economicos : IItem, ICapturador
    {
		void IgualaPadre(bool aModoCopia = false, IItem aCliente = null);
		Valor PropiedadesDeleg(string Cual);
		bool Update(bool PantallaError = false, bool refrescar = true, bool aErrorIgnorado = false);
	}

    public interface IComerciales : IItem, ICapturador
    {
		ICliente_Comerciales Comerciales { get; }

	}

    public interface IEconomicos : IItem, ICapturador
    {
		ICliente_Economicos Economicos { get; }

	}
    #endregion
    #region Condicion_Gruas
    public interface ICondicion_Gruas : IItem, ICapturador
    {
		/// <summary>
		/// The new state is passed as a plain int. A failure message returns through the ref
		/// aError.
		/// </summary>
		bool CambiarEstado(int aNuevoEstado, ref string aError);
		bool GenerarContrato(ref string aError);
		bool GenerarOferta(ref string aError);
		bool GenerarParte(ref string aError);
		bool GenerarPermisos(ref string aError);
		/// <summary>
		/// Two values return by ref: the generated id in aIdServicioAux and any message in aError.
		/// </summary>
		bool GenerarServiciosAuxiliares(ref int aIdServicioAux, ref string aError);
	}
    #endregion
    #region ContactoGeneral
    public interface IContacto_General : IItem, ICapturador
    {
        /// <summary>
        /// The defaults give no owner, the same window, non-modal, no assistant, and a null parent
        /// object.
        /// </summary>
        void Show(IForm Propietario = null, bool aVentanaNueva = false, bool aModal = false, bool aAsistente = false, IItemColeccion aObjPadre = null);
    }
    #endregion
    #region Copiadora
    public interface ICopiadora : IItem, ICapturador, INotas
    {
        event CopiadoraPropertyChangeEventHandler PropertyChange;
        /// <summary>
        /// This has the same signature as INotas.Notas(int index = 0) but no default, so it hides
        /// the inherited member. Calls through ICopiadora must pass an index, while calls through
        /// INotas may omit it and get 0. One public method satisfies both.
        /// </summary>
        string Notas(int Index);
        void VerRestricciones();
    }
    #endregion
    #region Escandallo_Precios
    public interface IEscandallo_Precios_Familia : IItem, ICapturador
    {
        /// <summary>
        /// Four decimal percentages are passed by value. Only aMsgError can carry information back.
        /// </summary>
        bool AgregaLinea(string aIdFamilia, decimal aPorcPortesCompras, decimal aPorcMargenFinanciero, decimal aPorcMargenBruto, decimal aPorcAplicar, ref string aMsgError);
        bool Exportar_Escandallo(string aListaArticulos = "");
        /// <summary>
        /// This takes the same optional article list as Exportar_Escandallo, but returns an
        /// IRecordSet instead of a bool.
        /// </summary>
        IRecordSet Exportar_Escandallo_Result(string aListaArticulos = "");
    }

    public interface IEscandallo_Precios_Producto : IItem, ICapturador
    {
        bool Exportar_Escandallo();
        IRecordSet Exportar_Escandallo_Result();
        /// <summary>
        /// All three filters are optional: two empty strings and aSoloProvPreferencial=false.
        /// </summary>
        bool Importar_Productos(string aListaProveedores = "", string aListaFamilias = "", bool aSoloProvPreferencial = false);
    }
    #endregion
    #region Factura
    /// <summary>
    /// Besides the local contracts, this interface also carries the contracts of
    /// GalneNor.IApuntesAsociados and GalneNor.IEfectosAsociados. An implementer must satisfy
    /// every inherited member as well as the ones listed here.
    /// </summary>
    public interface IFactura : IItem, ICapturador, GalneNor.IApuntesAsociados, GalneNor.IEfectosAsociados, IFacturaRectificable, INotas, IClienteAsociado
    {
        bool VerifactuVerQR();
        /// <summary>
        /// aFechaActualizacion and aIdEjercicio are ref, and aRefresh and aDesdeActMasiva have no
        /// default. Callers must therefore supply the first four arguments, including two assigned
        /// variables.
        /// </summary>
        bool Actualizar(ref Valor aFechaActualizacion, bool aRefresh, bool aDesdeActMasiva, ref int aIdEjercicio, bool aTranActiva = false, int aIdDiario = 0, string aNroDoc = "", int aContador = 0);
        int ActualizarEx();
        IColecciones Albaranes(bool aLoad = true);
        IColecciones Anticipos(bool aLoad = true);
        IColecciones AnticiposCliente(bool aLoad = true);
        IColecciones AnticiposPedidoContrato(bool aLoad = true);
        bool Anular(bool aVerbose = true);
        /// <summary>
        /// This signature adds aIdPlanta and aSoloEnFactura, so it differs from
        /// IAlbaran.CambiarCliente(string). A class implementing both interfaces needs both
        /// overloads.
        /// </summary>
        bool CambiarCliente(string aIdCliente, string aIdPlanta, bool aSoloEnFactura = false);
        bool CambiarNumeracion(IDatosNumeracion aDatosNumeracion, bool aMostrarForm = false);
        string Caption { get; }
        IColecciones Contratos(bool aLoad = true);
        bool CrearAnticipo(IForm aPropietario);
        bool CrearFianza(IForm aPropietario);
        /// <summary>
        /// The IXArrayDB reference is passed by ref, so the implementation may replace the caller's
        /// array object entirely, not just fill it.
        /// </summary>
        bool DameCentrosCosteLineaDesglose(ref IXArrayDB aArrayListaCC, string aIdArticulo);
        void DameUbicaciones();
        /// <summary>
        /// This returns nothing, unlike IFormaPago.DameVencimientos, which returns a Valor[,].
        /// </summary>
        void DameVencimientos(decimal aImporte, string aFmt);
        bool Desactualizar(bool aVerbose = true);
        int DesactualizarEx();
        bool DesvincularCertificacion();
        IColecciones Efectos(bool aLoad = true);
        string CodigoFactura();
        /// <summary>
        /// aIdEstado defaults to null, so Fianzas() passes no state filter.
        /// </summary>
        IColecciones Fianzas(bool aLoad = true, Valor aIdEstado = null);
        IFormaPago FormaPago { get; }
        IfrmFacturas Formulario(bool ventanaNueva = false);
        bool GeneraLineasRecuperacion(string aFacturas, IItem aFactDeudor, ref string aError);
        bool GeneraRappel();
        bool GenerarFacturaRecuperacion();
        void Imprimir(string Listado = "", int Ver = 0);
        IColecciones Obras(bool aLoad = true);
        IColecciones PartesOrigen(bool aLoad = true);
        IColecciones Pedidos(bool aLoad = true);
        string UsuarioObj();
        void VerAlbaranes(IForm Propietario = null);
        /// <summary>
        /// The filter here is a string with a default of "". IPedido.VerAnticipos takes a Valor
        /// aIdEstado instead.
        /// </summary>
        void VerAnticipos(IForm aPropietario = null, string aTipo = "");
        void VerCargosAbonos(IForm Propietario = null);
        void VerContratos(IForm Propietario = null);
        void VerContratosCuotas(IForm Propietario = null);
        void VerDatosExportacion();
        void VerFianzas(IForm aPropietario = null, Valor aIdEstado = null);
        void VerObras(IForm aPropietario = null);
        void VerPartesOrigen(IForm Propietario = null);
        void VerPedidos(IForm Propietario = null);
    }

    /// <summary>
    /// This invoice contract for the supplier side mixes in IProveedorAsociado where IFactura has
    /// IClienteAsociado.
    /// </summary>
    public interface IFacturaProv : IItem, ICapturador, GalneNor.IApuntesAsociados, GalneNor.IEfectosAsociados, IFacturaRectificable, INotas, IProveedorAsociado
    {
        bool Anular(bool aVerbose = true);
        /// <summary>
        /// The optional aFechaDevengo (a Valor) comes right after aIdEjercicio, where
        /// IFactura.Actualizar has a bool. Positional arguments after the fourth therefore differ
        /// between the two interfaces.
        /// </summary>
        bool Actualizar(ref Valor aFechaActualizacion, bool aRefresh, bool aActualizacionMasiva, ref int aIdEjercicio, Valor aFechaDevengo = null, int aIdDiario = 0, string aNroDoc = "", int aContador = 0);
        int ActualizarEx();
        IColecciones Albaranes(bool aLoad = true);
        IColecciones Anticipos(bool aLoad = true);
        IColecciones AnticiposPedido(bool aLoad = true);
        IColecciones AnticiposProveedor(bool aLoad = true);
        bool CambiarNumeracion(IDatosNumeracion aDatosNumeracion, bool aMostrarForm = false);
        bool CambiarProveedor(string aProveedor, bool aSoloEnFactura = false);
        string Caption { get; }
        bool CrearAnticipo(IForm aPropietario);
        void DameUbicaciones();
        void DameVencimientos(decimal aImporte, string aFmt);
        bool Desactualizar();
        int DesactualizarEx();
        IColecciones EfectosProv(bool aLoad = true);
        string Factura();
        IFormaPago FormaPago { get; }
        /// <summary>
        /// This property is write-only, so callers can set the flag but cannot read it back through
        /// this interface.
        /// </summary>
        bool NoChequearCambio { set; }
        IColecciones Pedidos(bool aLoad = true);
        string UsuarioObj();
        int Vencimientos { get; }
        void VerAlbaranes(IForm Propietario = null);
        void VerAnticipos(IForm aPropietario = null, string aTipo = "");
        void VerCargosAbonos(IForm Propietario = null);
        void VerPedidos(IForm Propietario = null);
    }

    public interface IFacturaProv_Datos : IItem, ICapturador
    {
        /// <summary>
        /// Both aModo and aObjeto are required. Only the owner form is optional.
        /// </summary>
        bool Show(EDatosFraProvShow aModo, IItem aObjeto, IForm aPropietario = null);
    }

    public interface IFacturaRectificable : IItem, ICapturador
    {
        bool GenerarFacturaRect();
        string MotivoRect();
        /// <summary>
        /// aAsignacion has no default and must always be passed. aOmiteContacto defaults to false.
        /// </summary>
        IIFormulario RectificarFacturas(bool aAsignacion, bool aOmiteContacto = false);
        bool TieneMotivosRect();
        void VerFacturaRectificada();
        void VerFacturaRectificativa();
        void VerMotivoRect();
    }

    public interface IFactura_Datos : IItem, ICapturador
    {
        /// <summary>
        /// With all defaults, aDatos_Actualizar is true and every other flag is false, with no
        /// owner.
        /// </summary>
        bool Show(IForm Propietario = null, bool ventanaNueva = false, bool aModal = false, bool aDatos_Actualizar = true, bool aMostrarClienteCambio = false);
    }
    #endregion
    #region FormaPago
    public interface IFormaPago : IItem, ICapturador
    {
        bool ActualizarCartera(int aTipoEfecto);
        /// <summary>
        /// Both CrearVariacion and FormaPagoPadre are typed IFormaPago, so callers can move between
        /// related payment terms without casting.
        /// </summary>
        IFormaPago CrearVariacion(bool aCopiaDesglose, bool aMostrar);
        decimal DamePorcentaje();
        bool DamePorcentajeOK { get; }
        /// <summary>
        /// Each DameVencimientos variant returns a two-dimensional Valor array and takes the
        /// currency id and amount last. They differ in the source id they key on.
        /// </summary>
        Valor[,] DameVencimientos(int aIdFactura, TFactura aTipoFactura, DateTime AFechaFactura, int aIdMoneda, decimal aImporte);
        Valor[,] DameVencimientos_Antpo(int aIdAnticipo, int aDevolucion, bool aDeCliente, int aIdMoneda, decimal aImporte);
        Valor[,] DameVencimientos_Fianza(int aIdFianza, int aDevolucion, int aIdMoneda, decimal aImporte);
        IFormaPago FormaPagoPadre { get; }

	}

    public interface IFormaPago_Linea : IItem, ICapturador
    {
        IFormaPago FormaPago { get; }

	}
    #endregion

    #region Lista_Precios
    public interface ILista_Precios_Cli : IItem, ICapturador
    {
        /// <summary>
        /// The identifier contains a non-ASCII letter, which C# allows. Callers must spell it
        /// exactly.
        /// </summary>
        bool AñadeEntradaLista();
        void CambiaSQl(string laSQL, bool CambioOn);
        bool CerrarVersion();
        bool CrearVersion();
        bool EsListaHistorica();
        IVB6Collection<IItemColeccion> Objetos2 { get; }

    }

    /// <summary>
    /// This has the same members as ILista_Precios_Cli plus Proveedor(). The two share no base
    /// beyond IItem and ICapturador, so code handling both kinds of list cannot use one of these
    /// types for both.
    /// </summary>
    public interface ILista_Precios_Prov : IItem, ICapturador
    {
        bool AñadeEntradaLista();
        void CambiaSQl(string laSQL, bool CambioOn);
        bool CerrarVersion();
        bool CrearVersion();
        bool EsListaHistorica();
        IVB6Collection<IItemColeccion> Objetos2 { get; }

		string Proveedor();
	}
    #endregion
    #region Lista_Precios_Tra
    public interface ILista_Precios_Tra : IItem, ICapturador
    {
        /// <summary>
        /// Only aObjeto is required, so named arguments allow skipping the rest, as in
        /// DamePrecioPortes(obj, Peso: 120) with every other filter at its default ("" or 0).
        /// </summary>
        decimal DamePrecioPortes(IItemColeccion aObjeto, decimal Kmts = 0, string IdPais = "", string CodPos = "", string IdVehiculo = "", string IdTipoVehiculo = "", string IdAlmacen = "", string IdDelegacion = "", decimal Peso = 0, decimal Unidades = 0, int Bultos = 0);
    }

    public interface ILista_Precios_Tra_Linea : IItem, ICapturador
    {
        /// <summary>
        /// All four members are read-only.
        /// </summary>
        ILista_Precios_Tra_Detalle Detalle { get; }
        bool PorAgrupaciones { get; }
        bool PorCodigosPostales { get; }
        bool PorKilometros { get; }

    }
    #endregion
    #region Moneda
    public interface IMoneda : IItem, ICapturador
    {
        /// <summary>
        /// The parameter type Valor resolves to the type, not to this method, because type-name
        /// lookup in a declaration considers only types. aFecha defaults to null.
        /// </summary>
        decimal Valor(Valor aFecha = null);
    }
    #endregion
    #region Notas
    public interface INotas : IItem, ICapturador
    {
        void VerNotas(IForm propietario = null);
        /// <summary>
        /// index defaults to 0 here. ICopiadora redeclares the same method without that default.
        /// </summary>
        string Notas(int index = 0);
        bool TieneNotas();
    }
    #endregion
    #region ObjetoGenerico
    public interface IObjetoGenerico : IItem, ICapturador
    {
        string NomFormulario { get; set; }
        /// <summary>
        /// The defaults are an empty table name and AñadirTabla=true.
        /// </summary>
        string Where(string laTabla = "", bool AñadirTabla = true);
        /// <summary>
        /// The string parameter order is (aSql, aListado), unlike the (Listado, Ver) order of the
        /// other Imprimir members.
        /// </summary>
        void Imprimir(string aSql = "", string aListado = "");
    }
    #endregion
    #region Pedido
    public interface IPedido : IItem, ICapturador, INotas, IClienteAsociado
    {
        bool ActivaReglasNegocio { get; set; }
        bool AgregarAlbaran();
        bool Albaran_EliminarDe();
        IColecciones Albaranes(int aCuales = 0, bool aLoad = true);
        IColecciones Anticipos(bool aLoad = true, Valor aIdEstado = null);
        bool AnularLineasPtes();
        /// <summary>
        /// The owner is typed object, not IForm, so any reference can be passed.
        /// </summary>
        int AsociarAOrdenCarga(object aPropietario = null);
        int AsociarAOrdenRecepcion(object aPropietario = null);
        bool BuscarStockUbicaciones();
        bool CambiarNumeracion(IDatosNumeracion aDatosNumeracion, bool aMostrarForm = false);
        string Caption { get; }
        /// <summary>
        /// This redeclares IClienteAsociado.Cliente with the same type. A public implicit property
        /// satisfies both, while explicit implementations must supply each one separately.
        /// </summary>
        IItemColeccion Cliente { get; }
        bool CrearAnticipo(IForm aPropietario);
        void CrearFacturaAnticipo(IForm aPropietario = null);
        bool CrearFianza(IForm aPropietario);
        bool CrearGrupo(bool aNuevo, int aIdLinea, int aIdParte);
        void DameUbicaciones();
        void DatosAlbaran(Valor[] a);
        void DatosFactura(IItem aDatos);
        bool DesLigar_Oferta();
        int DesLigar_OfertaEx();
        bool DesmarcarAlbaran();
        bool DesmarcarFactura();
        void DevolverFacturaAnticipo(IItem aAnticipo, IForm aPropietario = null);
        bool EnEstado(int MayorQue);
        IColecciones Facturas(int aCuales = 0, bool aLoad = true);
        IColecciones Fianzas(bool aLoad = true, Valor aIdEstado = null);
        /// <summary>
        /// Every parameter before aIdProceso is required, including the ref aIdAlbaran and ref
        /// aErrStr. Only aIdProceso may be omitted.
        /// </summary>
        bool GenerarAlbaran(ref Valor aIdAlbaran, bool aConfirmar, bool aVerbose, Valor aSerie, Valor aFecha, bool aAlbaranearLineas, bool aDatosAdjuntos, ref string aErrStr, Valor aIdProceso = null);
        void GenerarAlbaranEnvio();
        int GenerarAlbaranEx();
        /// <summary>
        /// aCerrarTrans sits second, so positional calls written for IAlbaran.GenerarFactura would
        /// bind a confirmation flag to it.
        /// </summary>
        bool GenerarFactura(ref Valor aIdFactura, bool aCerrarTrans = true, bool aConfirmar = true, Valor aSerie = null, Valor aFecha = null, bool aDatosAdjuntos = false);
        bool GenerarFactura_Trans(ref Valor aIdFactura, decimal aPorcRetencion, ref string aErrStr, Valor aFecha = null);
        int GenerarFacturaEx();
        int GenerarOrdenDeCarga(object aPropietario = null);
        int GenerarOrdenDeRecepcion(IForm aPropietario = null);
        bool GenerarParte(string aIdCliente, ref Valor aIdParte, bool aGenerarLineas, string aIdArticuloParte);
        bool GenerarSolicitud();
        bool HayLineas(int Estado, string Condicion = "");
        void Imprimir(string Listado = "", int Ver = 0);
        bool InsertarPlantilla();
        bool Ligar_Oferta();
        int Ligar_OfertaEx();
        bool MarcarAlbaran();
        bool MarcarFactura();
        bool NoMostrarMensajesRiesgos { get; set; }
        int NumParametrosAlbaran();
        IColecciones Ofertas(bool aLoad = true);
        IItem Otros { get; }
        void PackingList();
        IColecciones PartesOrigen(bool aLoad = true);
        bool ProcesarFechasEntrega();
        void RefrescarEstadoLineas();
        /// <summary>
        /// RellenarDatos_Factura takes an IFactura_Datos, while SolicitarDatos_Factura and
        /// SolicitarDatosNew_Factura accept any IItem.
        /// </summary>
        bool RellenarDatos_Factura(IFactura_Datos aDatos, Valor aSerie = null, Valor aFecha = null, bool aSolicitarDatos = false, bool aMostrarClienteCambio = true);
        bool SolicitarDatos_Albaran(Valor[] a, Valor aSerie = null, Valor aFecha = null, bool aDatos_PersistenteTabla = false);
        /// <summary>
        /// This returns a Valor array and also reports success through the ref aResultado. Callers
        /// should check both.
        /// </summary>
        Valor[] SolicitarDatosNew_Albaran(Valor[] a, ref bool aResultado, Valor aSerie = null, Valor aFecha = null, bool aMostrarSolicitarDatos = true, bool aDatos_PersistenteTabla = false);
        bool SolicitarDatos_Factura(IItem aDatos, Valor aSerie = null, Valor aFecha = null, bool aMostrarClienteCambio = true);
        bool SolicitarDatosNew_Factura(IItem aDatos, Valor aSerie = null, Valor aFecha = null, bool aMostrarSolicitarDatos = true);
        bool TieneAlbaranes { get; }
        bool TieneFacturas { get; }
        /// <summary>
        /// TieneLineas is a method here but a property on IAlbaranDirecto, so the call syntax
        /// differs between the two.
        /// </summary>
        bool TieneLineas();
        string UsuarioObj();
        bool Ver_InfoOfertaRel();
        int Ver_InfoOfertaRelEx();
        void VerAlbaranes(IForm Propietario = null);
        void VerAnticipos(IForm aPropietario = null, Valor aIdEstado = null);
        void VerComisiones(object aPropietario = null);
        void VerFacturas(IForm Propietario = null);
        void VerFianzas(IForm aPropietario = null, Valor aIdEstado = null);
        void VerOfertas(IForm Propietario = null);
        void VerOrdenesRecepcion(IForm aPropietario = null);
        void VerPartesOrigen(IForm Propietario = null);
        /// <summary>
        /// This has the same signature as IAlbaranDirecto.ComprobarFecha, so one public method in a
        /// class implementing both serves both.
        /// </summary>
        bool ComprobarFecha(DateTime aFecha);
	}
    #endregion
}
