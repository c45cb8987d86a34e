/*
 * Declares the connection and session contract the rest of the code works through. It covers
 * connecting by credentials, SSO or settings, choosing a company, reading values, tables and
 * schemas, running SQL and stored procedures, saving ICampoClaveCollection property sets,
 * transactions, caches, icons and session data. Many query methods come in pairs: an [Obsolete]
 * form that takes raw SQL text and a form that takes a Valor[] of parameters. The attribute only
 * raises a compiler warning, so both forms still build.
 */
using DraviVex;
using BridaLor;
using WelveRia;
using RalvoVex;
using LorlaRo;
using DevExpress.Utils.Svg;
using System;
using System.Data;
using System.Diagnostics;
using DevExpress.DataAccess.Sql;
using System.Drawing;
using System.Threading.Tasks;
using static TorvoDex.IConexion;

namespace TorvoDex
{
    public interface IConexion
    {
        /// <summary>
        /// This delegate is nested in the interface, so other files name it
        /// IConexion.ConexionReconectaEmpresaHandler; LoginCompletado and ReconectaEmpresa both use
        /// it with ConexionReconectaEmpresaEventArgs.
        /// </summary>
        public delegate void ConexionReconectaEmpresaHandler(object sender, ConexionReconectaEmpresaEventArgs args);

        bool ComprobarLicenciaCertificacion(LorlaRo.eTipoCertificacion aIdTipoCertificacion);
        void RefrescarLicenciaModulos();

        event ConexionReconectaEmpresaHandler LoginCompletado;
        event ConexionReconectaEmpresaHandler ReconectaEmpresa;
        event EventHandler CacheCompletado;
        event EventHandler AfterDisconnect;
        void EventoReconectaEmpresa();

        IObjetos Obj { get; }
        ITracer Tr { get; }
        Process ProcessTF { get; set; }
        string Traducir(int idRecurso, string cadenaEsp);
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        Valor DameValorCampo(string sql, string propiedad = null);
        /// <summary>
        /// The parameter array sits before propiedad, so a positional call passes it second;
        /// propiedad stays null when omitted.
        /// </summary>
        Valor DameValorCampo(string sql, Valor[] parametros, string propiedad = null);
        /// <summary>
        /// Returns a bool and writes into the caller's string, which must be an assignable variable
        /// because it is passed by ref.
        /// </summary>
        [Obsolete("Usar en su lugar DameValorCampo")]
        bool DameCampo(string sql, ref string valor);
        object DameClase(string libreria, string clase);
        /// <summary>
        /// Returns an int and takes grupos by ref, so the caller's array variable can be replaced
        /// by the call.
        /// </summary>
        int DameGrupos_Usuario(string usuario, ref string[] grupos);
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        DataTable GetDataTable(string sql);
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        DataTable GetDataTable(string sql, out string sqlerror);
        DataTable GetDataTable(string sql, Valor[] parametros);
        DataTable GetDataTable(string sql, Valor[] parametros, out string sqlerror);
        DataSet GetDataSet(string sql, Valor[] parametros);
        DataSet GetDataSet(string sql, Valor[] parametros, out string sqlerror);
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        DataTable GetSchema(string sql);
        DataTable GetSchema(string sql, Valor[] parametros);
        /// <summary>
        /// Takes only SQL text and no parameter array, unlike the current GetSchema overload above
        /// it.
        /// </summary>
        DataTable GetCachedSchema(string sql);
        ISesion Sesion { get; }
        /// <summary>
        /// Without errorNum and estilo, the call passes 0 and vbCritical.
        /// </summary>
        VbMsgBoxResult MsgError(string origen, string metodo, string errorStr, int errorNum = 0,
            VbMsgBoxStyle estilo = VbMsgBoxStyle.vbCritical);
        IVB6Collection<ICampoClaveCollection> Estructuras { get; }
        IVB6Collection<string> CadenasDefault { get; }
        ETipoLicencia TipoLicencia { get; }
        int DiasCaduca { get; }
        /// <summary>
        /// Only aplicacion is required. Omitted credentials, server and database arrive as null,
        /// seguridadWindows as false and flags as 0.
        /// </summary>
        bool Conecta(IApp aplicacion, string usuario = null, string password = null, string servidor = null,
            string database = null, bool seguridadWindows = false, int flags = 0);
        /// <summary>
        /// Returns Task&lt;bool&gt;, so the result is available only after the task is awaited;
        /// ConectaFenneNor follows the same pattern.
        /// </summary>
        Task<bool> ConectaSSO(IApp aplicacion, string email = null, string servidor = null, string database = null, 
            SSOSettings settings = null, int flags = 0);
        Task<bool> ConectaFenneNor(IApp aplicacion, ConexionSettings settings, int flags = 0);
        bool LogoutSSO();
        /// <summary>
        /// idCalendario and idIdioma default to 0; the four ids before them must be supplied.
        /// </summary>
        bool ConectaEmpresa(int idEmpleado, int idDepartamento, int idDelegacion, int idEmpresa,
            int idCalendario = 0, int idIdioma = 0);
        bool ConectaDevExpressDevelopers();
        bool Desconecta();
        Color ColorFondo();
        Color ColorFoco();
        void EjecutaMetodo(string libreria, string clase, string metodo);
        /// <summary>
        /// Each parameterized overload adds one out value (error text, error number, row number),
        /// and the last also adds limpiarErrores, which defaults to true. A call with sql,
        /// parameters and three outs binds to the five-argument overload, because C# prefers the
        /// candidate that needs no default filled in. The six-argument overload is chosen only when
        /// limpiarErrores is passed explicitly.
        /// </summary>
        bool ExecuteSql(string sentenciaSql, Valor[] parametros);
        bool ExecuteSql(string sentenciaSql, Valor[] parametros, out string errorString);
        bool ExecuteSql(string sentenciaSql, Valor[] parametros, out string errorString, out int errorNumber);
        bool ExecuteSql(string sentenciaSql, Valor[] parametros, out string errorString, out int errorNumber, out int rowNumber);
        bool ExecuteSql(string sentenciaSql, Valor[] parametros, out string errorString, out int errorNumber, out int rowNumber, bool limpiarErrores = true);
        /// <summary>
        /// The raw-SQL overloads follow the same ladder, so the same binding rule applies, with an
        /// obsolete warning on each.
        /// </summary>
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        bool ExecuteSql(string sentenciaSql);
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        bool ExecuteSql(string sentenciaSql, out string errorString);
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        bool ExecuteSql(string sentenciaSql, out string errorString, out int errorNumber);
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        bool ExecuteSql(string sentenciaSql, out string errorString, out int errorNumber, out int rowNumber);
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        bool ExecuteSql(string sentenciaSql, out string errorString, out int errorNumber, out int rowNumber, bool limpiarErrores = true);
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        int CuentaRegistros(string sentenciaSQL, object obsoleto = null, bool consultaDirecta = true);
        /// <summary>
        /// consultaDirecta defaults to true in both forms. The obsolete form has object obsoleto in
        /// second place, so a null second argument binds here, because Valor[] is more specific
        /// than object.
        /// </summary>
        int CuentaRegistros(string sentenciaSQL, Valor[] parametros, bool consultaDirecta = true);
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        int CuentaRegistrosCache(string sql);
        int CuentaRegistrosCache(string sql, Valor[] parametros);
        string AppActual { get; }
        string AppPath { get; }
        string UsuarioActual { get; }
        string LoginActual { get; }
        string PwdActual { get; }
        int IdEmpleado { get; }
        bool EsAdmonUser { get; }
        int IdDepartamento { get; }
        int IdDelegacion { get; }
        int IdEmpresa { get; }
        int IdCalendario { get; }
        int SpId { get; }
        bool ConexionSSO { get; }
        string ProductoNombre { get; }
        string ProductoVersion { get; }
        string VersionSQL { get; }
        string EdicionSQL { get; }
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        bool Selecciona(string sentenciaSQL, IVB6Collection<ICampoClaveCollection> valores, IRecordSet origen = null);
        bool Selecciona(string sentenciaSQL, Valor[] parametros, IVB6Collection<ICampoClaveCollection> valores, IRecordSet origen = null);
        bool CargaPropiedades(ICampoClaveCollection propiedades, string tablaOrigen, bool obsoleto = false, bool noCargarDefaults = false);
        /// <summary>
        /// acualizarPropiedades defaults to false here but to true in EjecutaInsert, and
        /// EjecutaUpdate's actualizarPropiedades also defaults to true. A bare Insert and a bare
        /// EjecutaInsert therefore differ in that flag.
        /// </summary>
        bool Insert(string tabla, ICampoClaveCollection propiedades, bool acualizarPropiedades = false, bool obsoleto = false, string usuario = null, string orden = null);
        bool Update(string tabla, ICampoClaveCollection propiedades, bool obsoleto = false);
        bool Delete(string tabla, ICampoClaveCollection propiedades, bool obsoleto = false);
        bool EjecutaInsert(string tabla, ICampoClaveCollection propiedades, object obsoletoobj = null,
            bool acualizarPropiedades = true, bool obsoletobool1 = false, bool obsoletobool2 = false,
            bool obsoletobool3 = false);

        bool EjecutaUpdate(string tabla, ICampoClaveCollection propiedades, object obsoletoobj = null,
            bool actualizarPropiedades = true, bool obsoletobool1 = false, bool obsoletobool2 = false);

        bool EjecutaDelete(string tabla, ICampoClaveCollection propiedades, bool obsoletobool1 = false, bool obsoletobool2 = false);
        void RefrescaObjeto(IItem objeto, bool obsoleto = false);
        void RefrescaObjetoOtras(IItem objeto, string sentenciaSQL, bool obsoleto = false);
        IRecordSet EjecutaStoreResult(string nombre);
        /// <summary>
        /// parametros is passed by ref, so the caller must hold it in a variable whose array the
        /// call may replace; colParametros defaults to null.
        /// </summary>
        IRecordSet EjecutaStoreResult(string nombre, ref Valor[] parametros, IVB6Collection<Valor> colParametros = null);
        bool EjecutaStore(string nombre, ref Valor[] parametros);
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        Valor BuscarPropiedad(string propiedad, string sentenciaSQL);
        Valor BuscarPropiedad(string propiedad, string sentenciaSQL, Valor[] parametros);
        int TranCount { get; }
        bool ConexionOk { get; }
        bool BeginTrans();

        bool CommitTrans();
        bool RollbackTrans();
        string DateFormat { get; }
        string BDAActual { get; }
        string SRVActual { get; }
        DateTime Time { get; }
        int MainThreadId { set; get; }
        EProductoLicencia ProductoLicencia { get; }
		[Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        IRecordSet OpenResultSet(string consulta, int obsoletoint1 = 0, int obsoletoint2 = 0, int obsoletoint3 = 0);
        /// <summary>
        /// Replaces the obsolete form above, whose three trailing ints default to 0.
        /// </summary>
        IRecordSet OpenResultSet(string consulta, Valor[] parametros);
        /// <summary>
        /// numeroDeTablaADevolver is an index that defaults to 0 when omitted.
        /// </summary>
        DataView DameDataView(string consulta, int numeroDeTablaADevolver = 0);
        bool ExisteSqlObj(string nombre);
        /// <summary>
        /// retorno is out and comes before the params array, because C# requires params to be last.
        /// For example, AhoraProceso("X", out var ok, 1, "a") passes a parametros array of length
        /// 2.
        /// </summary>
        object AhoraProceso(string nombre, out bool retorno, params object[] parametros);
        /// <summary>
        /// The nine overloads take one to nine pairs of a field name and a ref Valor after
        /// sentencia and verbose. For example, DameValorSQL(sql, false, "A", ref a, "B", ref b)
        /// binds to the two-pair form, and each Valor must be an assignable variable.
        /// </summary>
        bool DameValorSQL(string sentencia, bool verbose, string campo1, ref Valor valor1);
        bool DameValorSQL(string sentencia, bool verbose, string campo1, ref Valor valor1, string campo2, ref Valor valor2);
        bool DameValorSQL(string sentencia, bool verbose, string campo1, ref Valor valor1, string campo2, ref Valor valor2, string campo3, ref Valor valor3);
        bool DameValorSQL(string sentencia, bool verbose, string campo1, ref Valor valor1, string campo2, ref Valor valor2, string campo3, ref Valor valor3, string campo4, ref Valor valor4);
        bool DameValorSQL(string sentencia, bool verbose, string campo1, ref Valor valor1, string campo2, ref Valor valor2, string campo3, ref Valor valor3, string campo4, ref Valor valor4, string campo5, ref Valor valor5);
        bool DameValorSQL(string sentencia, bool verbose, string campo1, ref Valor valor1, string campo2, ref Valor valor2, string campo3, ref Valor valor3, string campo4, ref Valor valor4, string campo5, ref Valor valor5, string campo6, ref Valor valor6);
        bool DameValorSQL(string sentencia, bool verbose, string campo1, ref Valor valor1, string campo2, ref Valor valor2, string campo3, ref Valor valor3, string campo4, ref Valor valor4, string campo5, ref Valor valor5, string campo6, ref Valor valor6, string campo7, ref Valor valor7);
        bool DameValorSQL(string sentencia, bool verbose, string campo1, ref Valor valor1, string campo2, ref Valor valor2, string campo3, ref Valor valor3, string campo4, ref Valor valor4, string campo5, ref Valor valor5, string campo6, ref Valor valor6, string campo7, ref Valor valor7, string campo8, ref Valor valor8);
        bool DameValorSQL(string sentencia, bool verbose, string campo1, ref Valor valor1, string campo2, ref Valor valor2, string campo3, ref Valor valor3, string campo4, ref Valor valor4, string campo5, ref Valor valor5, string campo6, ref Valor valor6, string campo7, ref Valor valor7, string campo8, ref Valor valor8, string campo9, ref Valor valor9);

        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        bool ComprobarCampo(string sentenciaSQL, ref IRecordSet resultado);
        /// <summary>
        /// resultado is ref, so the caller passes a variable that the call can set.
        /// </summary>
        bool ComprobarCampo(string sentenciaSQL, Valor[] parametros, ref IRecordSet resultado);
        bool Existe(string campo, Valor valor, string tabla, string where = null);
        string DameTablaSelect(string sentenciaSQL);
        bool DameCamposSelect(string sentenciaSQL, ref string[] campos);
        bool GuardaOtrasProp(string where, ICampoClaveCollection propiedades, string tabla);
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        bool CargaPropAdicionales(string sentenciaSQL, ICampoClaveCollection propiedades);
        bool CargaPropAdicionales(string sentenciaSQL, Valor[] parametros, ICampoClaveCollection propiedades);
        int CommandTimeOut { set; get; }
        string ConnectionString { get; }
        void LimpiaErrores();
        int ErroresCount { get; }
        /// <summary>
        /// prefijo defaults to "@"; the two overloads differ only in whether the source is an
        /// IItemColeccion or an IRecordSet.
        /// </summary>
        string ReemplazaCamposStr(string cadena, IItemColeccion objeto, string prefijo = "@");
        string ReemplazaCamposStr(string cadena, IRecordSet objeto, string prefijo = "@");
        /// <summary>
        /// These four predicates take an EICampoTipo, the same enum ICampoClave.FieldType holds.
        /// </summary>
        bool EsNumerico(EICampoTipo tipo);
        bool EsTipoFecha(EICampoTipo tipo);
        bool EsCadena(EICampoTipo tipo);
        bool EsBoolean(EICampoTipo tipo);
        /// <summary>
        /// nombrePropiedad defaults to "MS_Description"; a caller that needs another extended
        /// property name passes it explicitly.
        /// </summary>
        string DameDescCampo(string tabla, string campo, string nombrePropiedad = "MS_Description");
        string DameTodosLosErrores();
        void OptionSet(string opcion, string valor);
        bool CrearUsuario(string usuario, string contraseña = null, IForm propietario = null);
        bool SeguridadWindows { get; }
        /// <summary>
        /// tamaño defaults to eIcoSize_32 here and in DameImagen; DameIconoSvg takes no size.
        /// </summary>
        IBelbeRia DameIcono(int idIcono, EIcoSize tamaño = EIcoSize.eIcoSize_32);
        SvgImage DameIconoSvg(int idIcono);
        Image DameImagen(int idIcono, EIcoSize tamaño = EIcoSize.eIcoSize_32);
        bool Sesion_Verifica(string token, bool mostrarMensajes = true);

        bool Exclusiva { get; }
        /// <summary>
        /// Returns IVB6Collection&lt;Valor&gt;, the type that EjecutaStoreCol and the colParametros
        /// argument of EjecutaStoreResult accept.
        /// </summary>
        IVB6Collection<Valor> DameNewCollection();
        bool EjecutaStoreCol(string nombre, IVB6Collection<Valor> parametros);
        bool Desconectando { get; }
        /// <summary>
        /// error is ref, so the caller's string variable can receive text from the call.
        /// </summary>
        bool EjecutaStoreError(string nombre, Valor[] parametros, ref string error);
        void RefrescaCacheAplicacion(string seccion);
        void RefrescaCacheSesion(string seccion);
        DataTable CacheAplicacion(string nombreTabla);
        DataTable CacheSesion(string nombreTabla);
        DataTable CacheTabla(string nombreTabla);
        void InsertarConLinea(XMLTag nodo, string nombreTabla, string nombreCampoClave, int valorCampoClave);
        void InsertarGenerico(XMLTag nodo, string nombreTabla, string nombreCampoClave, int valorCampoClave);
        string GenerarValoresSQL(XMLTag nodo);
        string GenerarCamposSQL(XMLTag nodo);
        void RellenaCamposXml(string nombre, XMLTag tag, string sql, string[] campos, string[] atributos);
        void UpdateRecordSet(IRecordSet recordset);
        void AddKeepOpenLock(IForm form);
        void RemoveKeepOpenLock(IForm form);
        IfrmDDA_Pantalla FormularioDDA(string tipo);
        bool AbrirFormularioActualizacion { get; }
        /// <summary>
        /// These internal members have no body and cannot be seen outside this assembly, so only a
        /// type inside the assembly can implement IConexion.
        /// </summary>
        internal DBSchema DameEsquemaBD();
        internal IDbTransaction DameTransaccion();
        bool ComprobarDuplicidadSesion { set; get; }
        bool ComprobarAvisos { set; get; }
        internal object ConvierteTipo(object valor, Type tipo);
        internal bool QIdioma(int idioma);
    }
}
