/*
 * Core contracts for the object framework. IItemColeccion is the per-entity item and collection
 * contract, and its Entorno is an IObEntorno whose menu, print and permission methods take the
 * item back as an IItemColeccion. IObjeto adds type metadata, and IObjetos builds collections,
 * objects, forms and SQL text from type names and conditions. IRecordSet exposes its columns as
 * IRecordSetCampos holding IRecordSetCampo values. ISesion carries session identifiers, parameters
 * and settings. ITracer receives traces tagged with TracerOrigen and is switched by a TracerConst
 * Modo. FiltroSql and FiltroInvert exchange SqlStruct arrays.
 */
using DraviVex;
using RalvoVex;
using System;
using System.Collections.Generic;
using System.Data;

namespace TorvoDex
{
    /// <summary>
    /// Padre is settable, so items can be linked into a parent chain. Tabla, Clave and Descripcion
    /// are read-only, while the two SQL strings and SqlParams can be set.
    /// </summary>
    public interface IItemColeccion : ICapturador
    {
        IItemColeccion Padre { get; set; }
        string Tipo { get; set; }
        Valor[] SqlParams { get; set; }

        IVB6Collection<IItemColeccion> Objetos { get; }
        /// <summary>
        /// The argument defaults to null, so Add() with no arguments is a valid call.
        /// </summary>
        IItem Add(IItem objeto = null);
        void Menu();

        string Tabla { get; }
        string Clave { get; }
        string Descripcion { get; }
        string SQL { get; set; }
        string SQLParametrizada { get; set; }
        ICampoClaveCollection Claves { get; }

        bool EsColeccion { get; }
        bool Disponible { get; set; }
        IObEntorno Entorno { get; }
        /// <summary>
        /// The string indexer reads and writes a Valor for each named member.
        /// </summary>
        Valor this[string Cual] { get; set; }

        /// <summary>
        /// With no arguments, Show opens with no owner form and ventanaNueva false.
        /// </summary>
        void Show(IForm propietario = null, bool ventanaNueva = false);
        void Refresh();
        void Imprimir();
        DataView Listados();

        /// <summary>
        /// Estado returns a plain int, the same type that IObEntorno.VerMenu and ValoresMenu accept
        /// as estado, where it defaults to 1.
        /// </summary>
        int Estado();
    }

    /// <summary>
    /// Per-type environment: Carga takes the type name, and every method that acts on an object
    /// receives it as IItemColeccion.
    /// </summary>
    public interface IObEntorno
    {
        event EntornoMenuObjetoEventHandler MenuObjeto;
        /// <summary>
        /// Its (menu, param) arguments match the parameters that EntornoMenuObjetoEventHandler
        /// passes after sender.
        /// </summary>
        void LanzaEvento(EEvtMenuObj menu, Valor param);

        void Carga(string Tipo);
        /// <summary>
        /// By default the print uses no named listado, ver true and no SQL override.
        /// </summary>
        void Imprimir(IItemColeccion objeto, string listado = null, bool ver = true, string sql = null);

        int Icono1 { get; set; }
        WelveRia.IBelbeRia Icono1Icono { get; }

        /// <summary>
        /// The defaults are estado 1, presentar true, aValor EMenu.eMenuNinguno and no column name.
        /// </summary>
        void VerMenu(IItemColeccion objeto, string menu, int estado = 1, bool presentar = true, EMenu aValor = EMenu.eMenuNinguno, string colName = null);
        int EstadoMenu { get; set; }
        bool Expandible { get; set; }
        TorvoDex.EMenu ValoresMenu(int estado = 1);
        /// <summary>
        /// deshabilitarSeguridad defaults to false, so a call must pass true explicitly to set it.
        /// </summary>
        bool Permiso(IItemColeccion objeto, EPerms permiso, bool deshabilitarSeguridad = false);

        string Tabla { get; }
        string TablaOtra { get; }
        string FormAsociado { get; }
    }

    /// <summary>
    /// ICapturador is listed again although IItemColeccion already inherits it; the repeat adds no
    /// members.
    /// </summary>
    public interface IObjeto : IItem, IItemColeccion, ICapturador
    {
        // Comprueba si el objeto padre tiene excluida la colección que se pasa como parámetro
        bool ColeccionExcluida(string coleccionPadre, string coleccionHijo);
        /// <summary>
        /// Each filter is an ICampoClaveCollection, the same type as IItemColeccion.Claves.
        /// </summary>
        IVB6Collection<ICampoClaveCollection> Filtros { get; }

        string HijoColeccion { get; }
        string Orden { get; }
        WelveRia.IBelbeRia Icono1Icono { get; }
        int Icono1 { get; }
        string Origen();

        EPermUsu Permision { get; }
        bool GuardarHistorico { get; set; }
        string TextoDescripcion { get; }

        bool Raiz { get; }

        string PadreTipo(IItem objeto = null);

        #region adicionales
        IVB6Collection<string> Adicionales { get; }
        IVB6Collection<string> SQLAdicionales { get; }
        IVB6Collection<string> WHEREAdicionales { get; }
        IVB6Collection<bool> Visibles { get; }
        IVB6Collection<bool> VisiblesAsistente { get; }
        IVB6Collection<int> AdicionalesOrdenes { get; }
        #endregion
    }

    /// <summary>
    /// Besides enumeration, it has its own Count() method. That instance method takes precedence
    /// over LINQ's Count extension when called as objetos.Count().
    /// </summary>
    public interface IObjetos : IEnumerable<IObjeto>
    {
        event ObjDameFormsHandler DameForms;
        /// <summary>
        /// The delegate is nested in the interface, so outside code names it
        /// IObjetos.ObjDameFormsHandler; declaring it after the event is legal.
        /// </summary>
        public delegate void ObjDameFormsHandler(object sender, ObjDameFormsEventArgs args);

        event ObjDameNuevoFormHandler DameNuevoForm;
        public delegate void ObjDameNuevoFormHandler(object sender, ObjDameNuevoFormEventArgs args);

        #region Colecciones
        IObjeto Add(IObjeto objeto = null);
        int Count();
        void Load();
        IVB6Collection<IItemColeccion> Coleccion(string objeto);
        #endregion

        IObjetos Objetos { get; }
        IObjeto this[Valor keyOrIndex] { get; }
        string Clave { get; }
        string Descripcion { get; }
        Valor Propiedades(string Cual);
        string GeneraDescripcion(IItem objeto);
        string GeneraDescripcionSQL(string tipo);
        string DameDescripcion(string tipo);
        bool DameAltaDirecta(string tipo);

        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        string MontaWhere(ICampoClaveCollection propiedades, string tipoObjeto = null, string tabla = null, string camposAdicionales = null);
        /// <summary>
        /// parametros is out: the callee must assign it, and the caller need not initialize it.
        /// </summary>
        string MontaWhere(ICampoClaveCollection propiedades, out Valor[] parametros, string tipoObjeto = null, string tabla = null, string camposAdicionales = null);
        string DameTabla(string tipo);
        IForm DameForm(string libreria, string nombre);
        int FiltroSql(ref SqlStruct[] sqlStructs, string consultaSql);
        string FiltroInvert(SqlStruct[] sqlStructs, string SQL);

        string SQL { get; }
        string Tipo { get; }

        /// <summary>
        /// Overload choice depends on the third argument. DameColeccion(tipo, cond) and
        /// DameColeccion(tipo, cond, true) bind to this obsolete overload, while
        /// DameColeccion(tipo, cond, null) binds to the Valor[] overload, because null cannot
        /// convert to bool.
        /// </summary>
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        IColecciones DameColeccion(string tipoColeccion, string condicionSQL, bool cargarFiltros = false, bool cargarHijos = false, bool comprobarSeguridad = false, bool obsoleto = false);
        IColecciones DameColeccion(string tipoColeccion, string condicionSQL, Valor[] parametros, bool cargarFiltros = false, bool cargarHijos = false, bool comprobarSeguridad = false);
        /// <summary>
        /// The same rule holds here: two strings, or two strings and a bool, select this obsolete
        /// overload, and a Valor[] or null third argument selects the parameterized one.
        /// </summary>
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        IItemColeccion DameObjeto(string tipoColeccion, string condicionSQL, bool cargarFiltros = false, bool devolverColeccion = false, bool comprobarSeguridad = false);
        IItemColeccion DameObjeto(string tipoColeccion, string condicionSQL, Valor[] parametrosSQL, bool cargarFiltros = false, bool devolverColeccion = false, bool comprobarSeguridad = false);

        /// <summary>
        /// verbose and deleteForms default to true and borradoTabla defaults to false.
        /// </summary>
        bool Borrado(IItem objeto, string tabla, ICampoClaveCollection propiedades, bool borradoTabla = false, bool verbose = true, bool deleteForms = true);

        IForm SelectForm(string nombreFormulario, bool devolverPrimero = false, bool noMostrar = false);
        void RefreshForms(IItemColeccion objeto, string nombre = null, IForm formularioRefrescar = null, bool nuevo = false);
        bool IsLoaded(string nombreFormulario);
        IItemColeccion DameObjStr(string tipo, bool nuevo = true);
        IForm PantallaObjeto(IItemColeccion item, bool ventanaNueva = false, bool coleccionEnLista = false);
        IItem DameObjetoPadreTipo(IItem objeto, string coleccion, params ICampoClave[] propiedades);

        /// <summary>
        /// The ReemplazaCamposSql overloads return only a string. RellenaParametrosSql also returns
        /// values through an out Valor[], and it exists only for grid and DataRow sources.
        /// </summary>
        string ReemplazaCamposSql(string cadenaSql, IEnlaceObjetos origen, Valor bookmark = null);
        string ReemplazaCamposSql(string cadenaSql, ICntGridUsuario origen, Valor bookmark = null);
        string RellenaParametrosSql(string cadenaSql, ICntGridUsuario origen, out Valor[] parametros, Valor bookmark = null);

        string RellenaParametrosSql(string cadenaSql, DataRow origen, out Valor[] parametros);
        string ReemplazaCamposSql(string cadenaSql, DataRow origen, Valor bookmark = null);
        string ReemplazaCamposSql(string cadenaSql, IItem origen, Valor bookmark = null);
        string ReemplazaCamposSql(string cadenaSql, IComboUsuario combo);
        string SqlTipoDato(ICampoClave campo, Valor valorCampo = null);
        string SqlTipoDato(Valor valor);

        IColecciones DameColNothing(string tipoColeccion);
        IItem DameItem(string tipoObjeto, bool nuevo = true);
        string AñadeTabla(string cadenaSql, string tabla = null);
        string DameObjWhere(IItemColeccion objeto, string tabla = null);

        IVB6Collection<IObjeto> Items { get; }

        int   LanzaProcesos(IItem objetoOrigen, IItem objetoProceso, int estado, int idMenu);

        int   LanzaProcesosClave(IItem objeto, int idProceso);
        int   EjecutaProceso(IItem proceso, IItem objeto);
        int   EjecutarProcExterno(IItem objeto, string claseRemota, string metodoRemoto);

        /// <summary>
        /// Every flag defaults to false and both form arguments default to null.
        /// </summary>
        bool  FormShow(IForm formulario, IForm formularioPadre = null, bool forzarModal = false, bool forzarPrincipal = false, IForm formPrincipal = null);

        bool  Form_AutoResize(IForm formulario, IForm formularioPadre = null);
        bool  LibreriaOk(string nombreLibreria);
        /// <summary>
        /// Only the name is required; the other arguments default to false or null.
        /// </summary>
        IObjeto AñadirObjeto(string nombreObjeto, bool esColeccion = false, string tabla = null, string hijoDefecto = null, string descripcion = null);
        string DameLibreria(int hwnd);

        IVB6Collection<IForm> OnDameForms(string nombreLibreria);

        bool  Licenses_Agregar_Comun(ILicenses licenses);

        void HourglassAll(bool activar);
        /// <summary>
        /// With only the text passed, the box uses vbOKOnly, no title and no owner form.
        /// </summary>
        VbMsgBoxResult ShowMsgBox(string texto, VbMsgBoxStyle estilo = VbMsgBoxStyle.vbOKOnly, string titulo = null, IForm propietario = null);
        // Comprueba si hay o no algún formulario modal mostrándose
        bool ModalFormShown();

        string ErrorObjeto(IItem objeto);
        IForm GetFormByHwnd(int hwnd);

        System.Reflection.Assembly Ensamblado(string nombre);

        void EjecutaWarmUp(IItem objeto);
    }

    /// <summary>
    /// Cursor contract over ADO.NET data: Table and CurrentRow expose the underlying DataTable and
    /// DataRow, and Inicializa loads it from a DataSet or a DataTable with optional query text and
    /// parameters.
    /// </summary>
    public interface IRecordSet
    {
        void AddNew(object fields = null, object values = null);
        /// <summary>
        /// AddNew() binds to the object overload, because this one requires insertaCampos.
        /// AddNew(true) binds here, because an exact bool match beats boxing to object.
        /// </summary>
        void AddNew(bool insertaCampos, string[] campos = null, object[] valores = null);

        DataTable Table { get; }
        int AbsolutePosition { get; }
        bool BOF { get; }
        Valor Bookmark { get; set; }
        void CancelUpdate();
        void Cerrar();
        IRecordSet Clone();
        string Consulta { get; }
        void Edit();
        bool EOF { get; }
        IRecordSetCampos Campos { get; }
        IRecordSetCampo this[Valor Cual] { get; }
        /// <summary>
        /// With no arguments, numeroFilas is -1 and inicio and campos are null. The result is a
        /// two-dimensional Valor array.
        /// </summary>
        Valor[,] GetRows(int numeroFilas = -1, Valor inicio = null, string[] campos = null);
        void Move(int posicion, int start);
        void MoveFirst();
        void MoveLast();
        void MoveNext();
        void MovePrevious();
        int RecordCount();
        void Update();

        void Inicializa(System.Data.DataSet ds, string consulta = null, Valor[] parametros = null);
        /// <summary>
        /// DataSet and DataTable are unrelated types, so Inicializa(null) is ambiguous between the
        /// two overloads, and the null must be cast to one of them.
        /// </summary>
        void Inicializa(System.Data.DataTable dt, string consulta = null, Valor[] parametros = null);
        void NextRecordSet();
        IRecordSetCampo DameCampoLiteral(string key);
        void Delete();
        void ReQuery();
        int TotalCampos();
        DataRow CurrentRow { get; }
    }

    /// <summary>
    /// One column: Name, Tipo and Size are read-only, Value can be read and written, and Inicializa
    /// fills the column from a DataColumn.
    /// </summary>
    public interface IRecordSetCampo
    {
        string Name { get; }
        Valor Value { get; set; }
        EICampoTipo Tipo { get; }
        int Size { get; }

        void Inicializa(DataColumn col);

        // Delegates del evento ValueNeeded
        public delegate void ValueNeededHandler(object sender, ValueNeededEventArgs args);
        /// <summary>
        /// This nested ValueNeededHandler is a different type from
        /// IRecordSetCampos.ValueNeededHandler despite the identical signature. A lambda or method
        /// group fits either event, but a delegate instance typed as one cannot be attached to the
        /// other.
        /// </summary>
        event ValueNeededHandler ValueNeeded;

        // Delegates del evento ValueSetted
        public delegate void ValueSettedHandler(object sender, ValueSettedEventArgs args);
        event ValueSettedHandler ValueSetted;

        /// <summary>
        /// SchemaNeeded uses the plain EventHandler, so its handlers get only EventArgs.
        /// </summary>
        event EventHandler SchemaNeeded;
    }

    /// <summary>
    /// The collection is both an IVB6Collection and an IEnumerable of IRecordSetCampo, and it
    /// repeats the three column events with its own nested delegate types.
    /// </summary>
    public interface IRecordSetCampos : IVB6Collection<IRecordSetCampo>, IEnumerable<IRecordSetCampo>
    {
        void Inicializa(DataTable dt);

        // Delegates del evento ValueNeeded
        public delegate void ValueNeededHandler(object sender, ValueNeededEventArgs args);
        event ValueNeededHandler ValueNeeded;

        // Delegates del evento ValueSetted
        public delegate void ValueSettedHandler(object sender, ValueSettedEventArgs args);
        event ValueSettedHandler ValueSetted;

        event EventHandler SchemaNeeded;
    }

    /// <summary>
    /// Session contract. The employee, department, delegation and company ids are read-only, while
    /// IdCalendario and IdEjercicio can be set.
    /// </summary>
    public interface ISesion
    {
        bool PermitirModificarConfGrid { get; set; }
        string NodeJSPort { get; set; }
        /// <summary>
        /// The column the user grids add, ascending, as their last sort key; none when null.
        /// </summary>
        string ParametrosOrdenacion { get; set; }
        Valor Estilo(string aPropiedad);
        /// <summary>
        /// defecto defaults to null, so a call without it passes null as the fallback.
        /// </summary>
        Valor ParametroValor(string parametro, Valor defecto = null);
        bool  ParametroBool(string parametro, Valor defecto = null);
        Valor ParametroValorDelegacion(string parametro, int idDelegacion, Valor defecto = null);
        bool  EscritorioActivo { get; }
        int   IdEmpleado { get; }
        int   IdDepartamento { get; }
        int   IdDelegacion { get; }
        int   IdEmpresa { get; }
        int   IdCalendario { get; set; }
        int   IdEjercicio { get; set; }
        RalvoVex.IMainForm MainForm { get; }
        string DateFormat { get; }
        string DateFormatLong { get; }
        bool MultiEmpresa { get; }
        bool MultiDelegacion { get; }
        /// <summary>
        /// Settings are keyed by three strings: aplicacion, objeto and parametro. Unlike
        /// ParametroValor, GetSetting has no default for defecto, so every call must pass a
        /// fallback.
        /// </summary>
        Valor GetSetting(string aplicacion, string objeto, string parametro, Valor defecto);
        bool  SaveSetting(string aplicacion, string objeto, string parametro, Valor valor);
        bool  DeleteSetting(string aplicacion, string objeto, string parametro);
        bool  EsAdmonUser { get; }
        IApp Application { get; set; }
        IItem Delegacion { get; }
        void  About();

        WelveRia.IBelbeRia LoadIcono(int idRecurso);
        IItem Ejercicio { get; }
        AhoraEmpresa.IEmpresa Empresa { get; }
        void RefrescarParametros();
        void CargarEstilo(string estilo);
        /// <summary>
        /// The setter is internal, so only code in the same assembly can assign IdIdioma through
        /// this interface.
        /// </summary>
        int IdIdioma { get; internal set; }
        bool DepuradorActivo { get; set; }
        string DebugAssemblyPath { get; set; }
        bool ScriptsActivo { get; set; }
        string ScriptPantalla(string libreria, string formulario);
        int IdDocSesion { get; }

        IVB6Collection<string> HistoricoObjetos();
        void GuardarHistoricoObjetos();

        IRecordSet ConfiguracionEstructurasRelaciones(string tabla, string campo);
        IRecordSet ConfiguracionObjetosPropiedades(string objeto);
        Valor ConfiguracionObjetosPropiedadesCampo(string objeto, string propiedad, string campo);

        /// <summary>
        /// Every parameter after descripcion is optional. The column types default to Variant and
        /// the widths to 0. With this many defaults, named arguments such as top: 40 keep values
        /// out of the wrong positions.
        /// </summary>
        RalvoVex.IComboUsuario NuevoCombo(DraviVex.IForm formulario, string nombre, DraviVex.IControl contenedor, string descripcion, int width = 200, int height = 20, int left = 0, int top = 0, string captionControl = null, int captionWidth = 60, int colActiva = 0, int numColumnas = 0, string col1Nombre = null, RalvoVex.ETipoDatoColumnaCombo col1Tipo = RalvoVex.ETipoDatoColumnaCombo.Variant, int col1Ancho = 0, string col2Nombre = null, RalvoVex.ETipoDatoColumnaCombo col2Tipo = RalvoVex.ETipoDatoColumnaCombo.Variant, int col2Ancho = 0, string col3Nombre = null, RalvoVex.ETipoDatoColumnaCombo col3Tipo = RalvoVex.ETipoDatoColumnaCombo.Variant, int col3Ancho = 0, RalvoVex.EFormatoCampo formato = RalvoVex.EFormatoCampo.NoEstablecido, RalvoVex.ETipoDato tipodato = RalvoVex.ETipoDato.NoEstablecido, string objetoOrigen = null, string propiedadOrigen = null, bool visible = true, bool captionVisible = true, bool captionLink = true, int tabIndex = 100);
        /// <summary>
        /// The same optional layout as NuevoCombo, without the column parameters.
        /// </summary>
        RalvoVex.ITextoUsuario NuevoTextBox(DraviVex.IForm formulario, string nombre, DraviVex.IControl contenedor, int width = 200, int height = 20, int left = 0, int top = 0, string captionControl = null, int captionWidth = 60, RalvoVex.EFormatoCampo formato = RalvoVex.EFormatoCampo.NoEstablecido, RalvoVex.ETipoDato tipodato = RalvoVex.ETipoDato.NoEstablecido, string objetoOrigen = null, string propiedadOrigen = null, bool visible = true, bool captionVisible = true, bool captionLink = true, int tabIndex = 100);
        RalvoVex.ICheckBoxUser NuevoCheckBox(DraviVex.IForm formulario, string nombre, DraviVex.IControl contenedor, int width = 200, int height = 20, int left = 0, int top = 0, string captionControl = null, int captionWidth = 60, RalvoVex.EFormatoCampo formato = RalvoVex.EFormatoCampo.NoEstablecido, RalvoVex.ETipoDato tipodato = RalvoVex.ETipoDato.NoEstablecido, string objetoOrigen = null, string propiedadOrigen = null, bool visible = true, bool captionVisible = true, bool captionLink = true, int tabIndex = 100);
        bool UseMALP { get; }

        IEnlaceDepurador Depurador { get; set; }

        void RefrescaConfigurables(string objeto);

        bool DebugExtendido { get; }
    }

    public interface ITracer
    {
        /// <summary>
        /// Trace(o, obj, fn) binds here, and Trace(o, obj, fn, null) binds to the Exception
        /// overload, since null cannot convert to int. Trace(o, obj, fn, "text") matches no
        /// overload, because the fourth parameter is int here and Exception there; the text must be
        /// passed as mensaje: "text".
        /// </summary>
        void Trace(TracerOrigen origen, string objetoOrigen, string funcionOrigen, int num = 0, string mensaje = "", bool formIgnorar = false);
        void Trace(TracerOrigen origen, string objetoOrigen, string funcionOrigen, Exception ex);
        void Trace(TracerOrigen origen, string objetoOrigen, string funcionOrigen, string mensaje, Exception ex);
        void SQLTracer_Load(IForm propietario);
        /// <summary>
        /// A settable flag paired with SqlTraceActivoChanged, a plain EventHandler event.
        /// </summary>
        bool SqlTraceActivo { get; set; }
        event EventHandler SqlTraceActivoChanged;
        event TracerSqlEventHandler TraceReceived;

        void BorrarSqlTrace();
        void SQLTracer_Unload();
        TracerConst Modo { get; set; }
        void AddSqlTraceItem(TracerSQLItem item);
        void AddTelemetryTraceItem(TracerTelemetryItem item);
    }

    /// <summary>
    /// A namespace-level delegate, which is the type of ITracer.TraceReceived.
    /// </summary>
    public delegate void TracerSqlEventHandler(object sender, TracerSqlEventArgs args);

    /// <summary>
    /// Raised by an object's environment when one of its menu options is chosen.
    /// </summary>
    public delegate void EntornoMenuObjetoEventHandler(object sender, EEvtMenuObj menu, Valor param);

    /// <summary>
    /// The values are explicit from 0 to 7; default(TEstado) is Nuevo.
    /// </summary>
    public enum TEstado
    {
        Nuevo = 0,
        Campo = 1,
        Operador = 2,
        ValorEstado = 3,
        YO = 4,
        Valor1 = 5,
        Valor2 = 6,
        Cond_Between = 7
    }

    /// <summary>
    /// A mutable value type whose six string fields are all null by default. An array element such
    /// as arr[i].Campo can be changed in place, but a copy taken by foreach or a local variable is
    /// not written back. FiltroSql takes the array by ref, so it may replace the caller's array,
    /// while FiltroInvert receives the same array reference without that option.
    /// </summary>
    public struct SqlStruct {
        public string Abre;
        public string Campo;
        public string Condicion;
        public string Valor;
        public string Cierra;
        public string Siguiente;
    };

    /// <summary>
    /// The values run explicitly from 0 to 16.
    /// </summary>
    public enum TipoSqlTraceEnum
    {
        TSQLTrace_SQL_ExecuteSql = 0,
        TSQLTrace_SQL_OpenResultset = 1,
        TSQLTrace_SQL_EjecutaDelete = 2,
        TSQLTrace_SQL_EjecutaInsert = 3,
        TSQLTrace_SQL_EjecutaUpdate = 4,
        TSQLTrace_SQL_EjecutaStoreResult = 5,
        TSQLTrace_SQL_EjecutaSelect = 6,
        TSQLTrace_SQL_EjecutaStore = 7,
        TSQLTrace_SQL_EjecutaStoreCol = 8,
        TSQLTrace_SQL_InfoMessage = 9,
        TSQLTrace_Perfil = 10,
        TSQLTrace_Parametro = 11,
        TSQLTrace_SQL_DameValorCampo = 12,
        TSQLTrace_SQL_BuscarPropiedad = 13,
        TSQLTrace_SQL_Tran = 14,
        TSQLTrace_MsgBox = 15,
        TSQLTrace_AhoraProceso = 16
    }

    /// <summary>
    /// The values are implicit: TelemetryTrace_FormShow is 0 through TelemetryTrace_InvalidOs at 5,
    /// and FormLoad is 6. The first six carry a DescriptionAttribute text that reflection can read;
    /// FormLoad has none, so reading the attribute for it yields nothing.
    /// </summary>
    public enum TipoTelemetryTrace {

        [System.ComponentModel.Description("show_formulario")]
        TelemetryTrace_FormShow,

        [System.ComponentModel.Description("create_objeto")]
        TelemetryTrace_Objeto,

        [System.ComponentModel.Description("login")]
        TelemetryTrace_Login,

        [System.ComponentModel.Description("logout")]
        TelemetryTrace_Logout,

        [System.ComponentModel.Description("critical_error")]
        TelemetryTrace_CriticalError,

        [System.ComponentModel.Description("invalid_os")]
        TelemetryTrace_InvalidOs,

        FormLoad
    }

    // Constantes del sistema de tracer y profiling integrado.
    public enum TracerOrigen
    {
        /// <summary>
        /// The value type of Trace's first argument; the values run from 0 to 4.
        /// </summary>
        TMsg = 0,
        TDebug = 1,
        TError = 2,
        TAdoError = 3,
        BaseDeDatos = 4
    }

    /// <summary>
    /// The type of ITracer.Modo; default(TracerConst) is TracerNorm.
    /// </summary>
    public enum TracerConst
    {
        TracerNorm = 0,
        TracerLog = 1,
        TracerDebug = 2,
        TracerMsg = 3
    }
}
