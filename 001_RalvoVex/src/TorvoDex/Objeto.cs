using System;
using System.Data;
using System.Collections.Generic;
using System.Diagnostics;

using DraviVex;
using LorlaRo;
using WelveRia;
using RalvoVex;


namespace TorvoDex
{    
    /// <summary>
    /// Describes one record kind. Plain values are filled through the string indexer, while extra
    /// fields, exclusions, relations and filters come lazily from cached configuration tables.
    /// </summary>
    internal class Objeto : Item, IObjeto
    {
        private string textoDescripcion;
        private string clave;
        private bool ptoC;
        private string hijoColeccion;
        private bool raiz;
        private string formularioPropio;
        private bool verUsuarios;
        private string filtroFijo;
        private int estadoActivo;
        private int modo;
        private int icono1;
        private int icono2;
        private int imagenFondo;
        private EPermUsu permiso;
        private bool orderByBD;
        private string federa;
        private string tablaRelativa;
        private string listaSQL;
        private string seudonimo;
        private bool centroCoste;
        private string sql;
        private int valorNombre;
        private string ordenJerarquias;
        private int idDefecto;
        private bool usaTablaPropia;
        private bool nuevaReferencia;
        private string origen;
        private bool tieneRelaciones;
        private bool adicionalesCargados;
        private readonly VB6Collection<string> adicionales = new VB6Collection<string>();
        private readonly VB6Collection<string> sqlAdicionales = new VB6Collection<string>();
        private readonly VB6Collection<bool> visibles = new VB6Collection<bool>();
        private readonly VB6Collection<bool> visiblesAsistente = new VB6Collection<bool>();
        private readonly VB6Collection<int> adicionalesOrdenes = new VB6Collection<int>();
        private readonly VB6Collection<string> whereAdicionales = new VB6Collection<string>();
        private readonly VB6Collection<string> excluidos = new VB6Collection<string>();
        // 'Colección de filtros
        private VB6Collection<ICampoClaveCollection> filtros;
        internal Dictionary<string, string> relaciones;
        /// <summary>
        /// Field defaults copied into every record of this kind a collection adds; null until
        /// CargaCamposDuplicados runs.
        /// </summary>
        internal Dictionary<string, string> CamposDuplicados;
        private string orden;
        private string ordenUsuario;
        private int historico;
        private bool guardarHistorico;
        private readonly ITracer tracer;
        private readonly IConexion conexion;
        private readonly IObjetos objetos;
        private readonly IObEntorno entorno;
        /// <summary>
        /// Keeps its own references to the services the base also receives, marks the item type as
        /// tobj, and starts with history saving on.
        /// </summary>
        public Objeto(IConexion conexion, IObjetos objetos, ITracer trace, IObEntorno obs, IMainForm mainForm)
            : base(conexion, objetos, trace, obs, mainForm)
        {
            this.tracer = trace;
            this.conexion = conexion;
            this.objetos = objetos;
            this.entorno = obs;
            this.pTipo = AppNames.tobj;
            GuardarHistorico = true;
        }


        /// <summary>
        /// Loads exclusions and extra fields for this record kind in one pass. The loaded flag is
        /// set only after both loops finish, so if a load throws partway, the next access runs it
        /// again over collections that are already partly filled.
        /// </summary>
        private void CargaAdicionales()
        {
            // Only rows for this kind's key are taken. The excluded value is both the item and its
            // key, so ColeccionExcluida can test membership by key.
            foreach (DataRowView R in new DataView(this.conexion.CacheAplicacion(AppNames.rcobjexcluido), string.Format(AppNames.obj.F, this.clave), AppNames.objexcluido, DataViewRowState.CurrentRows))
            {
                this.excluidos.Add(R[AppNames.objexcluido].ToString(), R[AppNames.objexcluido].ToString());
            }
            // Each field row feeds six parallel collections under the same key, the row's tobj
            // value. A field name therefore finds its SQL, visibility, wizard visibility, WHERE
            // and order at the same key in every collection. Rows come sorted by rdenmodCampo,
            // which sets the insertion order.
            foreach (DataRowView R in new DataView(this.conexion.CacheAplicacion(AppNames._campo), string.Format(AppNames.obj.F, this.clave), AppNames.rdenmodCampo, DataViewRowState.CurrentRows))
            {
                this.adicionales.Add(R[AppNames.tobj].ToString(), R[AppNames.tobj].ToString());
                this.sqlAdicionales.Add(R[AppNames.rdenmodTipo].ToString(), R[AppNames.tobj].ToString());
                this.visibles.Add((bool)R[AppNames.lTab], R[AppNames.tobj].ToString());
                this.visiblesAsistente.Add((bool)R[AppNames.lTabAsistente], R[AppNames.tobj].ToString());
                this.whereAdicionales.Add(R[AppNames.where].ToString(), R[AppNames.tobj].ToString());
                this.adicionalesOrdenes.Add(Convert.ToInt32(R[AppNames.rdenren]), R[AppNames.tobj].ToString());
            }
            adicionalesCargados = true;
        }

        /// <summary>
        /// Returns null when the session cache lacks the field table, so callers must check before
        /// use.
        /// </summary>
        internal DataView DameCampos(string s, int S)
        {
            DataTable mem = this.conexion.CacheSesion(AppNames.fld);
            if (mem != null)
            {
                return new DataView(mem, string.Format(AppNames.ObjcategVarios, s, S), AppNames.campo, DataViewRowState.CurrentRows);
            }
            return null;
        }

        /// <summary>
        /// No table is named for these defaults, so none is read and the kind gets an empty set; it
        /// is loaded once, like the other extras.
        /// </summary>
        internal void CargaCamposDuplicados()
        {
            CamposDuplicados = new Dictionary<string, string>();
        }

        /// <summary>
        /// A new dictionary always replaces the old one, so reloading never merges stale relations.
        /// If no rows match, tieneRelaciones is forced back to false, even right after the indexer
        /// set it to true. Dictionary.Add throws if two rows share a name.
        /// </summary>
        internal void CargaRelaciones()
        {

            this.relaciones = new Dictionary<string, string>();
            DataView dataView = new DataView(this.conexion.CacheAplicacion(AppNames.relaciones), string.Format(AppNames.ObjcategVarios, this.clave), AppNames.nombre, DataViewRowState.CurrentRows);
            if (dataView.Count == 0)
            {
                this.tieneRelaciones = false;
                return;
            }
            foreach (DataRowView R in dataView)
            {
                this.relaciones.Add(R[AppNames.nombre].ToString(), R[AppNames.tipoOtra].ToString());
            }
        }
        /// <summary>
        /// Reading any of the extra-field collections triggers the shared one-time load, so all of
        /// them stay consistent with each other.
        /// </summary>
        public IVB6Collection<string> Adicionales
        {
            get
            {
                if (!this.adicionalesCargados)
                {
                    this.CargaAdicionales();
                }
                return this.adicionales;
            }
        }
        public IVB6Collection<int> AdicionalesOrdenes
        {
            get
            {
                if (!this.adicionalesCargados)
                {
                    this.CargaAdicionales();
                }
                return this.adicionalesOrdenes;
            }
        }
        public override string Clave
        {
            get
            {
                return this.clave;
            }
        }

        /// <summary>
        /// Only the child collection name is checked against this kind's exclusions. The parent
        /// name has no effect on the result.
        /// </summary>
        public bool ColeccionExcluida(string coleccionPadre, string coleccionHijo)
        {
            if (!this.adicionalesCargados)
            {
                this.CargaAdicionales();
            }
            return this.excluidos.ContainsKey(coleccionHijo);
        }


        /// <summary>
        /// Built once on first read and cached from then on. The empresa and person kinds share the
        /// whole empresaClasifRel table unfiltered. Any other kind gets only the rel rows for its
        /// own key, sorted by Detalle and copied into a table so the record set works on a
        /// snapshot.
        /// </summary>
        public IVB6Collection<ICampoClaveCollection> Filtros
        {
            get
            {
                if (this.filtros == null)
                {
                    DataTable D;
                    if (this.clave == AppNames.empresa || this.clave == AppNames.person)
                    {
                        D = this.conexion.CacheAplicacion(AppNames.empresaClasifRel);
                    }
                    else
                    {
                        D = new DataView(this.conexion.CacheAplicacion(AppNames.rel), AppNames.clave + CUtil.SqlString(this.clave, true), AppNames.Detalle, DataViewRowState.CurrentRows).ToTable();
                    }
                    this.filtros = new VB6Collection<ICampoClaveCollection>();
                    IRecordSet iRecordSet = GalmeTix.Current.GetScopedService<IRecordSet>();
                    iRecordSet.Inicializa(D, null);
                    this.conexion.Selecciona(AppNames.rClav, this.filtros, iRecordSet);
                }
                return this.filtros;
            }
        }

        public bool GuardarHistorico
        {
            get
            {
                return this.guardarHistorico;
            }
            set
            {
                this.guardarHistorico = value;
            }
        }

        public string HijoColeccion
        {
            get
            {
                return this.hijoColeccion;
            }
        }
        /// <summary>
        /// Nothing is cached: every call filters the rcconta table again and reads the origen
        /// column of the first row. With no matching row, the DataView indexer throws. The
        /// indexer's origen getter goes through here, not through the origen field its setter
        /// fills.
        /// </summary>
        public string Origen()
        {
            DataView dataView = new DataView(this.conexion.CacheAplicacion(AppNames.rcconta), string.Format(AppNames.ObjcategVarios, this.clave), null, DataViewRowState.CurrentRows);
            return dataView[0][AppNames.origen].ToString();
        }
        public int Icono1
        {
            get
            {
                return this.icono1;
            }
        }
        /// <summary>
        /// An icon number of 0 means no icon and yields null without asking the connection.
        /// </summary>
        public IBelbeRia Icono1Icono
        {
            get
            {
                if (this.icono1 != 0)
                {
                    return this.conexion.DameIcono(this.icono1, EIcoSize.eIcoSize_32);
                }
                return null;
            }
        }
        /// <summary>
        /// A non-empty user order takes precedence. Null or an empty string falls back to the
        /// stored order.
        /// </summary>
        public string Orden
        {
            get
            {
                if (this.ordenUsuario != null && this.ordenUsuario.Length > 0)
                {
                    return this.ordenUsuario;
                }
                return this.orden;
            }
        }

        /// <summary>
        /// Resolution order is: the given item's own parent; then, if the item is of another kind,
        /// that kind's parent type; otherwise this kind's entry in the session object cache.
        /// </summary>
        public string PadreTipo(TorvoDex.IItem objeto = null)
        {
            if(objeto != null)
            { 
                if(objeto.Padre != null)
                {
                    return objeto.Padre.Tipo;
                }
                else if(objeto.Tipo.ToLower() != this.clave.ToLower())
                { 
                    return this.objetos[objeto.Tipo].PadreTipo();
                }
            }
            // Takes the first matching row ordered by Nombre. The session cache must hold a row
            // for this key, or the index throws.
            return this.conexion.CacheSesion(AppNames.Cts.ObjectsSessionCached).Select(AppNames.tobjFiltro + this.clave + AppNames.s, AppNames.Nombre)[0][AppNames.tobj].ToString();
        }
        public EPermUsu Permision
        {
            get
            {
                return this.permiso;
            }
        }
        public bool Raiz
        {
            get
            {
                return this.raiz;
            }
        }
        public string TextoDescripcion
        {
            get
            {
                return this.textoDescripcion;
            }
        }
        /// <summary>
        /// Reads go through the indexer, so the value is whatever was last stored under cSQL,
        /// including any exercise filter appended later. Assigning here always throws; set it
        /// through the indexer with cSQL instead.
        /// </summary>
        public override string SQL
        {
            get
            {
                return (string)this[AppNames.cSQL];
            }
            set
            {
                throw new InvalidOperationException(AppNames.cannotAssignAValueToSQLPropertyDirectlyTheSQLIsAlreadyAssignedByTheField);
            }
        }
        public IVB6Collection<string> SQLAdicionales
        {
            get
            {
                if (!this.adicionalesCargados)
                {
                    this.CargaAdicionales();
                }
                return this.sqlAdicionales;
            }
        }
        /// <summary>
        /// Maps field names to members. The names grouped near the end are accepted but always read
        /// as null with no trace. Any other unknown name, including set-only ones such as Permiso,
        /// TieneRelaciones and PorEjercicio, is traced as an error and also returns null.
        /// </summary>
        public override Valor this[string Cual]
        {
            get
            {
                if (Cual == AppNames.Descripcion)
                {
                    return Descripcion;
                }
                else if (Cual == AppNames.rdenmodVisible)
                {
                    return this.hijoColeccion;
                }
                else if (Cual == AppNames.OrderByBD)
                {
                    return this.orderByBD;
                }
                else if (Cual == AppNames.TablaRelativa)
                {
                    return this.tablaRelativa;
                }
                else if (Cual == AppNames.rejptoC)
                {
                    return this.ptoC;
                }
                else if (Cual == AppNames.cojfedera)
                {
                    return this.federa;
                }
                else if (Cual == AppNames.cotiparIGIC)
                {
                    return this.pTablaOtra;
                }
                else if (Cual == AppNames.tobj)
                {
                    return this.clave;
                }
                else if (Cual == AppNames.EstadoActivo)
                {
                    return this.estadoActivo;
                }
                else if (Cual == AppNames.clave1)
                {
                    return this.icono1;
                }
                else if (Cual == AppNames.Icono2)
                {
                    return this.icono2;
                }
                else if (Cual == AppNames.ImagenFondo)
                {
                    return this.imagenFondo;
                }
                else if (Cual == AppNames.origen)
                {
                    return Origen();
                }
                else if (Cual == AppNames.rcarac)
                {
                    return this.raiz;
                }
                else if (Cual == AppNames.Modo)
                {
                    return this.modo;
                }
                else if (Cual == AppNames.Detalle)
                {
                    return this.textoDescripcion;
                }
                else if (Cual == AppNames.FormularioPropio)
                {
                    return this.formularioPropio;
                }
                else if (Cual == AppNames.Seudonimo)
                {
                    return this.seudonimo;
                }
                else if (Cual == AppNames.OrdenJerarquias)
                {
                    return this.ordenJerarquias;
                }
                else if (Cual == AppNames.TieneHistorico)
                {
                    return this.historico;
                }
                else if (Cual == AppNames.rdenren)
                {
                    return this.orden;
                }
                else if (Cual == AppNames.Nombre)
                {
                    return this.valorNombre;
                }
                else if (Cual == AppNames.Tabla)
                {
                    return this.pTabla;
                }
                else if (Cual == AppNames.IdDefecto)
                {
                    return this.idDefecto;
                }
                else if (Cual == AppNames.FiltroFijo)
                {
                    return this.filtroFijo;
                }
                else if (Cual == AppNames.ccoste)
                {
                    return this.centroCoste;
                }
                else if (Cual == AppNames.ListaSQL)
                {
                    return this.listaSQL;
                }
                else if (Cual == AppNames.OrdenUsuario)
                {
                    return this.ordenUsuario;
                }
                else if (Cual == AppNames.rejVerAhoraUsuarios)
                {
                    return this.verUsuarios;
                }
                else if (Cual == AppNames.cSQL)
                {
                    return this.sql;
                }
                else if (Cual == AppNames.TablaPropia)
                {
                    return this.usaTablaPropia;
                }
                else if (Cual == AppNames.lNuevaReferencia)
                {
                    return this.nuevaReferencia;
                }
                else if (Cual == AppNames.NombreCampoOrigen || Cual == AppNames.SQLWHERE || Cual == AppNames.Usuario
                    || Cual == AppNames.Parametro || Cual == AppNames.iconoarbol || Cual == AppNames.UsernameSQL)
                {
                    return null;
                }
                this.tracer.Trace(TracerOrigen.TError, AppNames.tobj, "Field 'Cual' not found when requesting it", 0, this.conexion.Traducir(18863, AppNames.unexpectedErrorLookForSupportOnTheCatalogue));
                return null;
            }
            // Each branch casts the value to the member's type, so a value of the wrong type
            // throws instead of being converted. Unknown names are traced and otherwise ignored.
            set
            {
                if (Cual == AppNames.tobj)
                {
                    this.clave = (string)value;
                    return;
                }
                else if (Cual == AppNames.EstadoActivo)
                {
                    this.estadoActivo = (int)value;
                    return;
                }
                else if (Cual == AppNames.clave1)
                {
                    this.icono1 = (int)value;
                    return;
                }
                else if (Cual == AppNames.Icono2)
                {
                    this.icono2 = (int)value;
                    return;
                }
                else if (Cual == AppNames.ImagenFondo)
                {
                    this.imagenFondo = (int)value;
                    return;
                }
                else if (Cual == AppNames.origen)
                {
                    this.origen = (string)value;
                    return;
                }
                else if (Cual == AppNames.rejptoC)
                {
                    this.ptoC = (bool)value;
                    return;
                }
                else if (Cual == AppNames.PorEjercicio)
                {
                    // The filter on the session's current exercise is appended to whatever SQL is
                    // held now. A later set of cSQL replaces the SQL and drops that filter, so
                    // cSQL must be set first. Each nonzero set appends the filter again, and zero
                    // leaves the SQL untouched.
                    if (value != 0)
                    {
                        this.sql = CUtil.AñadeWhere(this.sql, AppNames.tempcol + this.conexion.Sesion.IdEjercicio.ToString());
                    }
                    return;
                }
                else if (Cual == AppNames.cojfedera)
                {
                    this.federa = (string)value;
                    return;
                }
                else if (Cual == AppNames.cotiparIGIC)
                {
                    pTablaOtra = (string)value;
                    return;
                }
                else if (Cual == AppNames.rcarac)
                {
                    this.raiz = (bool)value;
                    return;
                }
                else if (Cual == AppNames.Modo)
                {
                    this.modo = (int)value;
                    return;
                }
                else if (Cual == AppNames.Detalle)
                {
                    this.textoDescripcion = (string)value;
                    return;
                }
                else if (Cual == AppNames.FormularioPropio)
                {
                    this.formularioPropio = (string)value;
                    return;
                }
                else if (Cual == AppNames.Seudonimo)
                {
                    this.seudonimo = (string)value;
                    return;
                }
                else if (Cual == AppNames.OrdenJerarquias)
                {
                    this.ordenJerarquias = (string)value;
                    return;
                }
                else if (Cual == AppNames.TieneHistorico)
                {
                    this.historico = (int)value;
                    return;
                }
                else if (Cual == AppNames.rdenmodVisible)
                {
                    this.hijoColeccion = (string)value;
                    return;
                }
                else if (Cual == AppNames.Permiso)
                {
                    // The permission arrives as an int and is cast to the enum with no range
                    // check.
                    this.permiso = (EPermUsu)(int)value;
                    return;
                }
                else if (Cual == AppNames.OrderByBD)
                {
                    this.orderByBD = (bool)value;
                    return;
                }
                else if (Cual == AppNames.TablaRelativa)
                {
                    this.tablaRelativa = (string)value;
                    return;
                }
                else if (Cual == AppNames.rdenren)
                {
                    this.orden = (string)value;
                    return;
                }
                else if (Cual == AppNames.Nombre)
                {
                    this.valorNombre = (int)value;
                    return;
                }
                else if (Cual == AppNames.Tabla)
                {
                    pTabla = (string)value;
                    return;
                }
                else if (Cual == AppNames.IdDefecto)
                {
                    this.idDefecto = (int)value;
                    return;
                }
                else if (Cual == AppNames.FiltroFijo)
                {
                    this.filtroFijo = (string)value;
                    return;
                }
                else if (Cual == AppNames.ccoste)
                {
                    this.centroCoste = (bool)value;
                    return;
                }
                else if (Cual == AppNames.ListaSQL)
                {
                    this.listaSQL = (string)value;
                    return;
                }
                else if (Cual == AppNames.OrdenUsuario)
                {
                    this.ordenUsuario = (string)value;
                    return;
                }
                else if (Cual == AppNames.TablaPropia)
                {
                    this.usaTablaPropia = (bool)value;
                    return;
                }
                else if (Cual == AppNames.TieneRelaciones)
                {
                    // Setting true triggers the load at once. Setting false leaves any relations
                    // already loaded in place.
                    this.tieneRelaciones = (bool)value;
                    if (this.tieneRelaciones)
                    {
                        this.CargaRelaciones();
                    }
                    return;
                }
                else if (Cual == AppNames.rejVerAhoraUsuarios)
                {
                    this.verUsuarios = (bool)value;
                    return;
                }
                else if (Cual == AppNames.cSQL)
                {
                    this.sql = (string)value;
                    return;
                }
                else if (Cual == AppNames.lNuevaReferencia)
                {
                    this.nuevaReferencia = (bool)value;
                    return;
                }
                else if (Cual == AppNames.NombreCampoOrigen || Cual == AppNames.SQLWHERE || Cual == AppNames.Usuario
                    || Cual == AppNames.Parametro || Cual == AppNames.iconoarbol || Cual == AppNames.UsernameSQL
                    || Cual == AppNames.TorroLioiProvClean)
                {
                    return;
                }
                this.tracer.Trace(TracerOrigen.TError, AppNames.tobj, "Field 'Cual' not found when requesting it", 0, this.conexion.Traducir(18863, AppNames.unexpectedErrorLookForSupportOnTheCatalogue));
            }


        }

        public IVB6Collection<bool> Visibles
        {
            get
            {
                if (!this.adicionalesCargados)
                {
                    this.CargaAdicionales();
                }
                return this.visibles;
            }
        }

        public IVB6Collection<bool> VisiblesAsistente
        {
            get
            {
                if (!this.adicionalesCargados)
                {
                    this.CargaAdicionales();
                }
                return this.visiblesAsistente;
            }
        }

        public IVB6Collection<string> WHEREAdicionales
        {
            get
            {
                if (!this.adicionalesCargados)
                {
                    this.CargaAdicionales();
                }
                return this.whereAdicionales;
            }
        }
    }
}
