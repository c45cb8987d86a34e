using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using DraviVex;
using DraviVex.VBA;
using LorlaRo;
using RalvoVex;

namespace TorvoDex
{
    /// <summary>
    /// The catalogue of object types. Load reads one definition per row of the session's objects
    /// table; the catalogue then builds items and collections of those types, the WHERE text that
    /// ties them to their keys, and finds, shows and refreshes the forms that show them. The
    /// connection and tracer are taken from the container on first use, as the connection does with
    /// this catalogue, so neither needs the other to be built first.
    /// </summary>
    public class Objetos : IObjetos
    {
        public event IObjetos.ObjDameFormsHandler DameForms;
        public event IObjetos.ObjDameNuevoFormHandler DameNuevoForm;

        private readonly VB6Collection<IObjeto> items = new VB6Collection<IObjeto>();
        private readonly Dictionary<string, Assembly> librerias = new Dictionary<string, Assembly>(StringComparer.OrdinalIgnoreCase);
        private IConexion conexion;
        private ITracer tracer;

        private IConexion Cn => conexion ??= GalmeTix.Current.GetService<IConexion>();
        private ITracer Tr => tracer ??= GalmeTix.Current.GetService<ITracer>();

        #region Catálogo
        /// <summary>
        /// Each column of a definition row is handed to the definition by name, so the definition
        /// keeps the columns it knows.
        /// </summary>
        public void Load()
        {
            items.Clear();
            DataTable definiciones = Cn.CacheSesion(AppNames.Cts.ObjectsSessionCached);
            if (definiciones == null) return;
            foreach (DataRow fila in definiciones.Rows)
            {
                IObjeto objeto = GalmeTix.Current.GetScopedService<IObjeto>();
                foreach (DataColumn col in definiciones.Columns)
                    objeto[col.ColumnName] = new Valor(fila[col]);
                Add(objeto);
            }
        }

        /// <summary>
        /// Definitions are keyed by their Clave; a key already present is not added twice.
        /// </summary>
        public IObjeto Add(IObjeto objeto = null)
        {
            objeto ??= GalmeTix.Current.GetScopedService<IObjeto>();
            if (string.IsNullOrEmpty(objeto.Clave)) items.Add(objeto);
            else if (!items.ContainsKey(objeto.Clave)) items.Add(objeto, objeto.Clave);
            return objeto;
        }

        public IObjeto AñadirObjeto(string nombreObjeto, bool esColeccion = false, string tabla = null, string hijoDefecto = null, string descripcion = null)
        {
            IObjeto objeto = GalmeTix.Current.GetScopedService<IObjeto>();
            objeto[AppNames.tobj] = nombreObjeto;
            if (tabla != null) objeto[AppNames.Tabla] = tabla;
            if (descripcion != null) objeto[AppNames.Detalle] = descripcion;
            // A collection is a type with a child type; the child defaults to the type itself.
            if (esColeccion || hijoDefecto != null) objeto[AppNames.rdenmodVisible] = hijoDefecto ?? nombreObjeto;
            return Add(objeto);
        }

        public int Count() => items.Count;

        /// <summary>
        /// A number is a position from 1; anything else a type name, matched without regard to case.
        /// An unknown name gives null.
        /// </summary>
        public IObjeto this[Valor keyOrIndex] => items[keyOrIndex];

        IObjetos IObjetos.Objetos => this;
        public IVB6Collection<IObjeto> Items => items;
        public IEnumerator<IObjeto> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// The catalogue describes itself as an object of the definitions' own type.
        /// </summary>
        public string Tipo => AppNames.tobj;
        public string Clave => Tipo;
        public string Descripcion => DameDescripcion(Tipo);
        public string SQL => this[Tipo]?.SQL;
        public Valor Propiedades(string Cual) => this[Tipo]?[Cual];

        public string DameTabla(string tipo) => this[tipo]?.Tabla;
        public string DameDescripcion(string tipo) => this[tipo]?.TextoDescripcion;

        /// <summary>
        /// A type with no form of its own is added straight away, without showing one.
        /// </summary>
        public bool DameAltaDirecta(string tipo) => this[tipo] != null && string.IsNullOrEmpty((string)this[tipo][AppNames.FormularioPropio]);

        /// <summary>
        /// The description text of a type may name fields of the item as @Campo; each is replaced
        /// by the item's value. Text without fields comes back as it is.
        /// </summary>
        public string GeneraDescripcion(IItem objeto) =>
            Reemplaza(DameDescripcion(objeto.Tipo) ?? string.Empty, n => objeto.Campos(n) == null ? null : objeto[n], v => v.ToString());

        /// <summary>
        /// The same text with the fields left as column names, for use in a query.
        /// </summary>
        public string GeneraDescripcionSQL(string tipo) => (DameDescripcion(tipo) ?? string.Empty).Replace("@", string.Empty);

        /// <summary>
        /// The collections shown under an item of the type: its extra types, less those the type
        /// excludes.
        /// </summary>
        public IVB6Collection<IItemColeccion> Coleccion(string objeto)
        {
            var coleccion = new VB6Collection<IItemColeccion>();
            IObjeto definicion = this[objeto];
            if (definicion == null) return coleccion;
            foreach (string hijo in definicion.Adicionales)
                if (!definicion.ColeccionExcluida(objeto, hijo)) coleccion.Add(DameObjStr(hijo, true));
            return coleccion;
        }
        #endregion

        #region Items y colecciones
        /// <summary>
        /// A type whose definition names a child type is a collection; any other is an item. A type
        /// written Libreria.Clase is built from that class of the library, other items are plain
        /// items. Known types are then set up as new or existing records.
        /// </summary>
        public IItemColeccion DameObjStr(string tipo, bool nuevo = true)
        {
            IObjeto definicion = this[tipo];
            if (definicion != null && !string.IsNullOrEmpty(definicion.HijoColeccion)) return DameColNothing(tipo);
            int punto = tipo.LastIndexOf('.');
            IItemColeccion objeto = punto > 0 ? Cn.DameClase(tipo.Substring(0, punto), tipo.Substring(punto + 1)) as IItemColeccion : null;
            objeto ??= GalmeTix.Current.GetScopedService<IItem>();
            if (definicion != null && objeto is IItem item) item.Inicializa(tipo, nuevo);
            return objeto;
        }

        public IItem DameItem(string tipoObjeto, bool nuevo = true) => DameObjStr(tipoObjeto, nuevo) as IItem;

        /// <summary>
        /// A collection of the type with nothing loaded yet.
        /// </summary>
        public IColecciones DameColNothing(string tipoColeccion)
        {
            IColecciones coleccion = GalmeTix.Current.GetScopedService<IColecciones>();
            coleccion.Tipo = tipoColeccion;
            return coleccion;
        }

        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        public IColecciones DameColeccion(string tipoColeccion, string condicionSQL, bool cargarFiltros = false, bool cargarHijos = false, bool comprobarSeguridad = false, bool obsoleto = false) =>
            DameColeccion(tipoColeccion, condicionSQL, null, cargarFiltros, cargarHijos, comprobarSeguridad);

        /// <summary>
        /// Loads the collection with the condition; with comprobarSeguridad a user who may not see the
        /// type gets null, and with cargarHijos each item's own collections are built too.
        /// </summary>
        public IColecciones DameColeccion(string tipoColeccion, string condicionSQL, Valor[] parametros, bool cargarFiltros = false, bool cargarHijos = false, bool comprobarSeguridad = false)
        {
            IColecciones coleccion = DameColNothing(tipoColeccion);
            if (comprobarSeguridad && !coleccion.Entorno.Permiso(coleccion, EPerms.ePerm_Show)) return null;
            coleccion.CargarFiltros = cargarFiltros;
            coleccion.Load(parametros, string.IsNullOrWhiteSpace(condicionSQL) ? null : condicionSQL);
            if (cargarHijos && coleccion.Coleccion != null)
                foreach (IItemColeccion item in coleccion.Coleccion) _ = item.Objetos;
            return coleccion;
        }

        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        public IItemColeccion DameObjeto(string tipoColeccion, string condicionSQL, bool cargarFiltros = false, bool devolverColeccion = false, bool comprobarSeguridad = false) =>
            DameObjeto(tipoColeccion, condicionSQL, null, cargarFiltros, devolverColeccion, comprobarSeguridad);

        /// <summary>
        /// The first item the condition finds, or null; with devolverColeccion the loaded collection
        /// itself. The condition may start with WHERE, and with parameters it may be a bare field name
        /// (compared with the first parameter) or end in a bare @.
        /// </summary>
        public IItemColeccion DameObjeto(string tipoColeccion, string condicionSQL, Valor[] parametrosSQL, bool cargarFiltros = false, bool devolverColeccion = false, bool comprobarSeguridad = false)
        {
            string condicion = Regex.Replace(condicionSQL ?? string.Empty, @"^\s*WHERE\s+", string.Empty, RegexOptions.IgnoreCase).Trim();
            if (parametrosSQL != null && parametrosSQL.Length > 0)
            {
                if (Regex.IsMatch(condicion, @"^[\w.\[\]]+$")) condicion += " = @0";
                else if (condicion.EndsWith("@")) condicion += "0";
            }
            IColecciones coleccion = DameColeccion(tipoColeccion, condicion, parametrosSQL, cargarFiltros, false, comprobarSeguridad);
            if (coleccion == null || devolverColeccion) return coleccion;
            return coleccion.Coleccion != null && coleccion.Coleccion.Count > 0 ? coleccion.Coleccion[1] : null;
        }

        /// <summary>
        /// The first parent of the item's chain of the given type; when the chain has none, the item
        /// of that type whose fields hold the given values.
        /// </summary>
        public IItem DameObjetoPadreTipo(IItem objeto, string coleccion, params ICampoClave[] propiedades)
        {
            for (IItemColeccion padre = objeto.Padre; padre != null; padre = padre.Padre)
                if (padre is IItem item && item.Tipo.Equals(coleccion, StringComparison.OrdinalIgnoreCase)) return item;
            if (propiedades == null || propiedades.Length == 0) return null;
            var claves = new CampoClaveCollection();
            foreach (ICampoClave c in propiedades)
            {
                ICampoClave copia = c.Duplica();
                copia.Where = true;
                claves.Add(copia, copia.Key);
            }
            string where = MontaWhere(claves, out Valor[] parametros);
            return DameObjeto(coleccion, where, parametros) as IItem;
        }

        /// <summary>
        /// Deletes the record through the table's delete procedure, or with a plain delete when
        /// borradoTabla is set. A deleted item leaves its parent collection, and with deleteForms the
        /// forms showing it are closed.
        /// </summary>
        public bool Borrado(IItem objeto, string tabla, ICampoClaveCollection propiedades, bool borradoTabla = false, bool verbose = true, bool deleteForms = true)
        {
            bool borrado = borradoTabla ? Cn.Delete(tabla, propiedades) : Cn.EjecutaDelete(tabla, propiedades);
            if (!borrado)
            {
                if (verbose) Tr.Trace(TracerOrigen.TError, nameof(Objetos), nameof(Borrado), 0, Cn.DameTodosLosErrores());
                return false;
            }
            (objeto.Padre as IColecciones)?.Delete(objeto);
            if (deleteForms)
                foreach (IForm form in FormsAbiertos().Where(f => f.Objeto == objeto).ToList()) form.Close();
            return true;
        }

        public void EjecutaWarmUp(IItem objeto)
        {
            // Building the item's collections loads their definitions ahead of first use.
            _ = objeto?.Objetos;
        }

        public string ErrorObjeto(IItem objeto) => objeto?.LastError;
        #endregion

        #region SQL
        /// <summary>
        /// Joins with AND one "campo = @n" per key field marked Where, the values going out in
        /// parametros in the same order. tabla, or the table of the type it names, qualifies the
        /// fields. camposAdicionales, when given, lists pairs of the filtered field and the key field
        /// whose value it takes ("hijo,padre,hijo2,padre2"), and only those pairs are used.
        /// </summary>
        public string MontaWhere(ICampoClaveCollection propiedades, out Valor[] parametros, string tipoObjeto = null, string tabla = null, string camposAdicionales = null)
        {
            var condiciones = new List<string>();
            var valores = new List<Valor>();
            string prefijo = string.IsNullOrEmpty(tabla) ? string.Empty : (this[tabla]?.Tabla ?? tabla) + ".";
            void Añade(string campo, Valor valor)
            {
                condiciones.Add(prefijo + campo + " = @" + valores.Count);
                valores.Add(valor);
            }
            if (!string.IsNullOrWhiteSpace(camposAdicionales))
            {
                string[] pares = camposAdicionales.Split(',');
                for (int i = 0; i + 1 < pares.Length; i += 2)
                    if (propiedades.ContainsKey(pares[i + 1].Trim())) Añade(pares[i].Trim(), propiedades[pares[i + 1].Trim()].Value);
            }
            else
            {
                foreach (ICampoClave campo in propiedades)
                    if (campo.Where) Añade(campo.Key, campo.Value);
            }
            parametros = valores.ToArray();
            return string.Join(" AND ", condiciones);
        }

        /// <summary>
        /// The same text with the values written in it as SQL literals.
        /// </summary>
        [Obsolete("Usar en su lugar la sobrecarga que usa una consulta SQL parametrizada")]
        public string MontaWhere(ICampoClaveCollection propiedades, string tipoObjeto = null, string tabla = null, string camposAdicionales = null) =>
            ConValores(MontaWhere(propiedades, out Valor[] parametros, tipoObjeto, tabla, camposAdicionales), parametros);

        /// <summary>
        /// Writes parameter values into the text, from the highest index down so that @1 does not
        /// eat the start of @10.
        /// </summary>
        private static string ConValores(string sql, Valor[] parametros)
        {
            for (int i = parametros.Length - 1; i >= 0; i--)
                sql = Regex.Replace(sql, "@" + i + @"\b", parametros[i].ToSqlString().Replace("$", "$$"));
            return sql;
        }

        public string DameObjWhere(IItemColeccion objeto, string tabla = null) =>
            ConValores(MontaWhere(objeto.Claves, out Valor[] parametros, objeto.Tipo, tabla), parametros);

        public string SqlTipoDato(ICampoClave campo, Valor valorCampo = null) => (valorCampo ?? campo.Value).ToSqlString();
        public string SqlTipoDato(Valor valor) => valor.ToSqlString();

        /// <summary>
        /// Qualifies with the table every field of the condition that is not already qualified.
        /// </summary>
        public string AñadeTabla(string cadenaSql, string tabla = null)
        {
            if (string.IsNullOrEmpty(tabla)) return cadenaSql;
            SqlStruct[] partes = null;
            FiltroSql(ref partes, cadenaSql);
            for (int i = 0; i < partes.Length; i++)
                if (!partes[i].Campo.Contains(".")) partes[i].Campo = tabla + "." + partes[i].Campo;
            return Une(partes, false);
        }

        /// <summary>
        /// Splits a condition into its comparisons: the brackets before and after each one, the
        /// field, the operator, the value (both ends for BETWEEN) and the AND or OR that follows.
        /// Returns how many there are.
        /// </summary>
        public int FiltroSql(ref SqlStruct[] sqlStructs, string consultaSql)
        {
            var partes = new List<SqlStruct>();
            var actual = new SqlStruct();
            TEstado estado = TEstado.Nuevo;
            foreach (Match m in Regex.Matches(consultaSql ?? string.Empty, @"'(?:[^']|'')*'|<>|!=|<=|>=|[=<>()]|[^\s=<>!()']+"))
            {
                string t = m.Value;
                string mayus = t.ToUpperInvariant();
                switch (estado)
                {
                    case TEstado.Nuevo:
                        if (t == "(") actual.Abre += t;
                        else { actual.Campo = t; estado = TEstado.Campo; }
                        break;
                    case TEstado.Campo:
                        actual.Condicion = mayus;
                        // IS and NOT wait for the rest of the operator (IS NOT, NOT LIKE, NOT IN...).
                        estado = mayus == "NOT" || mayus == "IS" ? TEstado.Operador : mayus == "BETWEEN" ? TEstado.Cond_Between : TEstado.ValorEstado;
                        break;
                    case TEstado.Operador:
                        if (mayus == "NOT" || mayus == "LIKE" || mayus == "IN" || mayus == "BETWEEN")
                        {
                            actual.Condicion += " " + mayus;
                            estado = mayus == "BETWEEN" ? TEstado.Cond_Between : TEstado.ValorEstado;
                        }
                        else goto case TEstado.ValorEstado;
                        break;
                    case TEstado.ValorEstado:
                        actual.Valor = t;
                        estado = t == "(" ? TEstado.Valor1 : TEstado.YO;
                        break;
                    case TEstado.Valor1:
                        actual.Valor += (t == ")" || actual.Valor.EndsWith("(") ? string.Empty : " ") + t;
                        if (t == ")") estado = TEstado.YO;
                        break;
                    case TEstado.Cond_Between:
                        actual.Valor = t;
                        estado = TEstado.Valor2;
                        break;
                    case TEstado.Valor2:
                        actual.Valor += " " + (mayus == "AND" ? mayus : t);
                        if (mayus != "AND") estado = TEstado.YO;
                        break;
                    case TEstado.YO:
                        if (t == ")") actual.Cierra += t;
                        else if (mayus == "AND" || mayus == "OR")
                        {
                            actual.Siguiente = mayus;
                            partes.Add(actual);
                            actual = new SqlStruct();
                            estado = TEstado.Nuevo;
                        }
                        else actual.Valor += " " + t;
                        break;
                }
            }
            if (!string.IsNullOrEmpty(actual.Campo)) partes.Add(actual);
            sqlStructs = partes.ToArray();
            return sqlStructs.Length;
        }

        /// <summary>
        /// Adds to SQL the opposite of the parsed condition: each comparison is negated and AND and
        /// OR swap places, so the rows it found are the ones left out. Where AND and OR mix, the
        /// condition must bracket them for the swap to hold.
        /// </summary>
        public string FiltroInvert(SqlStruct[] sqlStructs, string SQL)
        {
            if (sqlStructs == null || sqlStructs.Length == 0) return SQL;
            string filtro = Une(sqlStructs, true);
            return string.IsNullOrWhiteSpace(SQL) ? filtro : CUtil.AñadeFiltro(SQL, filtro);
        }

        private static readonly Dictionary<string, string> Contrarios = new Dictionary<string, string>
        {
            { "=", "<>" }, { "<>", "=" }, { "!=", "=" }, { "<", ">=" }, { ">=", "<" }, { ">", "<=" }, { "<=", ">" },
            { "LIKE", "NOT LIKE" }, { "NOT LIKE", "LIKE" }, { "IN", "NOT IN" }, { "NOT IN", "IN" },
            { "BETWEEN", "NOT BETWEEN" }, { "NOT BETWEEN", "BETWEEN" }, { "IS", "IS NOT" }, { "IS NOT", "IS" }
        };

        private static string Une(SqlStruct[] partes, bool invertir)
        {
            var texto = new StringBuilder();
            foreach (SqlStruct p in partes)
            {
                string condicion = invertir && Contrarios.ContainsKey(p.Condicion ?? string.Empty) ? Contrarios[p.Condicion] : p.Condicion;
                string siguiente = invertir ? (p.Siguiente == "AND" ? "OR" : p.Siguiente == "OR" ? "AND" : p.Siguiente) : p.Siguiente;
                texto.Append(p.Abre).Append(p.Campo).Append(' ').Append(condicion).Append(' ').Append(p.Valor).Append(p.Cierra);
                if (!string.IsNullOrEmpty(siguiente)) texto.Append(' ').Append(siguiente).Append(' ');
            }
            return texto.ToString();
        }

        /// <summary>
        /// Replaces each @Campo of the text with its source value; a name the source does not know is
        /// left as it is, and so are numbered parameters such as @0.
        /// </summary>
        private static string Reemplaza(string cadena, Func<string, Valor> valor, Func<Valor, string> texto)
        {
            return Regex.Replace(cadena ?? string.Empty, @"@([A-Za-z_]\w*)", m =>
            {
                Valor v = valor(m.Groups[1].Value);
                return v is null ? m.Value : texto(v);
            });
        }

        private static Func<string, Valor> DeFila(DataRow fila) => n => fila != null && fila.Table.Columns.Contains(n) ? new Valor(fila[n]) : null;
        private static Func<string, Valor> DeItem(IItemColeccion item) => n => item == null || (item is IItem i && i.Campos(n) == null) ? null : item[n];
        private static Func<string, Valor> DeGrid(ICntGridUsuario grid, Valor bookmark) =>
            n => grid.ColIndex(n) < 0 ? null : bookmark is null || bookmark.IsEmpty() ? grid.GetValue(n) : grid[(int)bookmark, n];

        public string ReemplazaCamposSql(string cadenaSql, IEnlaceObjetos origen, Valor bookmark = null) => Reemplaza(cadenaSql, DeItem(origen.ObjGlobal), v => v.ToSqlString());
        public string ReemplazaCamposSql(string cadenaSql, ICntGridUsuario origen, Valor bookmark = null) => Reemplaza(cadenaSql, DeGrid(origen, bookmark), v => v.ToSqlString());
        public string ReemplazaCamposSql(string cadenaSql, DataRow origen, Valor bookmark = null) => Reemplaza(cadenaSql, DeFila(origen), v => v.ToSqlString());
        public string ReemplazaCamposSql(string cadenaSql, IItem origen, Valor bookmark = null) => Reemplaza(cadenaSql, DeItem(origen), v => v.ToSqlString());
        public string ReemplazaCamposSql(string cadenaSql, IComboUsuario combo) => Reemplaza(cadenaSql, n => combo.Column(n), v => v.ToSqlString());

        /// <summary>
        /// Like ReemplazaCamposSql, but each field becomes a numbered parameter, counted on from the
        /// ones the text already has, with its value in parametros.
        /// </summary>
        private static string ConParametros(string cadena, Func<string, Valor> valor, out Valor[] parametros)
        {
            var lista = new List<Valor>();
            int primero = Regex.Matches(cadena ?? string.Empty, @"@(\d+)\b").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value) + 1).DefaultIfEmpty(0).Max();
            string resultado = Reemplaza(cadena, valor, v =>
            {
                lista.Add(v);
                return "@" + (primero + lista.Count - 1);
            });
            parametros = lista.ToArray();
            return resultado;
        }

        public string RellenaParametrosSql(string cadenaSql, ICntGridUsuario origen, out Valor[] parametros, Valor bookmark = null) => ConParametros(cadenaSql, DeGrid(origen, bookmark), out parametros);
        public string RellenaParametrosSql(string cadenaSql, DataRow origen, out Valor[] parametros) => ConParametros(cadenaSql, DeFila(origen), out parametros);
        #endregion

        #region Procesos
        /// <summary>
        /// Running a process record is not supported: this always throws NotSupportedException.
        /// EjecutarProcExterno runs a named class method instead.
        /// </summary>
        public int EjecutaProceso(IItem proceso, IItem objeto) => throw new NotSupportedException();

        public int LanzaProcesos(IItem objetoOrigen, IItem objetoProceso, int estado, int idMenu) => EjecutaProceso(objetoProceso, objetoOrigen);

        /// <summary>
        /// Processes are looked up by their number, as the object menu does.
        /// </summary>
        public int LanzaProcesosClave(IItem objeto, int idProceso)
        {
            IItem proceso = DameObjeto("ahoraprocesos", "tipoproceso=@", new Valor[] { idProceso }) as IItem;
            return proceso == null ? 0 : EjecutaProceso(proceso, objeto);
        }

        /// <summary>
        /// claseRemota is Libreria.Clase; its method is called with the object when it takes one
        /// argument. An int result is returned, anything else counts as 0.
        /// </summary>
        public int EjecutarProcExterno(IItem objeto, string claseRemota, string metodoRemoto)
        {
            int punto = claseRemota.LastIndexOf('.');
            object instancia = Cn.DameClase(claseRemota.Substring(0, punto), claseRemota.Substring(punto + 1));
            MethodInfo metodo = instancia?.GetType().GetMethod(metodoRemoto, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (metodo == null) return 0;
            object resultado = metodo.Invoke(instancia, metodo.GetParameters().Length == 1 ? new object[] { objeto } : new object[0]);
            return resultado is int n ? n : 0;
        }
        #endregion

        #region Librerías
        /// <summary>
        /// Loads the library once, from the loaded assemblies or the program folder; a library that
        /// cannot be loaded is traced and reported as false.
        /// </summary>
        public bool LibreriaOk(string nombreLibreria)
        {
            if (string.IsNullOrEmpty(nombreLibreria)) return false;
            lock (librerias)
            {
                if (librerias.ContainsKey(nombreLibreria)) return true;
                try
                {
                    librerias[nombreLibreria] = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name.Equals(nombreLibreria, StringComparison.OrdinalIgnoreCase))
                        ?? Assembly.Load(nombreLibreria);
                    return true;
                }
                catch (Exception ex)
                {
                    Tr.Trace(TracerOrigen.TError, nameof(Objetos), nameof(LibreriaOk), 0, ex.Message);
                    return false;
                }
            }
        }

        public Assembly Ensamblado(string nombre) => LibreriaOk(nombre) ? librerias[nombre] : null;

        /// <summary>
        /// Runtime licences of VB6 controls have no .NET counterpart, so there is nothing to add.
        /// </summary>
        public bool Licenses_Agregar_Comun(ILicenses licenses) => true;
        #endregion

        #region Formularios
        private static IEnumerable<IForm> FormsAbiertos() => System.Windows.Forms.Application.OpenForms.OfType<IForm>();

        /// <summary>
        /// The host answers through DameNuevoForm; with no handler the result is null.
        /// </summary>
        public IForm DameForm(string libreria, string nombre)
        {
            var args = new ObjDameNuevoFormEventArgs(libreria, nombre);
            DameNuevoForm?.Invoke(this, args);
            return args.Instancia;
        }

        /// <summary>
        /// The host answers through DameForms; with no handler the collection is empty.
        /// </summary>
        public IVB6Collection<IForm> OnDameForms(string nombreLibreria)
        {
            var args = new ObjDameFormsEventArgs { ALibreria = nombreLibreria };
            DameForms?.Invoke(this, args);
            return args.AForms ?? new VB6Collection<IForm>();
        }

        /// <summary>
        /// An open form with the name: the first one with devolverPrimero, otherwise the last one
        /// opened. Unless noMostrar, it is brought to the front.
        /// </summary>
        public IForm SelectForm(string nombreFormulario, bool devolverPrimero = false, bool noMostrar = false)
        {
            var forms = FormsAbiertos().Where(f => string.Equals(f.Name, nombreFormulario, StringComparison.OrdinalIgnoreCase)).ToList();
            if (forms.Count == 0) return null;
            IForm form = devolverPrimero ? forms[0] : forms[forms.Count - 1];
            if (!noMostrar)
            {
                if (form.WindowState == System.Windows.Forms.FormWindowState.Minimized) form.WindowState = System.Windows.Forms.FormWindowState.Normal;
                ((System.Windows.Forms.Form)form).Activate();
            }
            return form;
        }

        public bool IsLoaded(string nombreFormulario) => FormsAbiertos().Any(f => string.Equals(f.Name, nombreFormulario, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Asks formularioRefrescar, or the open forms named nombre, or else every open form, to
        /// refresh with the object; each form decides whether the object concerns it.
        /// </summary>
        public void RefreshForms(IItemColeccion objeto, string nombre = null, IForm formularioRefrescar = null, bool nuevo = false)
        {
            IEnumerable<IForm> forms = formularioRefrescar != null ? new[] { formularioRefrescar }
                : FormsAbiertos().Where(f => nombre == null || string.Equals(f.Name, nombre, StringComparison.OrdinalIgnoreCase));
            foreach (IForm form in forms.ToList()) form.Refresca(objeto);
        }

        /// <summary>
        /// The type's own form, reusing an open one that already shows the same object unless a new
        /// window is asked for. Null when the type has no form of its own.
        /// </summary>
        public IForm PantallaObjeto(IItemColeccion item, bool ventanaNueva = false, bool coleccionEnLista = false)
        {
            string nombre = this[item.Tipo] == null ? null : (string)this[item.Tipo][AppNames.FormularioPropio];
            if (string.IsNullOrEmpty(nombre)) return null;
            if (!ventanaNueva)
            {
                IForm abierto = FormsAbiertos().FirstOrDefault(f => string.Equals(f.Name, nombre, StringComparison.OrdinalIgnoreCase) && f.Objeto != null && f.Objeto.Clave == item.Clave);
                if (abierto != null) return abierto;
            }
            return Cn.AhoraProceso(nombre, out bool _) as IForm;
        }

        /// <summary>
        /// Modal when forzarModal; otherwise owned by the given parent or, with forzarPrincipal, by
        /// the main form.
        /// </summary>
        public bool FormShow(IForm formulario, IForm formularioPadre = null, bool forzarModal = false, bool forzarPrincipal = false, IForm formPrincipal = null)
        {
            IForm padre = formularioPadre ?? (forzarPrincipal ? formPrincipal ?? Cn.Sesion.MainForm : null);
            formulario.Show(forzarModal ? FormShowConstants.vbModal : FormShowConstants.vbModeless, padre);
            return true;
        }

        public bool Form_AutoResize(IForm formulario, IForm formularioPadre = null)
        {
            CUtil.Form_AutoResize((System.Windows.Forms.Form)formulario, formularioPadre as System.Windows.Forms.Control);
            return true;
        }

        public string DameLibreria(int hwnd) => GetFormByHwnd(hwnd)?.GetType().Assembly.GetName().Name;

        public IForm GetFormByHwnd(int hwnd) => FormsAbiertos().FirstOrDefault(f => f.Handle == (IntPtr)hwnd);

        public bool ModalFormShown() => System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Any(f => f.Modal && f.Visible);

        public void HourglassAll(bool activar)
        {
            System.Windows.Forms.Application.UseWaitCursor = activar;
            CUtil.Hourglass(activar);
        }

        public VbMsgBoxResult ShowMsgBox(string texto, VbMsgBoxStyle estilo = VbMsgBoxStyle.vbOKOnly, string titulo = null, IForm propietario = null) =>
            propietario == null ? Interaction.MsgBox(texto, estilo, titulo)
                : (VbMsgBoxResult)propietario.InvocaRet(() => Interaction.MsgBox(texto, estilo, titulo));
        #endregion
    }
}
