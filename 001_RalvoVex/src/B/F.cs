/*
 * Holds one user's session for a connection: the current employee, department, branch, company,
 * calendar and fiscal year, plus the company, branch and fiscal year objects loaded through
 * IObjetos. The connection's ReconectaEmpresa event is the main source of these ids, so values
 * read before that event has fired are the field defaults. Company parameters are read from the
 * application cache and memoized per session. Per-user settings are kept in a session cache table,
 * and their server writes are queued to run in the background in call order. The class also loads
 * and saves the object history, and builds form controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Text.Json;
using DraviVex;
using DraviVex.VBA;
using DateTime = System.DateTime;
using GalneNor;
using AhoraEmpresa;
using WelveRia;
using RalvoVex;
using TorvoDex;
using LorlaRo;
using System.Threading.Tasks;

namespace B
{
    /// <summary>
    /// Most ids have no setters and change only when the connection raises its reconnection event;
    /// IdCalendario and IdEjercicio can also be set directly.
    /// </summary>
    internal class F : ISesion
    {
        /// <summary>
        /// Stays null until the Application setter runs; IdIdioma reads its Title when the language
        /// is kept in settings, so that path needs it set first.
        /// </summary>
        IApp aplicacion;
        private IConexion c;
        private IObjetos o;
        private IMainForm mForm;
        /// <summary>
        /// Together with the next four fields, filled from the reconnection event arguments; until
        /// then they hold 0.
        /// </summary>
        int _MIdEmpleado;
        int _MIdDepartamento;
        int _MIdDelegacion;
        int _MIdEmpresa;
        int _MIdCalendario = 0;
        int _MIdEjercicio;
        /// <summary>
        /// -1 means "not loaded yet": the IdIdioma getter loads the language on first read and
        /// caches it here.
        /// </summary>
        int _MIdIdioma = -1;
        /// <summary>
        /// Chooses where the language is stored: 0 means the user row on the server, any other
        /// value means the per-user settings table.
        /// </summary>
        int _IdDocSesion = 0;
        /// <summary>
        /// Null until HistoricoObjetos is first called, which builds it from the session cache.
        /// </summary>
        IVB6Collection<string> _MHistoricoObjetos = null;
        /// <summary>
        /// Memo of ParametroValor results, including defaults stored for missing parameters; keys
        /// ignore case (see constructor), and RefrescarParametros empties it.
        /// </summary>
        Dictionary<string, Valor> _ParametrosSesionEmpresa = null;
        /// <summary>
        /// Memo of ParametroBool results, true and false alike; cleared together with the value
        /// memo.
        /// </summary>
        Dictionary<string, bool> _ParametrosSesionEmpresaBool = null;
        IEmpresa _MEmpresa;
        IItem _MEjercicio;
        IItem _MDelegacion;
        bool m_permitirModificarConfigGrid;
        string _NodeJSPort;
        bool _depuradorActivo = false;
        string _debugAssemblyPath;
        IEnlaceDepurador m_depurador;
        bool _ScriptsActivo = false;
        /// <summary>
        /// Guards the append to _tareaRegValores, so two threads cannot both continue from the same
        /// task and run their writes in parallel.
        /// </summary>
        private readonly object _lockRegValores = new object();
        /// <summary>
        /// Tail of the chain of background setting writes; it starts as a finished task, so the
        /// first write runs at once.
        /// </summary>
        Task _tareaRegValores = Task.CompletedTask;

        /// <summary>
        /// The handler is attached before any id is known. The two parameter memos compare keys
        /// with OrdinalIgnoreCase, so "Param" and "PARAM" share one entry.
        /// </summary>
        public F(IConexion con, IObjetos obj, IMainForm mainForm)
        {
            c = con;
            o = obj;
            mForm = mainForm;
            c.ReconectaEmpresa += new IConexion.ConexionReconectaEmpresaHandler(Conexion_ReconectaEmpresa);
            _ParametrosSesionEmpresa = new Dictionary<string, Valor>(StringComparer.OrdinalIgnoreCase);
            _ParametrosSesionEmpresaBool = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
            ScriptsActivo = true;
        }

        /// <summary>
        /// Copies every id from the event. The branch and company are compared before they are
        /// overwritten, because parameter lookups filter by branch and the memos would otherwise
        /// keep values from the previous branch or company. Example: a reconnection with the same
        /// company and branch but fiscal year 2 instead of 1 reloads the fiscal year and company
        /// objects and keeps the memoized parameters.
        /// </summary>
        private void Conexion_ReconectaEmpresa(object sender, ConexionReconectaEmpresaEventArgs e)
        {
            bool refrescarParametros = false;

            _MIdEmpleado = e.IdEmpleado;
            _MIdDepartamento = e.IdDepartamento;
            if (e.IdDelegacion != _MIdDelegacion || e.IdEmpresa != _MIdEmpresa)
            {
                refrescarParametros = true;
            }
            _MIdDelegacion = e.IdDelegacion;
            // Clears the cached branch object so the lazy Delegacion getter reloads it for the new
            // id.
            _MDelegacion = null;
            _MIdEmpresa = e.IdEmpresa;
            _MIdCalendario = e.IdCalendario;
            _MIdEjercicio = e.IdEjercicio;
            _IdDocSesion = e.IdDocSesion;
            // The fiscal year is loaded eagerly here, not left to the lazy getter, because its
            // parameters must be refreshed right after loading.
            _MEjercicio = (IItem)o.DameObjeto(Variables.ObjConta_Ejercicio, Variables.TablaConta_Ejercicio, new Valor[] { _MIdEjercicio });
            // Aqui tenemos que pedir la version actualizada del ejercicio
            ((IConta_Ejercicio)_MEjercicio).refrescarParametria();
            _MEmpresa = (IEmpresa)o.DameObjeto(Variables.ObjEmpre_Empresa, Variables.TablaEmpre_Empresa, new Valor[] { _MIdEmpresa });
            if (refrescarParametros)
            {
                // Runs after all ids are updated, so the next parameter lookup filters by the new
                // branch.
                RefrescarParametros();
            }
        }

        public IApp Application
        {
            get
            {
                return aplicacion;
            }
            set
            {
                aplicacion = value;
            }
        }

        public bool PermitirModificarConfGrid
        {
            get
            {
                return m_permitirModificarConfigGrid;
            }
            set
            {
                m_permitirModificarConfigGrid = value;
            }
        }

        public string ParametrosOrdenacion { get; set; }

        public string NodeJSPort
        {
            get
            {
                return _NodeJSPort;
            }
            set
            {
                _NodeJSPort = value;
            }
        }

        public int IdEmpleado
        {
            get
            {
                return _MIdEmpleado;
            }
        }

        public int IdDepartamento
        {
            get
            {
                return _MIdDepartamento;
            }
        }

        public int IdDelegacion
        {
            get
            {
                return _MIdDelegacion;
            }
        }

        public int IdEmpresa
        {
            get
            {
                return _MIdEmpresa;
            }
        }

        public int IdCalendario
        {
            get
            {
                return _MIdCalendario;
            }
            set
            {
                _MIdCalendario = value;
            }
        }

        public int IdEjercicio
        {
            get
            {
                return _MIdEjercicio;
            }
            set
            {
                this._MIdEjercicio = value;
                // The setter reloads the fiscal year object at once; unlike the reconnection path,
                // it does not refresh that object's parameters.
                _MEjercicio = (IItem)o.DameObjeto(Variables.ObjConta_Ejercicio, Variables.TablaConta_Ejercicio, new Valor[] { _MIdEjercicio });
            }
        }

        public IMainForm MainForm
        {
            get
            {
                return mForm;
            }
        }

        public string DateFormat
        {
            get
            {
                // Both date format properties return the same prefix value.
                return Variables.FPrefijo;
            }
        }

        public string DateFormatLong
        {
            get
            {
                return Variables.FPrefijo;
            }
        }

        public bool MultiEmpresa
        {
            get
            {
                // Goes through ParametroBool, so after the first read the answer comes from the
                // session memo until parameters are refreshed.
                return ParametroBool(Variables.ParamEMPRE_MULTIEMPRESA);
            }
        }

        public bool MultiDelegacion
        {
            get
            {
                return ParametroBool(Variables.ParamPLANT_MULTIPLANTA);
            }
        }

        public bool EsAdmonUser
        {
            get
            {
                return c.EsAdmonUser;
            }
        }

        // Versiones altas de objetos
        public IItem Delegacion
        {
            // Loaded on first use and reset on reconnection, so it is reloaded for the current
            // branch.
            get
            {
                if (_MDelegacion == null)
                {
                    // Uses the IdDelegacion property, which holds the branch id from the last
                    // reconnection.
                    _MDelegacion = (IItem)o.DameObjeto(Variables.ObjPlant_Delegacion, Variables.TablaPlant_Delegacion, new Valor[] { IdDelegacion });
                }
                return _MDelegacion;
            }
        }

        public IItem Ejercicio
        {
            get
            {
                // Fallback load; the reconnection handler and the IdEjercicio setter normally fill
                // this field already.
                if (_MEjercicio == null)
                {
                    _MEjercicio = (IItem)o.DameObjeto(Variables.ObjConta_Ejercicio, Variables.TablaConta_Ejercicio, new Valor[] { _MIdEjercicio });
                }
                return _MEjercicio;
            }
        }

        public IEmpresa Empresa
        {
            get
            {
                if (_MEmpresa == null)
                {
                    // Same lazy pattern as the branch; the reconnection handler normally loads the
                    // company already.
                    _MEmpresa = (IEmpresa)o.DameObjeto(Variables.ObjEmpre_Empresa, Variables.TablaEmpre_Empresa, new Valor[] { IdEmpresa });
                }
                return _MEmpresa;
            }
        }

        public int IdIdioma
        {
            get
            {
                // Loaded once per session. With no document session it comes from the current
                // user's row through DameValorCampo; otherwise from the settings table with 0 as
                // default. GetSetting also inserts that 0 when no row exists.
                if (_MIdIdioma == -1)
                {
                    if (_IdDocSesion == 0)
                    {
                        _MIdIdioma = (int)c.DameValorCampo(Variables.TablaLogin_Usuario, new Valor[] { c.UsuarioActual }, null);
                    }
                    else
                    {
                        _MIdIdioma = (int)GetSetting(aplicacion.Title, Variables.cRegValores, Variables.cRegIdIdioma, 0);
                    }
                }
                return _MIdIdioma;
            }
            // A value is accepted only when c.QIdioma returns true; otherwise the previous
            // language stays. If the check throws, the language becomes 0. The finally block
            // always stores the resulting language, even when it did not change. Example: current
            // 3, setting 5 and QIdioma returns false, so 3 is written back.
            set
            {
                try
                {
                    if (c.QIdioma(value))
                        _MIdIdioma = value;
                }
                catch
                {
                    _MIdIdioma = 0;
                }
                finally
                {
                    if (_IdDocSesion == 0)
                    {
                        // Synchronous server update of the user's language, used when no document
                        // session exists.
                        c.ExecuteSql(Variables.sUpdIdiomaUsuarioActual, new Valor[] { c.UsuarioActual, _MIdIdioma });
                    }
                    else
                    {
                        // SaveSetting writes only when the stored value differs, and the server
                        // write is queued in the background.
                        SaveSetting(aplicacion.Title, Variables.cRegValores, Variables.cRegIdIdioma, _MIdIdioma);
                    }
                }
            }
        }

        public bool DepuradorActivo
        {
            get
            {
                return _depuradorActivo;
            }
            set
            {
                _depuradorActivo = value;
            }
        }

        public string DebugAssemblyPath
        {
            get
            {
                return _debugAssemblyPath;
            }
            set
            {
                _debugAssemblyPath = value;
            }
        }

        public IEnlaceDepurador Depurador
        {
            get
            {
                return m_depurador;
            }
            set
            {
                m_depurador = value;
            }
        }

        public bool ScriptsActivo
        {
            get
            {
                return _ScriptsActivo;
            }
            set
            {
                _ScriptsActivo = value;
            }
        }

        public int IdDocSesion
        {
            get
            {
                return _IdDocSesion;
            }
        }

        public bool UseMALP
        {
            get
            {
                return true;
            }
        }

        public bool EscritorioActivo
        {
            get
            {
                return false;
            }
        }

        public bool DebugExtendido
        {
            get
            {
                return ParametroBool(Variables.ParamGeDEBUG_EXTENDIDO);
            }
        }

        public void About()
        {
            // Callers get NotSupportedException; the session offers no about box.
            throw new NotSupportedException();
        }

        public void CargarEstilo(string estilo)
        {

        }

        /// <summary>
        /// Returns the relation configuration for a table and field. The table may be a numeric id
        /// or a name: ids are placed in the filter as given, and names are quoted with
        /// CUtil.SqlString. The shared application cache is searched first, and the server is asked
        /// only when no cached row matches.
        /// </summary>
        public IRecordSet ConfiguracionEstructurasRelaciones(string tabla, string campo)
        {
            IRecordSet rs = GalmeTix.Current.GetScopedService<IRecordSet>();
            bool esNumero;
            // Example: "120" takes the numeric filter and query, and "Clientes" takes the
            // name-based ones.
            esNumero = int.TryParse(tabla, out _);
            DataView dvConfig = null;

            // Busqueda juego campos
            if (esNumero)
            {
                dvConfig = new DataView(c.CacheAplicacion(Variables.TablaLogin_Tablas), Variables.sFltTablaRelaciones + tabla + Variables.sFltTablaRelaciones2 + campo, null, DataViewRowState.CurrentRows);
            }
            else
            {
                dvConfig = new DataView(c.CacheAplicacion(Variables.TablaLogin_Tablas), Variables.sFltTablaRelaciones0 + CUtil.SqlString(tabla, true) + Variables.sFltTablaRelaciones1 + CUtil.SqlString(campo, true), null, DataViewRowState.CurrentRows);
            }

            // On a cache miss the rows are fetched and those not yet cached are appended to the
            // shared application cache, so later calls for the same table and field hit the cache.
            if (dvConfig.Count == 0)
            {
                // Obtenemos del servidor
                DataTable dt = null;
                if (esNumero)
                {
                    // The server query receives only the table; the field narrows the rows only
                    // when the cache is filtered again below.
                    dt = c.GetDataTable(Variables.sSelConfigEstructurasRelaciones, new Valor[] { tabla });
                }
                else
                {
                    dt = c.GetDataTable(Variables.sSelConfigEstruturasRelacionesPorCampo, new Valor[] { tabla });
                }
                // Y hacemos import de los registros en cache
                DataTable dtCache = c.CacheAplicacion(Variables.TablaLogin_Tablas);
                // A row is added only when no cached row has the same values in every column, so
                // repeated misses do not duplicate cache rows. Each check scans the whole cache
                // table.
                foreach (DataRow r in dt.Rows)
                {
                    if (!dtCache.AsEnumerable().Any(x => x.ItemArray.SequenceEqual(r.ItemArray)))
                        dtCache.Rows.Add(r.ItemArray);
                }
                // Marks the added rows as unchanged cache content, like the rows already loaded.
                dtCache.AcceptChanges();

                if (esNumero)
                {
                    // Filters again after the import. If the server returned rows but none of them
                    // match the field, this view is still empty and the next call asks the server
                    // again.
                    dvConfig = new DataView(c.CacheAplicacion(Variables.TablaLogin_Tablas), Variables.sFltTablaRelaciones + tabla + Variables.sFltTablaRelaciones2 + campo, null, DataViewRowState.CurrentRows);
                }
                else
                {
                    dvConfig = new DataView(c.CacheAplicacion(Variables.TablaLogin_Tablas), Variables.sFltTablaRelaciones0 + CUtil.SqlString(tabla, true) + Variables.sFltTablaRelaciones1 + CUtil.SqlString(campo, true), null, DataViewRowState.CurrentRows);
                }
            }

            // ToTable copies the filtered rows, so the recordset does not hold a view over the
            // shared cache table.
            rs.Inicializa(dvConfig.ToTable());
            return rs;
        }

        public IRecordSet ConfiguracionObjetosPropiedades(string objeto)
        {
            IRecordSet rs = GalmeTix.Current.GetScopedService<IRecordSet>();
            // Returns all configured properties of one object, sorted by sSortObjetosPropConfig.
            // The object name is placed in the filter as given.
            rs.Inicializa(new DataView(c.CacheAplicacion(Variables.TablaLogin_ObjetosPropConfig), Variables.sFltObjetosPropConfig0 + objeto + Variables.sFltObjetosPropConfig2, Variables.sSortObjetosPropConfig, DataViewRowState.CurrentRows).ToTable());
            return rs;
        }

        public Valor ConfiguracionObjetosPropiedadesCampo(string objeto, string propiedad, string campo)
        {
            // Filters by object and property and reads one column of the first match. With no
            // match, the view indexer throws instead of returning an empty value.
            DataView fView = new DataView(c.CacheAplicacion(Variables.TablaLogin_ObjetosPropConfig), Variables.sFltObjetosPropConfig0 + objeto + Variables.sFltObjetosPropConfig1 + propiedad + Variables.sFltObjetosPropConfig2, Variables.cEmpty, DataViewRowState.CurrentRows);
            return new Valor(fView[0][campo]);
        }

        /// <summary>
        /// The first matching row is removed from the session cache at once. The server delete runs
        /// on a separate Task.Run, outside the queued chain that SetSetting uses, so it is not
        /// ordered against pending setting writes. The method returns true whether or not a row was
        /// found.
        /// </summary>
        public bool DeleteSetting(string aplicacion, string objeto, string parametro)
        {
            DataView regView = new DataView(c.CacheSesion(Variables.TablaRegValores), Variables.sFltRegValores0 + aplicacion + Variables.sFltRegValores1 + objeto + Variables.sFltRegValores2 + parametro + Variables.sFltRegValores3, Variables.sSortRegValores, DataViewRowState.CurrentRows);

            if (regView.Count > 0)
            {
                regView[0].Row.Delete();
                regView.Table.AcceptChanges();

                // Values are passed unquoted as parameters.
                string sUsuario = c.UsuarioActual;

                string sSql = Variables.sDelRegValores;
                Valor[] valores = new Valor[]
                {
                    aplicacion,
                    sUsuario,
                    objeto,
                    parametro
                };
                Task.Run(() => c.ExecuteSql(sSql, valores));
            }
            return true;
        }

        public Valor Estilo(string aPropiedad)
        {
            // With no matching style row the value is empty.
            return Conversion.CVar(c.CacheSesion("StyleSheetSesion").AsEnumerable().FirstOrDefault(row => row[Variables.cColParametro].ToString().Equals(aPropiedad, StringComparison.OrdinalIgnoreCase))?["@Valor"]);
        }

        /// <summary>
        /// Reads one per-user setting from the session cache. When no row exists, the default is
        /// inserted through SetSetting and returned. Any exception is traced and turns into the
        /// default, so callers never see a failure from this method.
        /// </summary>
        public Valor GetSetting(string aplicacion, string objeto, string parametro, Valor defecto)
        {
            try
            {
                DataTable regTable = c.CacheSesion(Variables.TablaRegValores);

                DataView regView;
                Valor v;

                regView = new DataView(regTable, Variables.sFltRegValores0 + aplicacion + Variables.sFltRegValores1 + objeto + Variables.sFltRegValores2 + parametro + Variables.sFltRegValores3, Variables.sSortRegValores, DataViewRowState.CurrentRows);
                if (regView.Count == 0)
                {
                    // Si no existe el valor, entonces lo inserta (asynchrono)
                    SetSetting(aplicacion, objeto, parametro, defecto);
                    return defecto;
                }

                v = new Valor(regView[0][Variables.cFValor]);
                // The stored text is lowercased before the switch, so only lowercase case labels
                // can match. Matching text becomes a real boolean, and any other text is returned
                // unchanged.
                string s = v.ToString().ToLower();
                switch (s)
                {
                    case Variables.cTrue:
                    case Variables.cTrue2:
                        v = true;
                        break;
                    case Variables.cFalse:
                    case Variables.cFalse2:
                        v = false;
                        break;
                }

                if (c.Tr.SqlTraceActivo)
                {
                    c.Tr.AddSqlTraceItem(new TracerSQLItem()
                    {
                        Tipo = TipoSqlTraceEnum.TSQLTrace_Perfil,
                        Fecha = DateTime.Now,
                        Duracion = 0,
                        Descrip = CUtil.Sprintf(Variables.qTrcPerfil, new Valor[] { aplicacion, objeto, parametro }),
                        Detalles = CUtil.Sprintf(Variables.qTrcPerfil1, new Valor[] { aplicacion, objeto, parametro, defecto })
                    });
                }

                return v;
            }
            catch (Exception e)
            {
                c.Tr.Trace(TracerOrigen.TError, Variables.ClassAsync, Variables.FGetSetting, 0, e.Message, false);
            }
            return defecto;
        }

        /// <summary>
        /// Rewrites the user's whole object history on the server. All stored rows for the user are
        /// deleted, the in-memory list is cut to its last 24 entries, and the kept entries are
        /// inserted with one multi-row statement. If the delete fails, nothing is inserted. Every
        /// error is traced and not rethrown.
        /// </summary>
        public void GuardarHistoricoObjetos()
        {
            try
            {
                string sSql;
                string s;

                sSql = Variables.cDelHistorialObjetos;
                if (!c.ExecuteSql(sSql, new Valor[]
                {
                   c.UsuarioActual
                }, out s))
                {
                    throw new Exception(s);
                }

                int rowCount = 24;  // Rows que quiero guardar
                int i = 0;

                // rowCount becomes the smaller of 24 and the history size.
                if (HistoricoObjetos().Count < rowCount)
                    rowCount = HistoricoObjetos().Count;

                var lista = HistoricoObjetos().ToList();
                if (lista.Count > rowCount)
                {
                    var rowsToRemove = lista.Count - rowCount;
                    // Drops entries from the front until rowCount remain. Example: 30 entries lose
                    // the first 6.
                    for (int index = 0; index < rowsToRemove; index++)
                    {
                        lista.Remove(lista[0]);
                    }
                }
                // The collection is emptied and refilled with the kept entries, so the trimmed
                // list also becomes the in-memory history.
                HistoricoObjetos().Clear();
                foreach (var item in lista)
                {
                    HistoricoObjetos().Add(item);
                }

                sSql = Variables.cEmpty;
                int j;

                List<Valor> list;

                list = new List<Valor>();
                foreach (string item in HistoricoObjetos())
                {
                    // Each entry is the tab-joined text built in InicializaHistoricoObjetos,
                    // holding four parts. An entry with fewer parts makes the indexing below
                    // throw, which ends the save through the catch.
                    string[] vars = item.Split(new[] { Variables.Tabulador }, StringSplitOptions.None);
                    if (i == 0)
                    {
                        sSql = sSql + Variables.sInSection;
                    }
                    else
                    {
                        sSql = sSql + Variables.BSColumn;
                    }
                    j = list.Count;
                    // Placeholder numbers continue from the values already collected. Example: the
                    // first row uses @0 to @3 and the second uses @4 to @7, each row after the
                    // user placeholder.
                    sSql = sSql + $"({Variables.qUsuario}, @{j}, @{j + 1}, @{j + 2}, @{j + 3})";
                    // The first, second and fourth parts are cut to 254 characters; the third part
                    // is passed whole.
                    list.AddRange(new Valor[]
                    {
                        vars[0].Length > 254 ? vars[0].Substring(0, 254) : vars[0],
                        vars[1].Length > 254 ? vars[1].Substring(0, 254) : vars[1],
                        vars[2],
                        vars[3].Length > 254 ? vars[3].Substring(0, 254) : vars[3]
                    });
                    i++;
                    if (i == rowCount)
                    {
                        break;
                    }
                }

                // When the history is empty, no VALUES text was built and no insert runs.
                if (sSql != Variables.cEmpty)
                {
                    Valor[] valores = list.ToArray();
                    sSql = Variables.sInsHistorialObjetos + sSql;
                    if (!c.ExecuteSql(sSql, valores, out s))
                    {
                        throw new Exception(s);
                    }
                }
            }
            catch (Exception ex)
            {
                c.Tr.Trace(TracerOrigen.TError, Variables.ClassAsync, Variables.FGuardarHistoricoObjetos, 0, ex.Message, false);
            }
        }

        public IVB6Collection<string> HistoricoObjetos()
        {
            try
            {
                // The history is built on first access and reused afterwards.
                if (_MHistoricoObjetos == null)
                {
                    InicializaHistoricoObjetos();
                }
                return _MHistoricoObjetos;
            }
            catch (Exception ex)
            {
                c.Tr.Trace(TracerOrigen.TError, Variables.ClassAsync, Variables.FHistoricoObjetos, 0, ex.Message, false);
                // After a failure, whatever the field holds is returned, possibly a partly filled
                // collection.
                return _MHistoricoObjetos;
            }
        }

        private void InicializaHistoricoObjetos()
        {
            try
            {
                // The empty collection is created before the cache is read, so a failure later
                // leaves an empty or partial history instead of null.
                _MHistoricoObjetos = new VB6Collection<string>();
                int codigoUltimoObjeto = 0;
                DataTable regTable = c.CacheSesion(Variables.TablaHistorialObjetos);
                if (regTable != null)
                {
                    DataView regView = new DataView(regTable, Variables.cEmpty, Variables.sSortHistorialObjetos, DataViewRowState.CurrentRows);

                    foreach (DataRowView rView in regView)
                    {
                        // The four columns are joined with tabs in the order that
                        // GuardarHistoricoObjetos splits them; the same text is used as both key
                        // and item.
                        string linea = rView[Variables.FNom].ToString() + Variables.Tabulador + rView[Variables.FEmp].ToString() + Variables.Tabulador + rView[Variables.FObjeto].ToString() + Variables.Tabulador + rView[Variables.FIden].ToString();
                        _MHistoricoObjetos.Add(linea, linea);
                        // After the loop this holds the code of the last row in sort order. A
                        // non-numeric code throws and ends loading through the catch.
                        codigoUltimoObjeto = int.Parse(rView[Variables.cColCodigo].ToString());
                    }

                    // The session update runs only when rows were loaded and the last code is not
                    // 0.
                    if (codigoUltimoObjeto != 0)
                    {
                        // borramos filas del datatable y actualizamos como ultima sesion la que tenemos asignada
                        string sSql = Variables.sUpdSesionHistorialObjetos;
                        c.ExecuteSql(sSql, new Valor[] { c.UsuarioActual, codigoUltimoObjeto });
                    }
                }
            }
            catch (Exception ex)
            {
                c.Tr.Trace(TracerOrigen.TError, Variables.ClassAsync, Variables.FInicializaHistoricoObjetos, 0, ex.Message, false);
            }
        }

        public ICheckBoxUser NuevoCheckBox(IForm formulario, string nombre, IControl contenedor, int width = 200, int height = 20, int left = 0, int top = 0, string captionControl = null, int captionWidth = 60, EFormatoCampo formato = EFormatoCampo.NoEstablecido, ETipoDato tipodato = ETipoDato.NoEstablecido, string objetoOrigen = null, string propiedadOrigen = null, bool visible = true, bool captionVisible = true, bool captionLink = true, int tabIndex = 100)
        {
            // The check box is always enabled and a tab stop. Position, size, caption and source
            // binding come from the arguments.
            CheckBoxUser chbxUser = new CheckBoxUser();

            chbxUser.ObjOrigen = objetoOrigen;
            chbxUser.ObjPOrigen = propiedadOrigen;

            chbxUser.Visible = visible;
            chbxUser.CaptionVisible = captionVisible;
            chbxUser.CaptionControl = captionControl;
            chbxUser.CaptionWidth = captionWidth;

            chbxUser.Enabled = true;

            chbxUser.Width = width;
            chbxUser.Height = height;
            chbxUser.Left = left;
            chbxUser.Top = top;

            chbxUser.TabIndex = tabIndex;
            chbxUser.TabStop = true;

            return chbxUser;
        }

        public IComboUsuario NuevoCombo(IForm formulario, string nombre, IControl contenedor, string descripcion, int width = 200, int height = 20, int left = 0, int top = 0, string captionControl = null, int captionWidth = 60, int colActiva = 0, int numColumnas = 0, string col1Nombre = null, ETipoDatoColumnaCombo col1Tipo = ETipoDatoColumnaCombo.Variant, int col1Ancho = 0, string col2Nombre = null, ETipoDatoColumnaCombo col2Tipo = ETipoDatoColumnaCombo.Variant, int col2Ancho = 0, string col3Nombre = null, ETipoDatoColumnaCombo col3Tipo = ETipoDatoColumnaCombo.Variant, int col3Ancho = 0, EFormatoCampo formato = EFormatoCampo.NoEstablecido, ETipoDato tipodato = ETipoDato.NoEstablecido, string objetoOrigen = null, string propiedadOrigen = null, bool visible = true, bool captionVisible = true, bool captionLink = true, int tabIndex = 100)
        {
            IComboUsuario combo = new ComboUsuario();

            // The combo is added to the form's controls before it is configured.
            formulario.Controls.Add(combo);

            // Each of the three column slots takes a name, a data type and a width. NColumnas and
            // CActiva say how many slots are used and which column is active.
            combo.C1Nombre = col1Nombre;
            combo.C1TipoDato = col1Tipo;
            combo.C1Anchura = col1Ancho;

            combo.C2Nombre = col2Nombre;
            combo.C2TipoDato = col2Tipo;
            combo.C2Anchura = col2Ancho;

            combo.C3Nombre = col3Nombre;
            combo.C3TipoDato = col3Tipo;
            combo.C3Anchura = col3Ancho;

            combo.CActiva = colActiva;
            combo.NColumnas = numColumnas;
            combo.Descripcion = descripcion;

            combo.Formato = formato;
            combo.TipoDato = tipodato;
            combo.ObjOrigen = objetoOrigen;
            combo.ObjPOrigen = propiedadOrigen;

            combo.Visible = visible;
            combo.CaptionVisible = captionVisible;
            combo.CaptionControl = captionControl;
            combo.CaptionWidth = captionWidth;

            combo.Enabled = true;
            combo.CaptionLink = captionLink;

            combo.Width = width;
            combo.Height = height;
            combo.Left = left;
            combo.Top = top;

            combo.TabIndex = tabIndex;
            combo.TabStop = true;

            return combo;
        }

        public ITextoUsuario NuevoTextBox(IForm formulario, string nombre, IControl contenedor, int width = 200, int height = 20, int left = 0, int top = 0, string captionControl = null, int captionWidth = 60, EFormatoCampo formato = EFormatoCampo.NoEstablecido, ETipoDato tipodato = ETipoDato.NoEstablecido, string objetoOrigen = null, string propiedadOrigen = null, bool visible = true, bool captionVisible = true, bool captionLink = true, int tabIndex = 100)
        {
            ITextoUsuario txt = new TextoUsuario();

            // The text box is added to the form first; formatting, data type and source binding
            // follow, and it is always enabled and a tab stop.
            formulario.Controls.Add(txt);

            txt.Formato = formato;
            txt.TipoDato = tipodato;
            txt.ObjOrigen = objetoOrigen;
            txt.ObjPOrigen = propiedadOrigen;

            txt.Visible = visible;
            txt.CaptionVisible = captionVisible;
            txt.CaptionControl = captionControl;
            txt.CaptionWidth = captionWidth;

            txt.Enabled = true;
            txt.CaptionLink = captionLink;

            txt.Width = width;
            txt.Height = height;
            txt.Left = left;
            txt.Top = top;

            txt.TabIndex = tabIndex;
            txt.TabStop = true;

            return txt;
        }

        /// <summary>
        /// Returns a memoized answer when one exists. Otherwise the parameter's value is uppercased
        /// and compared with the true spellings, the single and doubled cS, and the single and
        /// doubled cT; any other value counts as false. Because the result is stored, a default
        /// passed on a later call for the same name has no effect.
        /// </summary>
        public bool ParametroBool(string parametro, Valor defecto = null)
        {
            if (_ParametrosSesionEmpresaBool.ContainsKey(parametro))
            {
                return _ParametrosSesionEmpresaBool[parametro];
            }
            string param;
            param = ParametroValor(parametro, defecto).ToString().ToUpper();
            if (param == Variables.cTrue2 || param == Variables.cTrue || param == Variables.cS || param == Variables.cS + Variables.cS || param == Variables.cT || param == Variables.cT + Variables.cT)
            {
                _ParametrosSesionEmpresaBool.Add(parametro, true);
                return true;
            }
            _ParametrosSesionEmpresaBool.Add(parametro, false);
            return false;
        }

        /// <summary>
        /// Cached per parameter name for the session. On a miss the application parameter table is
        /// filtered by name and current branch, and the first row's general value is used. A
        /// missing parameter stores its default, or empty when no default is given, so later calls
        /// return that stored value whatever default they pass. A trace item is added on every
        /// call, whether the value came from the memo or not.
        /// </summary>
        public Valor ParametroValor(string parametro, Valor defecto = null)
        {
            Valor p;
            if (!_ParametrosSesionEmpresa.ContainsKey(parametro))
            {
                // The dictionary itself serves as the lock object for the lookup and insert on a
                // miss.
                lock (_ParametrosSesionEmpresa)
                {
                    // Filters by _MIdDelegacion, so the memo is valid only for the branch that was
                    // current when it was filled.
                    DataView parmView1 = new DataView(c.CacheAplicacion(Variables.TablaApp_Parm), string.Format(Variables.sFltParam, parametro, _MIdDelegacion), Variables.sSortParam, DataViewRowState.CurrentRows);

                    if (parmView1.Count == 0)
                    {
                        if (defecto is null)
                        {
                            defecto = Variables.cEmpty;
                        }
                        _ParametrosSesionEmpresa.Add(parametro, defecto);
                        p = defecto;
                    }
                    else
                    {
                        p = new Valor(parmView1[0][Variables.cColValorGeneral]);
                        _ParametrosSesionEmpresa.Add(parametro, p);
                    }
                }
            }
            else
            {
                p = _ParametrosSesionEmpresa[parametro];
            }
            if (c.Tr.SqlTraceActivo)
            {
                c.Tr.AddSqlTraceItem(new TracerSQLItem()
                {
                    Tipo = TipoSqlTraceEnum.TSQLTrace_Parametro,
                    Fecha = DateTime.Now,
                    Duracion = 0,
                    Descrip = CUtil.Sprintf(Variables.qTrcParam, new Valor[] { parametro, p }),
                    Detalles = CUtil.Sprintf(Variables.qTrcParam1, new Valor[] { parametro, p })
                });
            }
            return p;
        }

        /// <summary>
        /// Same lookup as ParametroValor but for any branch, and nothing is memoized. A missing
        /// parameter returns the default, or empty, and adds no trace item.
        /// </summary>
        public Valor ParametroValorDelegacion(string parametro, int idDelegacion, Valor defecto = null)
        {
            DataView parmView2 = new DataView(c.CacheAplicacion(Variables.TablaApp_Parm), string.Format(Variables.sFltParam, parametro, idDelegacion), Variables.sSortParam, DataViewRowState.CurrentRows);
            if (parmView2.Count == 0)
            {
                if (defecto is null)
                {
                    defecto = Variables.cEmpty;
                }
                return defecto;
            }
            Valor p = new Valor(parmView2[0][Variables.cColValorGeneral]);
            if (c.Tr.SqlTraceActivo)
            {
                c.Tr.AddSqlTraceItem(new TracerSQLItem()
                {
                    Tipo = TipoSqlTraceEnum.TSQLTrace_Parametro,
                    Fecha = DateTime.Now,
                    Duracion = 0,
                    Descrip = CUtil.Sprintf(Variables.qTrcParam, new Valor[] { parametro, p }),
                    Detalles = CUtil.Sprintf(Variables.qTrcParam1, new Valor[] { parametro, p })
                });
            }
            return p;
        }

        public void RefrescarParametros()
        {
            // Both memos are emptied so that the next lookups read the reloaded parameter table.
            _ParametrosSesionEmpresa.Clear();
            _ParametrosSesionEmpresaBool.Clear();
            c.RefrescaCacheAplicacion(Variables.TablaApp_Parm); // Para problemas de inconsistencia de datos con otros compañeros
        }

        public bool SaveSetting(string aplicacion, string objeto, string parametro, Valor valor)
        {
            // Blank application, object, parameter or value makes this a no-op that still returns
            // true.
            if (string.IsNullOrEmpty(aplicacion) || string.IsNullOrEmpty(objeto) || string.IsNullOrEmpty(parametro) || valor.IsBlank())
                return true;

            // The default matches the value's kind: false for booleans, 0 for numbers, cDateInicio
            // for dates, and empty text otherwise. This default is what GetSetting inserts when
            // the setting is missing.
            Valor defecto;
            if (valor.IsBool())
            {
                defecto = false;
            }
            else if (valor.IsTrueNumeric())
            {
                defecto = 0;
            }
            else if (valor.IsDate())
            {
                defecto = Conversion.CDate(Variables.cDateInicio);
            }
            else
            {
                defecto = Variables.cEmpty;
            }


            // Example: with no stored row, saving false makes GetSetting insert false and return
            // it, so no second write follows. Saving 5 inserts 0 first, then writes 5, and both
            // writes are queued in that order.
            Valor valorPrevio = GetSetting(aplicacion, objeto, parametro, defecto);
            if (valor != valorPrevio)
                SetSetting(aplicacion, objeto, parametro, valor);

            if (c.Tr.SqlTraceActivo)
            {
                c.Tr.AddSqlTraceItem(new TracerSQLItem()
                {
                    Tipo = TipoSqlTraceEnum.TSQLTrace_Perfil,
                    Fecha = DateTime.Now,
                    Duracion = 0,
                    Descrip = CUtil.Sprintf(Variables.qTrcPerfil, new Valor[] { aplicacion, objeto, parametro }),
                    Detalles = CUtil.Sprintf(Variables.qTrcPerfil2, new Valor[] { aplicacion, objeto, parametro, valor })
                });
            }

            return true;
        }


        /// <summary>
        /// Inserts or updates the row in the session cache at once, then queues the server write
        /// behind any earlier one. Callers therefore see the new value from the cache before the
        /// server has it.
        /// </summary>
        private void SetSetting(string aplicacion, string objeto, string parametro, Valor valor)
        {
            DataTable regTable = c.CacheSesion(Variables.TablaRegValores);
            DataView regView = new DataView(regTable, Variables.sFltRegValores0 + aplicacion + Variables.sFltRegValores1 + objeto + Variables.sFltRegValores2 + parametro + Variables.sFltRegValores3, Variables.sSortRegValores, DataViewRowState.CurrentRows);
            if (regView.Count == 0)
            {
                DataRow r = regView.Table.NewRow();
                r[Variables.cColAplicacion] = aplicacion;
                r[Variables.cColObjeto] = objeto;
                r[Variables.cColParametro] = parametro;
                r[Variables.cFValor] = valor.ToObject();
                regView.Table.Rows.Add(r);
            }
            else
            {
                regView[0].Row[Variables.cFValor] = valor.ToObject();
            }
            regView.Table.AcceptChanges();

            // This runs after the cache row is written, so the blank-object rule changes only the
            // server copy. The cache keeps the object name as given.
            if (objeto == null || objeto.ToUpper().Equals(Variables.cEmptyY))
                objeto = Variables.cEmpty;
            string sUsuario = c.UsuarioActual;
            string sValorString = valor.ToString();
            if (sValorString.Equals(Variables.cEmptyY))
                sValorString = Variables.cEmpty;

            string sSql = Variables.sInsRegValores;
            // The value text fills the last two parameter slots of the statement.
            Valor[] valores = new Valor[]{
                sUsuario,
                aplicacion,
                objeto,
                parametro,
                sValorString,
                sValorString
            };
            lock (_lockRegValores)
            {
                // ContinueWith starts the next write once the previous task ends, whether it
                // succeeded or failed. A failed write therefore does not stop later ones, and its
                // error is not observed here.
                _tareaRegValores = _tareaRegValores.ContinueWith(_ => c.ExecuteSql(sSql, valores), TaskScheduler.Default);
            }
        }

        /// <summary>
        /// Returns the script for a library and form from the session cache. The first matching row
        /// wins, and empty is returned when none matches.
        /// </summary>
        public string ScriptPantalla(string libreria, string formulario)
        {
            DataTable scriptDT = c.CacheSesion(Variables.TablaScriptPantalla);
            DataView scriptDV = new DataView(scriptDT, Variables.sScriptPantallaFlt0 + libreria + Variables.sScriptPantallaFlt1 + formulario + Variables.sScriptPantallaFlt2, Variables.cEmpty, DataViewRowState.CurrentRows);
            if (scriptDV.Count == 0)
                return Variables.cEmpty;

            return scriptDV[0][Variables.cColScript].ToString();
        }

        public IBelbeRia LoadIcono(int idRecurso)
        {
            // Callers get NotSupportedException; icons are not loaded through the session.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes the object's main table, and its other table when one is named, from the
        /// connection's structure dictionary. Each removal is checked first, so missing entries are
        /// not an error. The cached log table is then refreshed.
        /// </summary>
        public void RefrescaConfigurables(string objeto)
        {
            IObjeto objTemp = o[objeto];
            string tabla = objTemp.Tabla;
            // Limpiamos solo la tabla en memoria correspondiente
            if (c.Estructuras.ContainsKey(tabla))
                c.Estructuras.Remove(tabla);
            string tablaOtra = objTemp.TablaOtra;
            if (!string.IsNullOrEmpty(tablaOtra) && c.Estructuras.ContainsKey(tablaOtra))
                c.Estructuras.Remove(tablaOtra);

            c.RefrescaCacheAplicacion(Variables.TablaDraviVex_Logs);
        }
    }
}
