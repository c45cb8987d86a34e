using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using WelveRia;
using RalvoVex;
using LorlaRo;
using DraviVex;
using DraviVex.VB;
using DraviVex.VBA;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using JalsaVel;
using Microsoft.Identity.Client;
using Microsoft.Extensions.Logging;

namespace TorvoDex
{
    using Strings = DraviVex.VBA.Strings;
    public class Colecciones : IColecciones, IItemColeccion, ICapturador
    {

        #region Constructores
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="conexion">Conexión a la base de datos</param>
        /// <param name="objetos">Objetos que describen la aplicación</param>
        /// <param name="entorno">Entorno para visualizar</param>
        /// <param name="tracer">Tracer para mostrar mensajes de error</param>
        /// <remarks>Es necesario inicializar los parámetros para que funcione correctamente</remarks>
        public Colecciones(IConexion conexion, IObjetos objetos, IObEntorno entorno, ITracer tracer)
        {
            pConexion = conexion;
            pObjetos = objetos;
            pEntorno = entorno;
            pTracer = tracer;
            // A new GUID per instance gives each collection a unique key when it is held inside
            // another collection.
            pClave = Guid.NewGuid().ToString();
        }
        #endregion

        #region Variables Globales
        private readonly IConexion pConexion;
        private readonly IObjetos pObjetos;
        private readonly ITracer pTracer;
        private readonly IObEntorno pEntorno;
        private IVB6Collection<IItemColeccion> pColeccion;
        private string pClave;
        private string pSql;
        private bool pExpandible;
        private bool pClavesYaCargadas;
        private bool pAltaDirecta;
        private string pTablaOrig;
        private bool pCargarFiltros;
        private bool pSoyFiltro;
        private bool pInvisible;

        /// <summary>
        /// Pantalla que utiliza la colección
        /// </summary>
        protected IForm pPantalla;

        /// <summary>
        /// Objeto Ahora Consulta asociado a la colección
        /// </summary>
        protected IItem pAhoraConsulta;

        /// <summary>
        /// Evento para obtener el padre del capturador
        /// </summary>
        public event ICapturador.CapturadorDamePadreHandler DamePadre;

        /// <summary>
        /// Evento lanzado por el capturador
        /// </summary>
        public event ICapturador.CapturadorEventRaisedHandler EventRaised;

        /// <summary>
        /// Nombre de la clase para los mensajes de error
        /// </summary>
        protected string NombreClase => I18N.aou_atu.acJ();

        private string pTipo;
        /// <summary>
        /// Tipo de objeto
        /// </summary>
        public string Tipo
        {
            get { return pTipo; }
            set
            {
                // An unknown type is traced and ignored. The previous type and everything derived
                // from it are kept.
                if (pObjetos[(Valor)value] == null)
                {
                    pTracer.Trace(TracerOrigen.TError, NombreClase, I18N.aou_atu.Fn(), 0, CUtil.Sprintf(pConexion.Traducir(18979, I18N.aou_atu.Qm()), (Valor)value));
                    return;
                }
                pTipo = value;
                pDescripcion = pObjetos.DameDescripcion(pTipo);
                pAltaDirecta = pObjetos.DameAltaDirecta(pTipo);
                pTablaOrig = pObjetos.DameTabla(pTipo);
                pEntorno.Carga(pTipo);
                IObjeto obj = pObjetos[(Valor)pTipo];
                pSql = obj.SQL;
                // If the first flag is set, the collection is expandible regardless of the second
                // flag.
                if ((bool)obj[I18N.aou_atu.acj()])
                {
                    pExpandible = true;
                    return;
                }
                pExpandible = (bool)obj[I18N.aou_atu.pv()];
            }
        }

        /// <summary>
        /// Esta propiedad devuelve la tabla en la que se encuentra ese objeto, busca la tabla
        /// en el SQL del objeto
        /// </summary>
        public string Tabla
        {
            get
            {
                return CUtil.DameTabla(pObjetos[(Valor)pTipo].SQL);
            }
        }

        /// <summary>
        /// Coleccion de items
        /// </summary>
        public IVB6Collection<IItemColeccion> Coleccion
        {
            get
            {
                // Reading Coleccion loads only when SQL is set. With no SQL it can return null.
                if (pColeccion == null && pSql != null)
                {
                    Load(pSqlParams, null, pSql);
                }
                return pColeccion;
            }
        }

        /// <summary>
        /// Coleccion de items
        /// </summary>
        public IVB6Collection<IItemColeccion> Objetos
        {
            get
            {
                if (pColeccion == null)
                {
                    Load(pSqlParams, null, pSql);
                }
                return pColeccion;
            }
        }

        /// <summary>
        /// Indica si un objeto coleccion es el último nivel
        /// </summary>
        public bool UltimoNivel
        {
            get { return false; }
        }

        /// <summary>
        /// Clave única de la colección
        /// </summary>
        public string Clave
        {
            get { return pClave; }
        }

        /// <summary>
        /// Si es true, añadir no muestra formularios
        /// </summary>
        public bool AltaDirecta
        {
            get
            {
                return pObjetos.DameAltaDirecta(Tipo);
            }
        }

        /// <summary>
        /// Tabla original de la que parte
        /// </summary>
        public string TablaOrig
        {
            get { return pTablaOrig; }
        }

        private bool pDisponible;
        /// <summary>
        /// Marca que nos indica si estamos conectador con los datos de la BBDD o no
        /// </summary>
        public bool Disponible
        {
            get { return pDisponible; }
            set { pDisponible = value; }
        }

        private bool pFormularioAsociado;
        /// <summary>
        /// Indica si tiene asignado un formulario de ese tipo para su visualización
        /// </summary>
        public bool FormularioAsociado
        {
            get { return pFormularioAsociado; }
            set { pFormularioAsociado = value; }
        }

        /// <summary>
        /// Esta propiedad devuelve el objeto entorno de este objeto que controla toda la apariencia
        /// </summary>
        public IObEntorno Entorno
        {
            get { return pEntorno; }
        }

        /// <summary>
        /// Siempre devolverá True ya que es un objeto de tipo coleccion
        /// </summary>        
        public bool EsColeccion
        {
            get { return true; }
        }

        /// <summary>
        /// Sentencia SQL que se utilizará para cargar los datos en la propiedad coleccion
        /// </summary>
        /// <remarks>Inicializado con el valor del objeto en caso de no indicar nada.</remarks>
        public string SQL
        {
            get
            {
                string sql = SQLParametrizada;
                if (pSqlParams != null && pSqlParams.Length > 0)
                {
                    // Placeholders are replaced from the highest index down because the
                    // placeholder for index 1 is a prefix of the one for index 10. With 11
                    // parameters, replacing index 1 first would also rewrite the start of the
                    // index 10 placeholder and leave a stray "0" after the value.
                    for (int i = pSqlParams.Length - 1; i >= 0; i += -1)
                    {
                        sql = System.Text.RegularExpressions.Regex.Replace(sql, I18N.aou_atu.ll() + i, pSqlParams[i].ToSqlString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    }
                }

                return sql;
            }
            set
            {
                throw new InvalidOperationException(I18N.aou_atu.acK());
            }
        }

        /// <summary>
        /// Obtiene el SQL parametrizado
        /// </summary>
        public string SQLParametrizada
        {
            get
            {
                // This getter has side effects. The first time it is read with a parent, it folds
                // the parent's keys into pSql and fills pSqlParams through the out argument.
                // pClavesYaCargadas stops the filter from being appended a second time on later
                // reads.
                if (Padre !=null && !pClavesYaCargadas) 
                { 
                    // When the parent's configuration has additional SQL for this type, that SQL
                    // replaces the collection's own SELECT, and the additional WHERE mapping
                    // drives how the parent keys are matched. Otherwise the parent filter is
                    // appended to the existing pSql.
                    if (pObjetos.Objetos[Padre.Tipo].SQLAdicionales[Tipo] != null && pObjetos.Objetos[Padre.Tipo].SQLAdicionales[Tipo] != I18N.aou_atu.c())
                    {
                        pSql = CUtil.AñadeFiltro(pObjetos.Objetos[Padre.Tipo].SQLAdicionales[Tipo], pObjetos.MontaWhere(Padre.Claves, out pSqlParams, Tipo, null, pObjetos.Objetos[Padre.Tipo].WHEREAdicionales[Tipo]));
                    }
                    else if (Tipo.Equals(I18N.aou_atu.qA(), StringComparison.OrdinalIgnoreCase))
                    {
                        // For this one type, the WHERE is built against the parent's type. Every
                        // other type uses the parent's table.
                        this.CambiaSql(CUtil.AñadeWhere(pSql, pObjetos.MontaWhere(Padre.Claves, out pSqlParams, Tipo, Padre.Tipo)));
                    }
                    else
                    {
                        this.CambiaSql(CUtil.AñadeWhere(pSql, pObjetos.MontaWhere(Padre.Claves, out pSqlParams, Tipo, Padre.Tabla)));
                    }
                    pClavesYaCargadas = true;
                }
                return pSql;
            }
            set
            {
                throw new InvalidOperationException(I18N.aou_atu.acK());
            }
        }

        /// <summary>
        /// La propiedad claves devuelve la colección de claves para 
        /// cargar los objetos de tipo detalle (hijos).
        /// Típicamente será de longitud 0.
        /// </summary>
        public ICampoClaveCollection Claves
        {
            get
            {
                var objetoPadre = Padre;
                if (objetoPadre == null)
                {
                    return new CampoClaveCollection();
                }


                // If either the additional SQL or the additional WHERE is blank, the parent's own
                // key collection is returned as the same instance, not a copy.
                string SQLAdicionales = (pObjetos[objetoPadre.Tipo].SQLAdicionales[Tipo] ?? string.Empty).Trim();
                string WHEREAdicionales = (pObjetos[objetoPadre.Tipo].WHEREAdicionales[Tipo] ?? string.Empty).Trim();
                if (SQLAdicionales.Length == 0 || WHEREAdicionales.Length == 0)
                {
                    return objetoPadre.Claves;
                }

                // La colección resultado estará formada por las versiones del WhereAdicionales del padre
                CampoClaveCollection claves = new CampoClaveCollection();
                // The keys are copied with Where cleared so that the parent's collection is left
                // unmodified. Only the destinations named in the mapping are re-enabled below.
                foreach (ICampoClave clav in Padre.Claves)
                {
                    ICampoClave clave = clav.Duplica();
                    clave.Where = false;
                    claves.Add(clave, clav.Key);
                }

                // Primero se establecen los valores del WhereAdicionales
                if (WHEREAdicionales.Length > 0)
                {
                    // The list is read as source,destination pairs, and only the odd positions
                    // (the destinations) are used. For "a,b,c,d", keys b and d get Where set to
                    // true, provided they exist in the parent's keys.
                    string[] listWhereAdic = WHEREAdicionales.Split(',');
                    for (int i = 0; i < listWhereAdic.Length; i += 2)
                    {
                        string destino = listWhereAdic[i + 1];
                        if (claves.ContainsKey(destino))
                        {
                            claves[destino].Where = true;
                        }
                    }
                }

                return claves;
            }
        }

        private ICapturador pPadre;
        /// <summary>
        /// Indica si es expandible o no
        /// </summary>
        public bool Expandible
        {
            get { return pExpandible; }
        }


        /// <summary>
        /// Si tiene el valor cierto, cada vez que se acceda a la colección
        /// esta se volverá a cargar con la consulta actualizada de la base de datos
        /// </summary>
        public bool CargarFiltros
        {
            get { return pCargarFiltros; }
            set { pCargarFiltros = value; }
        }

        /// <summary>
        /// Si es true, al cargar la colección no se recargarán los filtros
        /// </summary>
        public bool SoyFiltro
        {
            get { return pSoyFiltro; }
            set { pSoyFiltro = value; }
        }


        /// <summary>
        /// Objeto Ahora Consulta que tiene este objeto y que hay que tener en cuenta a la hora de guardar o cargar 
        /// </summary>
        public IItem AhoraConsulta
        {
            get { return pAhoraConsulta; }
            set { pAhoraConsulta = value; }
        }

        /// <summary>
        /// Esta propiedad añade un SQL adicional para añadir al coleccionar 
        /// como por ejemplo FROM o WHERE.
        /// El mínimo posible es WHERE para que la sentencia tenga sintaxis correcta.
        /// </summary>
        public string SqlAdicional { get; set; }

        /// <summary>
        /// Obtiene la colección padre
        /// </summary>
        public IItemColeccion Padre
        {
            get
            {
                // Mantenemos el padre como un capturador, pero lo exponemos como colección
                if (pPadre == null)
                {
                    return null;
                }

                return (IItemColeccion)pPadre.GetContainer();
            }
            set
            {
                // Mantenemos el padre como un capturador, pero lo exponemos como colección
                pPadre = value;
                if (value != null)
                {
                    // Assigning a parent forces the SQL to be built at once, so the parent filter
                    // and its parameters are in place before any load or count.
                    DameSQL();
                }
            }
        }

        /// <summary>
        /// Define si es una colección normal o es un filtro de las colecciones guardadas
        /// </summary>
        public bool Invisible
        {
            get { return pInvisible; }

            set { pInvisible = value; }
        }

        private string pDescripcion;
        /// <summary>
        /// Descripción del objeto
        /// </summary>
        /// <returns>Descripción del objeto</returns>
        public string Descripcion
        {
            get
            {
                return pDescripcion;
            }
            set
            {
                pDescripcion = value;
            }
        }

        /// <summary>
        /// Parámetros adicionales de la sentencia SQL
        /// </summary>
        protected Valor[] pSqlParams;
        /// <summary>
        /// Parámetros adicionales de la sentencia SQL
        /// </summary>
        /// <returns>Parámetros adicionales</returns>	
        public Valor[] SqlParams
        {
            get { return (Valor[])pSqlParams; }
            set { pSqlParams = (Valor[])value; }
        }

        /// <summary>
        /// Este propiedad devuelve un campo del Objetos del que se trata, en este caso Datos
        /// </summary>
        public Valor this[string Cual]
        {
            get
            {
                if (Cual.Equals(I18N.aou_atu.b(), StringComparison.OrdinalIgnoreCase))
                {
                    return (Valor)Count(true);
                }
                else if (Cual.Equals(I18N.aou_atu.ack(), StringComparison.OrdinalIgnoreCase))
                {
                    return (Valor)pDescripcion;  // Descripcion
                }
                else if (Cual.Equals(I18N.aou_atu.QH(), StringComparison.OrdinalIgnoreCase))
                {
                    return (Valor)AltaDirecta;  // AltaDirecta
                }
                else if (Cual.Equals(I18N.aou_atu.acL(), StringComparison.OrdinalIgnoreCase))
                {
                    return (Valor)TablaOrig;  // TablaOrig
                }
                else if (Cual.Equals(I18N.aou_atu.pU(), StringComparison.OrdinalIgnoreCase))
                {
                    return (Valor)Tabla;
                }
                else if (Cual.Equals(I18N.aou_atu.Qd(), StringComparison.OrdinalIgnoreCase))
                {
                    return pObjetos[Tipo][I18N.aou_atu.Qd()];  // Clase
                }
                else if (Cual.Equals(I18N.aou_atu.EY(), StringComparison.OrdinalIgnoreCase))
                {
                    return pObjetos[Tipo][I18N.aou_atu.EY()];  // Icono2
                }

                return null;
            }

            set
            {
                pTracer.Trace(TracerOrigen.TError, I18N.aou_atu.acJ(), I18N.aou_atu.pw(), 0, I18N.aou_atu.acl());
            }
        }
        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Como su propio nombre indica devuelve un nuevo registro en blanco
        /// permitiendo añadirlos a la colección que estamos manipulando  
        /// En caso de introducir el objeto devuelve el objeto.
        /// </summary>
        /// <param name="objeto">Objeto de tipo IItem</param>
        /// <returns>Devuelve un nuevo objeto en caso que no se introduzca nada.</returns>
        public IItem Add(IItem objeto = null)
        {
            IItem miCol;
            try
            {
                miCol = objeto;
                if (miCol == null)
                {
                    // No utilizamos la Permiso porque no tenemos generado la descripción de los campos que puede cambiar el permiso
                    if (pEntorno.Permiso(this, EPerms.ePerm_Add, false) == false)
                    {
                        throw new Exception(pConexion.Traducir(18959, I18N.aou_atu.acM()) + pDescripcion + I18N.aou_atu.O());
                    }
                    miCol = (IItem)pObjetos.DameObjStr((string)pObjetos[pTipo][I18N.aou_atu.Qd()], true);
                    Valor valVar = pObjetos[pTipo][I18N.aou_atu.acm()];
                    if (!String.IsNullOrEmpty((string)valVar))
                    {
                        if (miCol.Campos(I18N.aou_atu.acm()) != null)
                            ((IItemColeccion)miCol)[I18N.aou_atu.acm()] = valVar;
                        if (miCol.GetType().Name.ToLower().Equals(I18N.aou_atu.acN()))
                        {
                            ((IItemColeccion)miCol)[I18N.aou_atu.acn()] = pConexion.DameValorCampo(I18N.aou_atu.acO(), valVar);
                        }
                    }
                    miCol.Padre = this;
                    // estas propiedades son para que al guardar en la BBDD funcione bien
                    IItem objPadre = (IItem)Padre;
                    if (objPadre != null)
                    {
                        if (objPadre.Tipo == miCol.Tipo)
                        {
                            var colWhereAdic = pObjetos[objPadre.Tipo].WHEREAdicionales;
                            string whereAdic = null;
                            if (colWhereAdic.ContainsKey(Tipo))
                                whereAdic = colWhereAdic[Tipo];
                            if (!string.IsNullOrEmpty(whereAdic))
                            {
                                // Here the pairs are read the other way round. The field at the
                                // even position on the new object is set from the field at the
                                // next position on the parent. This only happens when the parent
                                // has the same type as the new object; otherwise the keys from
                                // Claves are assigned.
                                string[] listWhereAdic = whereAdic.Split(new[] { I18N.aou_atu.ad() }, StringSplitOptions.None);
                                for (int i = listWhereAdic.GetLowerBound(0); i < listWhereAdic.GetUpperBound(0); i += 2)
                                {
                                    ((IItemColeccion)miCol)[listWhereAdic[i]] = objPadre[listWhereAdic[i + 1]];
                                }
                            }
                        }
                        else
                        {
                            miCol.AsignaClaves(Claves);
                        }
                    }
                }
                // The configured duplicate-field defaults are applied to every object added,
                // including one the caller passes in. They are loaded lazily the first time any
                // object of this type is added.
                Objeto objetoDuplicado = (Objeto)pObjetos[pTipo];
                if (objetoDuplicado.CamposDuplicados == null)
                {
                    objetoDuplicado.CargaCamposDuplicados();
                }
                if (objetoDuplicado.CamposDuplicados.Count > 0)
                {
                    foreach (KeyValuePair<string, string> campo in objetoDuplicado.CamposDuplicados)
                    {
                        ((IItemColeccion)miCol)[campo.Key] = new Valor(campo.Value);
                    }
                }
                if (pColeccion == null)
                {
                    pColeccion = new VB6Collection<IItemColeccion>();
                }
                // An object whose key is already present is not added again, but it is still
                // returned and Disponible is still set.
                if (!pColeccion.ContainsKey(miCol.Clave))
                {
                    pColeccion.Add((IItemColeccion)miCol, miCol.Clave);
                }
                Disponible = true;
            }
            catch (Exception ex)
            {
                // Any failure is traced and reported as a null return, not thrown to the caller.
                pTracer.Trace(TracerOrigen.TError, NombreClase, I18N.aou_atu.Iv(), 0, ex.Message);
                return null;
            }
            return miCol;
        }

        /// <summary>
        /// Busca un objeto en la colección cuyo campo coincida
        /// con el valor indicado.
        /// </summary>
        /// <param name="propiedad">Campo a buscar</param>
        /// <param name="valor">Valor</param>
        /// <returns>El objeto que cumple </returns>
        public IItem BuscarObjeto(string propiedad, Valor valor)
        {
            foreach (IItemColeccion obj in pColeccion)
            {
                if (obj[propiedad] == valor)
                {
                    return (IItem)obj;
                }
            }

            return null;
        }

        /// <summary>
        /// Devuelve un string de los campos con la descripción de un objeto.
        /// </summary>
        /// <returns>Un string de los campos con la descripción de un objeto.</returns>
        public string CadenaDescripcion()
        {
            return (string)pObjetos[pObjetos[pTipo][I18N.aou_atu.aco()]][I18N.aou_atu.Qu()];
        }

        /// <summary>
        /// La propiedad CambiaSql permite cambiar el SQL original
        /// </summary>
        /// <param name="sql">Sentencia SQL  con la que se alimentará la colección.</param>
        /// <param name="parametros">No se utiliza.</param>
        public void CambiaSql(string sql, IVB6Collection<IDataParameter> parametros = null)
        {
            try
            {
                pSql = sql;
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, NombreClase, I18N.aou_atu.acP(), 0, ex.Message);
            }
        }

        /// <summary>
        /// Cambia la clausula where del sql de la colección.
        /// </summary>
        /// <param name="where">Clausula where</param>
        public void CambiaWhere(string where)
        {
            try
            {
                pSql = CUtil.AñadeWhere(pObjetos[pTipo].SQL, where);
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, NombreClase, I18N.aou_atu.acp(), 0, ex.Message);
            }
        }

        /// <summary>
        /// Configura las descripciones de una colección
        /// </summary>
        /// <param name="propietario">Formulario que llama a la función</param>
        public bool ConfiguraDescripciones(IForm propietario)
        {
            AhoraObjLinks.IfrmConfigDesCol frmConfig = (AhoraObjLinks.IfrmConfigDesCol)pConexion.AhoraProceso(I18N.aou_atu.acQ(), out bool bNuevo);
            frmConfig.Carga(this, propietario);
            return frmConfig.OK;
        }

        /// <summary>
        /// obtiene el número de objetos que tiene la colección.
        /// Lor rocesos es bajo pero la información puede que no esté al día.
        /// </summary>
        /// <param name="cuentaSql">Si es cierto cuenta los objetos según el SQL original y no los objetos leidos de la colección actual</param>
        ///<remarks>Si la implementación es caché previa la información puede que no sea suficientemente actual.</remarks>
        public int Count(bool cuentaSql = true)
        {
            // By default the count runs a COUNT query against the database even when items are
            // already loaded. Only Count(false) with a loaded collection uses the in-memory
            // number.
            if (cuentaSql || pColeccion == null)
            {
                if (pSqlParams != null && pSqlParams.Length > 0)
                {
                    // With parameters, the parameterised SQL is counted so the placeholders line
                    // up with pSqlParams. Without parameters, the SQL with values already
                    // substituted is used.
                    return pConexion.CuentaRegistros(DameSQL(false, true), pSqlParams, true);
                }
                else
                {
                    return pConexion.CuentaRegistros(DameSQL(false), null, true);
                }
            }
            else
            {
                return pColeccion.Count;
            }
        }

        /// <summary>
        /// Este método carga las descrpciones personalizadas
        /// </summary>
        /// <returns>La coleccion con las descripciones cambiadas y filtradas por todo o por usuario</returns>
        public IColecciones DameDescripciones()
        {
            try
            {
                DataView desc = new DataView(pConexion.CacheAplicacion(I18N.aou_atu.RB()), I18N.aou_atu.Rb() + pTipo + I18N.aou_atu.O(), I18N.aou_atu.fy(), DataViewRowState.CurrentRows);
                IColecciones colDescripcion = pConexion.Obj.DameColNothing(I18N.aou_atu.acq());
                colDescripcion.LoadFromDataTable(desc.ToTable());
                return colDescripcion;
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, NombreClase, I18N.aou_atu.acR(), 0, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Este método carga las descrpciones personalizadas por empleado.
        /// </summary>
        /// <returns>La coleccion con las descripciones cambiadas y filtradas por todo o por usuario</returns>
        public IColecciones DameDescripciones_Empleado()
        {
            try
            {
                DataView desc = new DataView(pConexion.CacheSesion(I18N.aou_atu.aAu()), I18N.aou_atu.Rb() + pTipo + I18N.aou_atu.O(), I18N.aou_atu.fy(), DataViewRowState.CurrentRows);
                // Per-employee settings from the session cache take precedence. The application
                // cache is used only when the employee has none for this type.
                if (desc.Count == 0)
                {
                    desc = new DataView(pConexion.CacheAplicacion(I18N.aou_atu.acr()), I18N.aou_atu.Rb() + pTipo + I18N.aou_atu.O(), I18N.aou_atu.fy(), DataViewRowState.CurrentRows);
                }

                IColecciones colDescripcion = pConexion.Obj.DameColNothing(I18N.aou_atu.acq());
                colDescripcion.LoadFromDataTable(desc.ToTable());
                return colDescripcion;
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, NombreClase, I18N.aou_atu.acS(), 0, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Devuelve el icono del hijo indicado por parámetro
        /// </summary>
        /// <param name="numero">En principio este parámetro es inutil</param>
        /// <returns>Devuelve el icono del hijo indicado por parámetro</returns>
        public IBelbeRia DameIconoHijo(int numero = 1)
        {
            return pConexion.DameIcono((int)pObjetos[pObjetos[pTipo][I18N.aou_atu.aco()]][I18N.aou_atu.EY()], EIcoSize.eIcoSize_32);
        }

        /// <summary>
        /// Obtiene la ordenación de la colección desde su objeto envase AhoraConsulta
        /// </summary>
        /// <returns>La ordenación en formato SQL</returns>
        public string DameOrden()
        {
            try
            {
                // An attached query object overrides the type's configured order.
                if (pAhoraConsulta != null)
                    return (string)pAhoraConsulta[I18N.aou_atu.fy()];
                else
                    return pObjetos[(Valor)Tipo].Orden;
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, NombreClase, I18N.aou_atu.acs(), 0, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Stores the order DameOrden gives back: in the attached query object when there is one,
        /// otherwise as the user's order of the type.
        /// </summary>
        public void GuardaOrden(string orden)
        {
            if (pAhoraConsulta != null)
                pAhoraConsulta[I18N.aou_atu.fy()] = orden;
            else
                pObjetos[(Valor)Tipo][AppNames.OrdenUsuario] = orden;
        }

        /// <summary>
        /// Exports through the grid of the collection's maintenance screen: 0 to a spreadsheet, 1 to a
        /// spreadsheet in bulk, 2 to an OpenOffice Calc sheet. Without that screen nothing is exported.
        /// </summary>
        public bool Exportar(int tipoExportacion)
        {
            if (!(pPantalla is IMantenimiento mantenimiento) || !(mantenimiento[pDescripcion] is ICntGridUsuario grid))
                return false;
            switch (tipoExportacion)
            {
                case 0: return grid.PasoExcel();
                case 1: return grid.PasoExcelMasivo();
                case 2: return grid.PasoAOpenOfficeCalc();
            }
            return false;
        }

        /// <summary>
        /// Añade a la sentencia SQL la ordenación indicada.
        /// En caso de no indicar ninguna conserva la ordenación original.
        /// </summary>
        /// <param name="sql">Sentencia SQL</param>
        /// <param name="orden">Ordenación a añadir</param>
        /// <returns>La sentencia SQL con la ordenación añadida</returns>
        private string AñadeOrden(string sql, string orden)
        {
            try
            {
                // An empty or null order leaves the SQL unchanged, as does an ORDER BY the parser
                // refuses to add. A parse failure is traced and returns null.
                if (orden != null && orden.Length > 0)
                {
                    CadenaSqlSelect cadObj = CadenaSqlSelect.ParseSql(sql);
                    if (cadObj.AñadeOrderBy(orden, out var _))
                    {
                        return cadObj.ToString();
                    }
                }

                return sql;
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, NombreClase, I18N.aou_atu.acT(), 0, ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Obtiene el SQL de la colección, parametrizada por defecto.
        /// </summary>
        /// <param name="conOrdenBy">Se podrá elegir la inclusión o no de la cláusula <b>OrderBy</b> del <b>SQL</b>, por defecto siempre se incluye.</param>
        /// <param name="parametrizada">Para definir si queremos la sentencia SQL parametrizada o con valores</param>
        /// <returns>El <b>SQL</b> de la colección</returns>
        public string DameSQL(bool conOrdenBy = true, bool parametrizada = false)
        {
            // SQL starting with this keyword is returned unchanged and is not parsed, so the ORDER
            // BY and parameter options are ignored for it.
            if (SQL.Trim().ToUpper().StartsWith(I18N.aou_atu.BB()))
            {
                return SQL;
            }
            CadenaSqlSelect cadObj = CadenaSqlSelect.ParseSql(parametrizada ? SQLParametrizada : SQL);
            if (!conOrdenBy)
            {
                // Clearing ORDER BY keeps row counts from carrying an ordering clause.
                cadObj.OrderBy = I18N.aou_atu.c();
            }
            return cadObj.ToString();
        }

        /// <summary>
        /// Elimina el objeto de la colección
        /// de forma temporal para reincluirlo otra vez el método Update
        /// o Refresh.
        /// </summary>
        /// <param name="objeto">Objeto a eliminar</param>
        /// <returns>Cierto si se ha eliminado con éxito.</returns>
        public bool Delete(IItem objeto = null)
        {
            try
            {
                if (pColeccion != null && objeto != null)
                {
                    pColeccion.Remove(objeto.Clave);
                }

                return true;
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, NombreClase, "Delete", 0, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Establece el Formulario que por defecto mostrará el objeto.
        /// </summary>
        /// <param name="propietario">Formulario propietario o que utilizará el objeto</param>
        public void EstablecePantalla(IForm propietario)
        {
            if (propietario != null)
            {
                // Returning early when the same form is set again keeps the closed handler from
                // being attached twice.
                if (pPantalla == propietario)
                {
                    return;
                }

                pPantalla = propietario;

                ((System.Windows.Forms.Form)pPantalla).FormClosed += new FormClosedEventHandler(ListaColeccion_Form_Closed);
            }
        }

        /// <summary>
        /// Cuando se cierra la pantalla se pone a NOTHING la variable que la contiene
        /// para liberar memoria
        /// </summary>
        /// <param name="sender">Objeto que lo llama</param>
        /// <param name="e">Evento lanzado</param>
        private void ListaColeccion_Form_Closed(object sender, FormClosedEventArgs e)
        {
            if (pPantalla != null)
            {
                ((System.Windows.Forms.Form)pPantalla).FormClosed -= ListaColeccion_Form_Closed;
                pPantalla = null;
            }
        }

        /// <summary>
        /// Estado de la entidad
        /// </summary>
        public int Estado()
        {
            // El método se mantiene por compatibilidad, pero estamos obviando el estado porque el 90% de las colecciones, no tenían sentido estatus
            return 1;
        }

        /// <inheritdoc/>
        public void Imprimir()
        {
            Imprimir(I18N.aou_atu.c(), true);
        }

        /// <summary>
        /// Imprime la colección con el listado indicado.
        /// </summary>
        /// <param name="listado">Listado a imprimir.</param>
        /// <param name="ver">Para mostrar directamente el listado.</param>
        public void Imprimir(string listado = null, bool ver = true)
        {
            pEntorno.Imprimir(this, listado, ver);
        }

        /// <summary>
        /// Carga la colección a partir de un table
        /// </summary>
        /// <param name="table">Tabla que contiene todos los datos</param>
        public void LoadFromDataTable(DataTable table)
        {
            IRecordSet iterator = GalmeTix.Current.GetScopedService<IRecordSet>();
            iterator.Inicializa(table, null, null);
            if (CargaRecordSet(iterator))
            {
                Disponible = true;
            }
        }

        /// <summary>
        /// Devuelve los listados disponibles para un objeto.
        /// </summary>
        /// <returns>Un dataView con los listados disponibles.</returns>
        public DataView Listados()
        {
            DataTable dtCached = pConexion.CacheSesion(I18N.aou_atu.act());
            if (dtCached != null)
            {
                // Rows removed here are taken out of the cached session table itself, not just the
                // view. A row is kept only when the second lookup exists and finds no match for
                // the current user.
                DataView dvDataView = new DataView(dtCached, string.Format(I18N.aou_atu.acU(), pTipo, Estado()), I18N.aou_atu.acu(), DataViewRowState.CurrentRows);
                foreach (DataRowView elemento in dvDataView)
                {
                    bool borramos = true;
                    DataTable dtListados = pConexion.CacheAplicacion(I18N.aou_atu.acV());
                    if (dtListados != null)
                    {
                        if (new DataView(dtListados, string.Format(I18N.aou_atu.acv(), pTipo, elemento[I18N.aou_atu.pz()].ToString(), pConexion.UsuarioActual), I18N.aou_atu.c(), DataViewRowState.CurrentRows).Count == 0)
                        {
                            borramos = false;
                        }
                    }

                    if (borramos == true)
                    {
                        dvDataView.Table.Rows.Remove(elemento.Row);
                    }
                }

                return dvDataView;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Carga la colección en memoria.
        /// </summary>
        /// <param name="whereSql">Condición where sobre la que filtrar, en sintaxis SQL.</param>
        /// <param name="selectSql">Sentencia SQL completa para consultar la colección.</param>
        /// <param name="obsoleto">No se utiliza.</param>
        /// <param name="omiteFiltros">Si es cierto, no gestiona filtros.</param>
        /// <param name="nousar">No se utiliza, se mantiene por compatibilidad.</param>
        /// <param name="sinOrden">Si es cierto, no respeta el order by por defecto.</param>
        public void Load(string whereSql = null, string selectSql = null, bool obsoleto = false, bool omiteFiltros = false, bool nousar = false, bool sinOrden = false)
        {
            Load(pSqlParams, whereSql, selectSql, omiteFiltros, sinOrden);
        }

        /// <summary>
        /// Carga la colección en memoria con parámetros.
        /// </summary>
        /// <param name="whereSql">Condición where sobre la que filtrar, en sintaxis SQL.</param>
        /// <param name="selectSql">Sentencia SQL completa para consultar la colección.</param>
        /// <param name="omiteFiltros">Si es cierto, no gestiona filtros.</param>
        /// <param name="sinOrden">Si es cierto, no respeta el order by por defecto.</param>
        public void Load(Valor[] sqlParams, string whereSql = null, string selectSql = null, bool omiteFiltros = false, bool sinOrden = false)
        {
            string sqlFinal;
            try
            {
                sqlFinal = selectSql;
                if (sqlFinal == null)
                {
                    sqlFinal = pSql ?? pObjetos[pTipo].SQL; 
                }
                
                if (whereSql != null)
                {
                    sqlFinal = CUtil.AñadeFiltro(sqlFinal, whereSql);
                }

                // The filtered SQL is stored before ORDER BY is added, so the ordering is never
                // kept in pSql. Each call with whereSql adds its filter on top of the stored pSql,
                // so filters from successive calls accumulate.
                pSql = sqlFinal;
                pSqlParams = sqlParams;
                if (!sinOrden)
                {
                    sqlFinal = AñadeOrden(sqlFinal, DameOrden());
                }

                // When CargarFiltros is set, no records are read. The collection is filled with
                // one sub-collection per saved filter instead, and only when the type has filters
                // and this instance is not itself a filter. Otherwise the existing collection is
                // left as it was.
                if (pCargarFiltros)
                {
                    if (TieneFiltros() && !SoyFiltro && !omiteFiltros)
                    {
                        CargaColeccionFiltros();
                        
                    }

                }
                else
                {
                    IRecordSet iterator = pConexion.OpenResultSet(sqlFinal, SqlParams);
                    // A null result set leaves the previous collection and Disponible unchanged.
                    if (iterator == null)
                    {
                        return;
                    }

                    if (CargaRecordSet(iterator))
                    {
                        Disponible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, NombreClase, I18N.aou_atu.acW(), 0, ex.Message);
            }
        }

        /// <summary>
        /// Este método añade los datos del parámetro rs a la colección
        /// </summary>
        /// <param name="rs">Iterador de datos</param>
        private bool CargaRecordSet(IRecordSet rs)
        {
            try
            {
                // Each load replaces the whole collection, so items from a previous load are
                // dropped rather than merged.
                pColeccion = new VB6Collection<IItemColeccion>();
                var claseObj = (string)pObjetos[pTipo][I18N.aou_atu.Qd()];
                // cada vez que se cargan objetos, se crea un scope nuevo para tener acceso a
                // nuevos objetos de tipo CampoClave porque se añaden a la pObjeto
                using (IServiceScope scope = GalmeTix.Current.CreateScope())
                {
                    while (!rs.EOF)
                    {
                        CampoClaveCollection claves = new CampoClaveCollection();
                        // añadimos los campos a la clave
                        foreach (IRecordSetCampo campo in rs.Campos)
                        {
                            var clave = scope.ServiceProvider.GetService<ICampoClave>();
                            clave.Key = campo.Name;
                            // Database nulls are stored as the empty Valor, so items never see
                            // DBNull in their key values.
                            clave.Values = campo.Value.Equals((Valor)DBNull.Value) ? (Valor)ValorEmpty.Value : campo.Value;
                            claves.Add(clave, clave.Key);
                        }

                        // This check sits inside the row loop, so an empty result set loads as an
                        // empty collection and succeeds even when no class is configured.
                        if (String.IsNullOrEmpty(claseObj))
                        {
                            throw new Exception(CUtil.Sprintf(I18N.aou_atu.acw(), (Valor)pTipo));
                        }

                        IItem item = (IItem)pObjetos.DameObjStr(claseObj, false);
                        if (item == null)
                        {
                            throw new Exception(CUtil.Sprintf(I18N.aou_atu.acX(), (Valor)claseObj));
                        }

                        item.Data(this, claves, false);
                        pColeccion.Add((IItemColeccion)item, item.Clave);
                        rs.MoveNext();
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, NombreClase, I18N.aou_atu.acx(), 0, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Muestra el menú de la colección.
        /// </summary>
        public void Menu()
        {
            pEntorno.VerMenu(this, I18N.aou_atu.tm(), pEntorno.EstadoMenu, true, EMenu.eMenuNinguno, null);
        }

        public int QuickCount(bool consultaSql = true)
        {
            return Count(consultaSql);
        }

        /// <summary>
        /// Actualiza los datos de la colección.
        /// </summary>
        public virtual void Refresh()
        {
            Refresh(false, true);
        }

        /// <summary>
        /// Actualiza los datos de la colección.
        /// </summary>
        public void Refresh(bool expandir = true, bool refreshForms = true)
        {
            try
            {
                // The collection is emptied before reloading. If Load fails, it stays empty rather
                // than keeping the old items.
                if (pColeccion != null)
                    pColeccion.Clear();
                Load();
                // Open forms are refreshed after the reload even when the load itself was traced
                // as failed.
                if (refreshForms)
                    pObjetos.RefreshForms(this, null, null);
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, NombreClase, I18N.aou_atu.JD(), 0, ex.Message);
            }
        }

        /// <summary>
        /// Elimina el objeto indicado del parámetro
        /// </summary>
        /// <param name="objeto">Objeto a eliminar.</param>
        public void Remove(IItem objeto = null)
        {
            pColeccion.Remove(objeto.Clave);
        }

        /// <summary>
        /// Este método muestra una ventana para visualizar la lista de registros de la colección.
        /// Si sólo hubiera un registro mostraría la pantalla de mantenimiento y si no hubiera ninguno 
        /// mostraría la pantalla modo añadir.
        /// Además selecciona un registro según el evento, por defecto, siempre será el primero de la lista.
        /// </summary>
        /// <param name="propietario">Este parámetro indica qué formulario es el propietario disponible de esta ventana, si no es indica, es nothing, y en este caso
        /// la ventana de lista, esta cargada en memoria es independiente</param>
        /// <param name="ventanaNueva">Si se indica cierto, indica que la ventana de visualización 
        /// cargada en memoria se vuelve a recargar de nuevo antes de mostrarse, borrando los datos anteriores.</param>
        /// <returns>El objeto IItem seleccionado en la lista</returns>
        public IItem Seleccionar(IForm propietario = null, bool ventanaNueva = false)
        {
            if (pPantalla == null)
            {
                EstablecePantalla(pObjetos.PantallaObjeto(this, ventanaNueva, true));
            }

            if (pPantalla == null)
            {
                return null;
            }

            if (pPantalla is AhoraObjLinks.IfrmListaColeccion)
            {
                return (IItem)((AhoraObjLinks.IfrmListaColeccion)pPantalla).Seleccionar(this, null);
            }

            return null;
        }

        /// <summary>
        /// Este método permite seleccionar una entidad de la colección para poder elegirla como campo tipo link.
        /// </summary>
        /// <param name="propietario">El formulario que llama a este método</param>
        /// <param name="orderBy">Orden de presentación</param>
        /// <param name="width">Anchura del formulario</param>
        /// <returns>El objeto IITem seleccionado</returns>
        public IItem SeleccionarConFrmMant(IForm propietario=null, string orderBy = "", int width = 800)
		{
            IItem objeto = null;
            string[] ArrayOrderBY = new string[0];
            string Campo = I18N.aou_atu.c();
            int O = 0;
            int pos = 0;
            string Wher = I18N.aou_atu.c();
            IMantenimiento frmManEnt = null;
            int IDretorno = 0;
            IColecciones colEmpFormatoNombre = null;
            string cFiltro = I18N.aou_atu.c();
            string FromOrSQL = I18N.aou_atu.c();
            string colFormat = I18N.aou_atu.c();
            try 
			{
				objeto = null;
				// Widths above 2000 fall back to the default of 800.
				if (width > 2000)
				{
					width = 800;
				}
				frmManEnt = (IMantenimiento)pConexion.AhoraProceso(I18N.aou_atu.qJ(), out bool bNuevo, pConexion);
				frmManEnt.Form.NombreForm = I18N.aou_atu.acY() + pTipo;
				frmManEnt.Form.NombreForm = pTipo;
				
				frmManEnt[pDescripcion].Enabled = true;
				frmManEnt[pDescripcion].EditarPorObjeto = false;
				frmManEnt[pDescripcion].CargaObjetos = false;
				frmManEnt[pDescripcion].Agregar = false;
				frmManEnt[pDescripcion].Editar = false;
				frmManEnt[pDescripcion].Eliminar = false;
                frmManEnt[pDescripcion].MenuColeccion = pTipo;
                // Asignamos los campos con los que se formateará el nombre completo del empleado, según Preferencias del usuario
                // (Nombre y, potencialmente Email y Apellidos)				
                colEmpFormatoNombre = DameDescripciones_Empleado();
				// Columns come from the per-employee description settings when there are any.
				// Otherwise a single description column is used. In both cases the grid is bound
				// to this collection and its rows are read-only.
				if ((colEmpFormatoNombre.Objetos.Count > 0))
				{
					frmManEnt[pDescripcion].Coleccion = this;
					foreach (IItem EmpFormatoNombre in colEmpFormatoNombre.Objetos)
					{
                        // The field type from the database picks the display format. A null or
                        // unrecognised type leaves the column unformatted.
                        var campoAlineacion = (string)pConexion.DameValorCampo(I18N.aou_atu.acy(), new Valor[] { Tabla, EmpFormatoNombre[I18N.aou_atu.fW()] });
                        if(campoAlineacion != null)
                        {
                            if(campoAlineacion.Equals(I18N.aou_atu.uc(), StringComparison.OrdinalIgnoreCase))
                            {
                                colFormat = Constantes.cFmt_Num2;
                            }
                            else if(campoAlineacion.Equals(I18N.aou_atu.uE(), StringComparison.OrdinalIgnoreCase))
                            {
                                colFormat = Constantes.cFmt_Num0;
                            }
                            else if(campoAlineacion.Equals(I18N.aou_atu.acZ(), StringComparison.OrdinalIgnoreCase) || campoAlineacion.Equals(I18N.aou_atu.uD(), StringComparison.OrdinalIgnoreCase))
                            {
                                colFormat = Constantes.cFmt_Date;
                            }
                            else
                            {
                                colFormat = I18N.aou_atu.c();
                            }
                        }
                        else
                        {
                            colFormat = I18N.aou_atu.c();
                        }
                        // ## todos los campos que se muestran son no editables
                        frmManEnt[pDescripcion].AgregaColumna((string)EmpFormatoNombre[I18N.aou_atu.fW()], (int)EmpFormatoNombre[I18N.aou_atu.aAz()], (string)EmpFormatoNombre[I18N.aou_atu.cc()], true, I18N.aou_atu.c(), false, colFormat, false, I18N.aou_atu.c(), false, null, false, null, null);
						frmManEnt[pDescripcion].Campo((string)EmpFormatoNombre[I18N.aou_atu.fW()]).AutoSearch = true;
						
                    } //EmpFormatoNombre
                }
				else
				{
					frmManEnt[pDescripcion].Coleccion = this;
					// # Asigno el campo descripción de la tabla	
					cFiltro = pConexion.Traducir(734, I18N.aou_atu.dx());
					frmManEnt[pDescripcion].AgregaDescripcionObjeto(I18N.aou_atu.ack(), 170, cFiltro);
					frmManEnt[pDescripcion].Campo(I18N.aou_atu.ack()).AutoSearch = true;
				}
				// añadimos el campo Id si no estuviera ya como descripción
				frmManEnt[pDescripcion].AgregaColumna(I18N.aou_atu.acz(), 0, I18N.aou_atu.c(), true, I18N.aou_atu.c(), false, Constantes.cFmt_Num0, false, I18N.aou_atu.c(), false, null, false, null, null);

                FromOrSQL = SQL;
                // InStr is 1-based and returns 0 when the token is missing. From then starts four
                // characters past the match, or at the fourth character of the whole SQL when
                // there is no match.
                frmManEnt[pDescripcion].From = Strings.Mid(FromOrSQL, Strings.InStr(1, FromOrSQL, I18N.aou_atu.aDA(), VbCompareMethod.vbTextCompare) + 4, -1);
                // When the FROM text contains this token, it is wrapped and given a fixed alias so
                // the grid can treat it as a single source.
                if (Conversion.CBool((Valor)Strings.InStr(1, frmManEnt[pDescripcion].From, I18N.aou_atu.h(), VbCompareMethod.vbTextCompare)))
                {
                    frmManEnt[pDescripcion].From = I18N.aou_atu.aDa() + frmManEnt[pDescripcion].From + I18N.aou_atu.aDB();
                    frmManEnt[pDescripcion].Alias = I18N.aou_atu.aDb();
                    frmManEnt[pDescripcion].Where = I18N.aou_atu.D();
                }
                else
                {
                    frmManEnt[pDescripcion].Alias = I18N.aou_atu.c();
                }


                if (CUtil.IsBlank(orderBy))
				{
					// With no order given, the ORDER BY of the full SQL is used, starting after
					// the matched token.
					FromOrSQL = DameSQL();
					pos = Strings.InStr(1, FromOrSQL, I18N.aou_atu.k(), VbCompareMethod.vbTextCompare);
					if (pos > 0)
					{
						orderBy = Strings.Mid(FromOrSQL, pos + Strings.Len(I18N.aou_atu.k()), -1);
						Wher = orderBy;
						pos = Strings.InStr(Wher, I18N.aou_atu.M(), VbCompareMethod.vbTextCompare);
						// For each marker found, the text between the previous separator and the
						// marker is removed together with the marker. This turns prefixed order
						// terms into bare field names that can be compared with the grid columns.
						while (pos > 0)
						{
							O = Strings.InStrRev(Wher, I18N.aou_atu.D(), pos, VbCompareMethod.vbBinaryCompare);
							Campo = Strings.Mid(Wher, O + 1, pos - O - 1);
							orderBy = Strings.Replace(orderBy, Campo + I18N.aou_atu.M(), I18N.aou_atu.c(), 1, -1, VbCompareMethod.vbTextCompare);
							Wher = Strings.Mid(Wher, pos + 1, -1);
							pos = Strings.InStr(Wher, I18N.aou_atu.M(), VbCompareMethod.vbTextCompare);
						}
					}
				}
				
				if (!CUtil.IsBlank(orderBy))
				{
					ArrayOrderBY = Strings.Split(orderBy, I18N.aou_atu.ad(), -1, VbCompareMethod.vbBinaryCompare);
					for (int indice = Information.LBound(ArrayOrderBY, 1); indice <= Information.UBound(ArrayOrderBY, 1); indice++)
					{
						if(!CUtil.IsBlank(ArrayOrderBY[indice]))
						{
							// Only the first word of each order term, the field without any
							// direction, is compared with the grid's DataField names, ignoring
							// case.
							for (int L = 0; L <= (int)(frmManEnt[pDescripcion].Columns.Count - 1); L++)
							{
								if(string.Equals( Strings.UCase(frmManEnt[pDescripcion].Columns[(Valor)L].DataField),Strings.UCase(Strings.Split(ArrayOrderBY[indice],I18N.aou_atu.D(), -1, VbCompareMethod.vbBinaryCompare)[0]), StringComparison.OrdinalIgnoreCase))
								{
									pos = indice;
									O = L;
									break;
								}
								pos = indice;
								O = L;
								// When the last column is checked without a match, O is pushed
								// past the end so the term is blanked below.
								if (O == frmManEnt[pDescripcion].Columns.Count - 1)
								{
									O++;
								}
							} //L
							if ((O > (int)(frmManEnt[pDescripcion].Columns.Count - 1)))
							{
								ArrayOrderBY[indice] = I18N.aou_atu.c();
							}
						}
						pos = indice;
					} //indice
					// After dropping terms that do not match a column, doubled separators are
					// collapsed, and one leading or trailing separator is trimmed.
					orderBy = Strings.Trim(Strings.Replace(Strings.Join(ArrayOrderBY, I18N.aou_atu.ad()), I18N.aou_atu.aDC(), I18N.aou_atu.ad(), 1, -1, VbCompareMethod.vbBinaryCompare));
					if (string.Equals( Strings.Left(orderBy, 1), I18N.aou_atu.ad(), StringComparison.OrdinalIgnoreCase))
					{
						orderBy = Strings.Mid(orderBy, 2, -1);
					}
					if (string.Equals( Strings.Right(orderBy, 1), I18N.aou_atu.ad(), StringComparison.OrdinalIgnoreCase))
					{
						orderBy = Strings.Left(orderBy, Strings.Len(orderBy) - 1);
					}
					frmManEnt[pDescripcion].OrdenMultiple = orderBy;
				}
				frmManEnt[pDescripcion].Refresca = true;
				frmManEnt.Form.Text = CUtil.Sprintf(pConexion.Traducir(27354,I18N.aou_atu.aDc()), (Valor)pDescripcion);
				frmManEnt.Form.Width = width;
                frmManEnt.Form.Height = CUtil.GetScaledHeight((RalvoVex.Form)frmManEnt.Form, 670);
                frmManEnt.CampoSel = I18N.aou_atu.Bb();
				frmManEnt.MultiSeleccion = false;
				frmManEnt.SetMuestraFiltro(pDescripcion, true);
				frmManEnt.Carga(propietario, true, EBotonesMant.eBotMant_AceptarCancelar, pConexion.DameIcono(pConexion.Obj.Objetos[(Valor)Tipo].Icono1, EIcoSize.eIcoSize_32), false);
				IDretorno = 0;
				// ValoresSel is indexed from 1. An empty selection leaves the id at 0, which
				// returns null instead of loading an object.
				if ((frmManEnt.ValoresSel != null) && frmManEnt.ValoresSel.Count >= 1)
				{
					IDretorno = (int)CUtil.VGetNumber(frmManEnt.ValoresSel[1]);
				}
				// The form is unloaded before the selected object is fetched, so the object is
				// loaded after the window is gone.
				Global.VbUnload(frmManEnt);
				frmManEnt = null;
				if ((IDretorno != 0))
				{
					objeto = (IItem)pConexion.Obj.DameObjeto(pTipo, I18N.aou_atu.Qa(), new Valor[] { IDretorno });
				}
				else
				{
					objeto = null;
				}
				frmManEnt = null;
				colEmpFormatoNombre = null;
			}
			catch (Exception ex)
			{
				pConexion.Tr.Trace(TracerOrigen.TError, NombreClase, I18N.aou_atu.aDD(), 0, ex.Message);
				objeto = null;
			}
			return objeto;
		}

        /// <summary>
        /// Ejecuta la acción para mostrar la pantalla que corresponda con la vista de la colección indicada.
        /// </summary>
        /// <param name="propietario">Indica que formulario es el propietario disponible de la ventana, por defecto no se indica, es nothing.</param>
        /// <param name="ventanaNueva">Si se indica cierto, indica que la ventana de visualización cargada en memoria se vuelve a recargar de nuevo antes de mostrarse, borrando los datos anteriores.</param>
        public void Show(IForm propietario = null, bool ventanaNueva = false)
        {
            Show(propietario, ventanaNueva, false);
        }

        /// <summary>
        /// Ejecuta la acción para mostrar la pantalla que corresponda con la vista de la colección indicada.
        /// </summary>
        /// <param name="propietario">Indica que formulario es el propietario disponible de la ventana, por defecto no se indica, es nothing.</param>
        /// <param name="ventanaNueva">Si se indica cierto, indica que la ventana de visualización cargada en memoria se vuelve a recargar de nuevo antes de mostrarse, borrando los datos anteriores.</param>
        /// <param name="siempreFormColeccion">Si es cierto, muestra la pantalla de la colección aunque sólo tenga un registro.</param>
        public void Show(IForm propietario = null, bool ventanaNueva = false, bool siempreFormColeccion = false)
        {
            try
            {
                // Without show permission, the exception is traced by the catch below and nothing
                // is displayed.
                if (!pEntorno.Permiso(this, EPerms.ePerm_Show, false))
                {
                    throw new Exception(pConexion.Traducir(18960, I18N.aou_atu.aDd()) + pDescripcion + I18N.aou_atu.O());
                }

                if (pPantalla == null)
                {
                    EstablecePantalla(pObjetos.PantallaObjeto(this, ventanaNueva, false));
                }

                if (pPantalla == null)
                {
                    return;
                }

                // A list with exactly one record opens that record directly. The exceptions are
                // this one type, an explicit request for the list, and maintenance screens. This
                // costs one COUNT query on every Show.
                if (!pTipo.Equals(I18N.aou_atu.qA(), StringComparison.OrdinalIgnoreCase) && !siempreFormColeccion && !(pPantalla is JalsaVel.IMantenimiento) && Count(true) == 1)
                {
                    Objetos[(Valor)1].Show(propietario, ventanaNueva);
                    return;
                }

                if (pPantalla is JalsaVel.IMantenimiento)
                {
                    FormatoListado();
                    ((IMantenimiento)pPantalla).Carga(propietario, false, EBotonesMant.eBotMant_Cerrar, null, true);
                    return;
                }

                if (pPantalla is AhoraObjLinks.IFrmColView frm)
                {
                    frm.Carga(this, propietario, false, false);
                }
                else if (pPantalla.GetType().GetMethod("Carga", BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public).GetParameters().Length == 1)
                {
                    pPantalla.Carga((IItemColeccion)this);
                }
                else
                {
                    pPantalla.Carga((IItemColeccion)this, propietario);
                }

                // The screen is shown only if loading did not already make it visible or start
                // closing it.
                if (pPantalla != null && !pPantalla.Visible && !pPantalla.IsClosing)
                {
                    pObjetos.FormShow(pPantalla, propietario, false, false);
                }
            }
            catch (Exception ex)
            {
                pTracer.Trace(TracerOrigen.TError, NombreClase, I18N.aou_atu.abu(), 0, ex.Message);
            }
        }

        public bool TieneFiltros()
        {            
            // Filters count only when the type is flagged as collectable and has at least one
            // saved filter.
            var sePuedenColeccionar = (bool)pObjetos[pTipo][I18N.aou_atu.acj()];
            var cantidadFiltros = pObjetos[pTipo].Filtros.Count;
            return sePuedenColeccionar && cantidadFiltros > 0;
        }

        /// <summary>
        /// Ejecuta la acción sobre la Base de Datos para actualizar los datos indicados por parámetros de entradas.
        /// </summary>
        /// <param name="objeto">Objeto que contiene la información a actualizar en el sistema.</param>
        /// <returns>Verdadero o falso si se ha actualizado correctamente.</returns>
        public bool Update(IItem objeto = null)
        {
            // Only modified items that are not collections are written. The method returns true
            // whatever the individual updates do.
            foreach (IItemColeccion item in pColeccion)
            {
                // Nested collections, such as filter sub-collections, are skipped. Only plain
                // items are updated.
                if (!item.EsColeccion && ((IItem)item).Modificado)
                    ((IItem)item).Update(false, true);
            }

            return true;
        }
        #endregion

        #region Metodos Privados        

        /// <summary>
        /// Este es el formato del listado cuando se muestra la descripción de la colección
        /// </summary>
        private void FormatoListado()
        {
            ICntGridUsuario gridManEnt = (ICntGridUsuario)((JalsaVel.IMantenimiento)pPantalla)[pDescripcion];
            DataRow[] Formato = pConexion.CacheAplicacion(I18N.aou_atu.RB()).Select(I18N.aou_atu.qP() + pTipo + I18N.aou_atu.O(), I18N.aou_atu.cc());
            gridManEnt.Agregar = true;
            gridManEnt.Editar = true;
            gridManEnt.Eliminar = true;
            gridManEnt.CargaObjetos = false;
            gridManEnt.EditarPorObjeto = true;
			gridManEnt.Coleccion = this;
            foreach (DataRow rw in Formato)
            {
                string campo = rw[I18N.aou_atu.fW()].ToString();
                // Columns without a configured width get 66. Hidden columns are added with width 0
                // so their data is still present in the grid.
                int ancho = 66;
                if (rw[I18N.aou_atu.aDE()] != (object)DBNull.Value)
                {
                    ancho = Convert.ToInt32(rw[I18N.aou_atu.aDE()]);
                }

                bool visible = Convert.ToBoolean(rw[I18N.aou_atu.fw()]);
                bool alineacion = false;
                // Database nulls in the optional settings keep their defaults: not aligned, no
                // function.
                if (rw[I18N.aou_atu.fX()] != (object)DBNull.Value)
                {
                    alineacion = Convert.ToBoolean(rw[I18N.aou_atu.fX()]);
                }

                string funcion = I18N.aou_atu.c();
                if (rw[I18N.aou_atu.aDe()] != (object)DBNull.Value)
                {
                    funcion = rw[I18N.aou_atu.aDe()].ToString();
                }

                gridManEnt.AgregaColumna(campo, visible ? ancho : 0, rw[I18N.aou_atu.cc()].ToString(), alineacion, funcion, true, rw[I18N.aou_atu.GA()].ToString(), false, I18N.aou_atu.c(), false, null, false, null, null);

				if (rw[I18N.aou_atu.aDF()] != (object)DBNull.Value)
				{
					gridManEnt.Campo(campo).Sustitucion = rw[I18N.aou_atu.aDF()].ToString();
				}
				if (rw[I18N.aou_atu.Ga()] != (object)DBNull.Value)
				{
					gridManEnt.Campo(campo).Default = (Valor)rw[I18N.aou_atu.aDf()].ToString();
				}

            }

            gridManEnt.Ver = true;
            gridManEnt.From = Tabla;
            // The grid filters with the WHERE of this collection's SQL, qualified by the table, so
            // it shows the same rows the collection would load.
            gridManEnt.Where = Where();
            gridManEnt.Refresca = true;
        }

        /// <summary>
        /// Monta una clausula WHERE a partir del SQL de la colección
        /// </summary>
        /// <param name="tabla">Especifica la tabla para la que se monta la cláusula WHERE.</param>
        /// <param name="añadirTabla">Incluir o no la tabla al final de la cláusula WHERE</param>
        /// <returns>Cláusula WHERE generada.</returns>
        public string Where(string tabla = null, bool añadirTabla = true)
        {
            // Same rule as DameSQL: SQL with this leading keyword is returned whole instead of as
            // a WHERE clause.
            if (SQL.Trim().ToUpper().StartsWith(I18N.aou_atu.BB()))
            {
                return SQL;
            }
            CadenaSqlSelect cadObj = CadenaSqlSelect.ParseSql(SQL);
            if (añadirTabla)
            {
                if (String.IsNullOrEmpty(tabla))
                    tabla = Tabla;
                return cadObj.GetWhere(tabla);
            }
            return cadObj.Where;
        }

        /// <inheritdoc/>
        public ICapturador GetContainer()
        {
            return (ICapturador)this;
        }

        /// <inheritdoc/>
        public void EventRaise(string EventName, ICapturador sender)
        {
            // Events are passed up to the parent. With no parent, they stop here.
            if (Padre != null)
                Padre.EventRaise(EventName, sender);
        }

        /// <inheritdoc/>
        public IItemColeccion GetItem(Valor keyOrIndex)
        {
            if (pColeccion == null)
                Load();
            return pColeccion[keyOrIndex];
        }

        /// <summary>
        /// Carga como elementos de la colección los filtros definidos
        /// para el tipo de objeto
        /// </summary>
        private void CargaColeccionFiltros()
        {
            if (pColeccion == null)
            {
                pColeccion = new VB6Collection<IItemColeccion>();
            }
            pColeccion.Clear();
            foreach (ICampoClaveCollection clav in pObjetos[pTipo].Filtros)
            {
                // Each filter becomes its own collection of the same type. SoyFiltro keeps its own
                // Load from expanding filters again. It shares this collection's parameters and
                // SQL, with the filter's condition added.
                IColecciones varCol = (IColecciones)pObjetos.DameObjStr(pTipo, true);
                varCol.SoyFiltro = true;
                varCol.SqlParams = SqlParams;
                varCol.CambiaSql(CUtil.AñadeFiltro(pSql, (string)clav[I18N.aou_atu.QE()].Value));
                varCol.Descripcion = (string)clav[I18N.aou_atu.cc()].Value;
                varCol.Entorno.Icono1 = (int)clav[I18N.aou_atu.EY()].Value;
                // Each sub-collection is keyed by its own GUID, so two filters with the same
                // description do not collide.
                pColeccion.Add((IItemColeccion)varCol, varCol.Clave);
            }
            Disponible = true;



        }
        #endregion
    }
}
