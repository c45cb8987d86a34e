/*
 * Runs named procedures by reflection and manages the nested SQL transaction and several query
 * helpers of the connection class. AhoraProceso finds a procedure row in the cached application
 * DataSet and loads the configured type from an assembly held by _objetos. It converts the
 * caller's arguments with ConvierteTipo, invokes the method and writes the values back into the
 * caller's array. BeginTrans, CommitTrans and the connection-mode property share _conexionSql,
 * _transaccion and _nivelTransaccion under _bloqueo, so every BeginTrans needs a matching commit
 * or rollback. The query helpers run through OpenResultSet and GetDataTable, add a trace item when
 * bkj.SqlTraceActivo is set, and return neutral values such as false, 0 or a DBNull Valor instead
 * of throwing.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using System.Timers;
using System.Drawing;
using DraviVex;
using TorvoDex;

namespace DraviVex
{
    internal partial class Conexion : IConexion
    {
        /// <summary>
        /// Returns the invoked method's result and sets retorno to true only when Invoke completed.
        /// parametros is both input and output: after the call each entry is replaced by the
        /// matching invokeParameters slot. Every exception, including the wrapped ones thrown
        /// inside, reaches the outer catch, which logs it and returns null with retorno false.
        /// </summary>
        public object AhoraProceso(string nombre, out bool retorno, params object[] parametros)
        {
            try
            {
                // Blocks on _tareaCacheAplicacion so the cached procedure table is in place before
                // it is queried below.
                _tareaCacheAplicacion.Wait();
                // SingleOrDefault throws when two rows carry the same name, so a duplicated
                // procedure name fails the call just as an unknown one does.
                DataRow row = _cacheAplicacion.Tables[aou.atu.lo()].AsEnumerable().SingleOrDefault(r => r.Field<string>(aou.atu.lp()) == nombre);
                if (row == null)
                    throw new Exception(aou.atu.lP() + nombre + aou.atu.M());
                if ((bool)row[aou.atu.lp()]) throw new NotSupportedException();
                string ensamblado = row[aou.atu.FK()].ToString();
                string tipo = row[aou.atu.lQ()].ToString();
                string metodo = row[aou.atu.lq()].ToString();
                string sqlTraceSQL = row[aou.atu.cc()].ToString();
                string sqlTrace = aou.atu.c();
                string sqlTraceParameters = aou.atu.c();
                sqlTrace = nombre + aou.atu.lR();
                Type type = null;
                MethodInfo method = null;
                object result = null;
                object objectInstance = null;
                object[] invokeParameters = null;
                ParameterInfo[] paramsInfo;
                // If _objetos.LibreriaOk rejects the assembly, nothing is loaded or invoked: only
                // the trace item is added and the call returns null with retorno false, without an
                // exception.
                if (_objetos.LibreriaOk(ensamblado))
                {
                    try
                    {
                        // The type name is the assembly name, the aou.atu.M() separator and the
                        // configured type. The two true arguments make GetType throw when the type
                        // is not found and match the name case-insensitively.
                        type = _objetos.Ensamblado(ensamblado)!.GetType(ensamblado + aou.atu.M() + tipo, true, true);
                        // Abstract types are not instantiated, so objectInstance stays null and
                        // only a static method can then be invoked. Activator.CreateInstance needs
                        // a public parameterless constructor and throws otherwise.
                        if (!type.IsAbstract)
                        {
                            objectInstance = Activator.CreateInstance(type);
                        }
                        if (objectInstance != null)
                        {
                            _ = objectInstance.GetType().FullName;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"{aou.atu.lr()}{ensamblado}{aou.atu.M()}{tipo}{aou.atu.JL()}{ex.Message}", ex);
                    }
                    try
                    {
                        // The lookup ignores case and accepts public instance or static methods.
                        // If the name has overloads, GetMethod throws AmbiguousMatchException,
                        // which is wrapped with the method, assembly and type names.
                        method = type.GetMethod(metodo, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"{aou.atu.lS()}{metodo}{aou.atu.ls()}{ensamblado}{aou.atu.M()}{tipo}{aou.atu.JL()}{ex.Message}", ex);
                    }
                    if (method == null) throw new Exception($"{aou.atu.lT()}{metodo}{aou.atu.lt()}{ensamblado}{aou.atu.M()}{tipo}");
                    paramsInfo = null;
                    try
                    {
                        paramsInfo = method.GetParameters();
                        // The argument array is sized by the method's declared parameters, not by
                        // parametros. Slots left unset stay null, and Invoke passes the default
                        // value for a value-type parameter given null.
                        invokeParameters = new object[paramsInfo.Length];
                        // When parametros is null, no trace text is built and every argument slot
                        // stays null.
                        if (parametros != null)
                        {
                            for (int i = 0; i < paramsInfo.Length; i++)
                            {
                                // Adds one trace segment per declared parameter with its type
                                // name, its name and, when it is not empty, its default value.
                                sqlTraceParameters += $"{aou.atu.ad()}{paramsInfo[i].ParameterType.Name}{aou.atu.D()}{paramsInfo[i].Name}{aou.atu.D()}{((paramsInfo[i].DefaultValue != null) && (paramsInfo[i].DefaultValue!.ToString()!.Length > 0) ? aou.atu.lm() + paramsInfo[i].DefaultValue!.ToString() : aou.atu.c())}{aou.atu.D()}";
                                // Example: for a method (int a, string b = "x") called with { 5 },
                                // slot 0 receives 5 unchanged. Index 1 is beyond parametros, so
                                // slot 1 receives the default "x".
                                if ((i < parametros.Length) && (parametros[i] != null))
                                {
                                    // Values whose type already matches the parameter, or the
                                    // element type of a ref parameter, are passed unchanged; all
                                    // others go through the ConvierteTipo conversion.
                                    if (paramsInfo[i].ParameterType == parametros[i]!.GetType() || paramsInfo[i].ParameterType.IsByRef && paramsInfo[i].ParameterType.GetElementType() == parametros[i]!.GetType())
                                    {
                                        invokeParameters[i] = parametros[i];
                                    }
                                    else
                                    {
                                        invokeParameters[i] = ((IConexion)this).ConvierteTipo(parametros[i], paramsInfo[i].ParameterType);
                                    }
                                }
                                else if (i < paramsInfo.Length && paramsInfo[i].HasDefaultValue && paramsInfo[i].DefaultValue != null)
                                {
                                    invokeParameters[i] = paramsInfo[i].DefaultValue;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"{aou.atu.lU()}{metodo}{aou.atu.ls()}{ensamblado}{aou.atu.M()}{tipo}{aou.atu.JL()}{ex.Message}", ex);
                    }
                    try
                    {
                        // For ref and out parameters, Invoke writes the method's output values
                        // back into invokeParameters, and the copy loop below reads them from
                        // there.
                        result = method.Invoke(objectInstance, invokeParameters);
                        retorno = true;
                    }
                    catch (TargetInvocationException e)
                    {
                        // A TargetInvocationException wraps the exception thrown inside the
                        // invoked method, so its inner message is the one reported.
                        throw new Exception($"{aou.atu.lu()}{method.Name}{aou.atu.ls()}{tipo}{aou.atu.JL()}{e.InnerException!.Message}");
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"{aou.atu.lu()}{method.Name}{aou.atu.ls()}{tipo}{aou.atu.JL()}{ex.Message}");
                    }
                    try
                    {
                        // Copies each argument slot back into the caller's array, so ref and out
                        // results reach the caller. A null slot clears the entry.
                        if (parametros != null)
                        {
                            for (int i = 0; i < parametros.Length; i++)
                            {
                                if (invokeParameters[i] == null)
                                {
                                    parametros[i] = null;
                                }
                                else if (paramsInfo[i].ParameterType == invokeParameters[i]!.GetType() || paramsInfo[i].ParameterType.IsByRef && paramsInfo[i].ParameterType.GetElementType() == invokeParameters[i]!.GetType() || (paramsInfo[i].ParameterType.GetType() != null && invokeParameters[i]!.GetType().Name == aou.atu.lV()))
                                {
                                    // This branch handles values whose type equals the declared
                                    // parameter type or its by-ref element type, or whose type
                                    // name equals aou.atu.lV(). They are returned as they are, and
                                    // every other value goes through ConvierteTipo with its own
                                    // runtime type.
                                    parametros[i] = invokeParameters[i];
                                }
                                else
                                {
                                    parametros[i] = ((IConexion)this).ConvierteTipo(invokeParameters[i], invokeParameters[i]!.GetType());
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"{aou.atu.lU()}{metodo}{aou.atu.ls()}{ensamblado}{aou.atu.M()}{tipo}{aou.atu.JL()}{ex.Message}", ex);
                    }
                    // Substring(1) drops the first character of the accumulated parameter text
                    // before it is appended to the trace line.
                    if (sqlTraceParameters.Length > 0) sqlTrace += sqlTraceParameters.Substring(1);
                    sqlTrace += aou.atu.j();
                    // No trace item is added for the procedure named aou.atu.lv(), even with
                    // tracing active.
                    if (bkj.SqlTraceActivo && nombre != aou.atu.lv())
                    {
                        bkj.AddSqlTraceItem(new TracerSQLItem()
                        {
                            Tipo = TipoSqlTraceEnum.TSQLTrace_AhoraProceso,
                            Fecha = _trazaSql.LastDate,
                            Duracion = _trazaSql.LastDuration,
                            Descrip = sqlTraceSQL,
                            Detalles = $"{aou.atu.lW()}{ensamblado}{aou.atu.lw()}{tipo}{aou.atu.lX()}{metodo}{aou.atu.lx()}" + Environment.NewLine + sqlTrace
                        });
                    }
                    return result;
                }
                else
                {
                    if (bkj.SqlTraceActivo && nombre != aou.atu.lv())
                    {
                        bkj.AddSqlTraceItem(new TracerSQLItem()
                        {
                            Tipo = TipoSqlTraceEnum.TSQLTrace_AhoraProceso,
                            Fecha = _trazaSql.LastDate,
                            Duracion = _trazaSql.LastDuration,
                            Descrip = sqlTraceSQL,
                            Detalles = $"{aou.atu.lW()}{ensamblado}{aou.atu.lw()}{tipo}{aou.atu.lX()}{metodo}{aou.atu.lx()}" + Environment.NewLine + sqlTrace
                        });
                    }
                    retorno = false;
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Every failure, whether the lookup, loading, conversion or the invoked method
                // itself, ends here: it is logged as an error and the caller only sees null and
                // retorno false.
                bkj.Trace(TracerOrigen.TError, aou.atu.Kb(), aou.atu.lY(), 0, ex.Message, false);
                retorno = false;
                return null;
            }
        }

        /// <summary>
        /// Converts k to target type s for AhoraProceso and returns null for a null k. Value-type
        /// targets use Valor's explicit conversions or Convert.ChangeType. Interface targets accept
        /// only class instances that list s among their interfaces. Class targets cover string, ref
        /// int, ref string and Valor. A Valor whose value-type target is not one of the four listed
        /// types, and any other class instance, reach the final line and are returned unchanged.
        /// </summary>
        object IConexion.ConvierteTipo(object k, Type s)
        {
            if (k is null) return null;
            if (s!.IsValueType)
            {
                if (k is Valor)
                {
                    Valor vk = (Valor)k;
                    if (s == typeof(int)) return (int)vk;
                    if (s == typeof(bool)) return (bool)vk;
                    if (s == typeof(decimal)) return (decimal)vk;
                    if (s == typeof(DateTime)) return (DateTime)vk;
                }
                else
                {
                    // Convert.ChangeType throws for values that cannot be converted, for example
                    // the string "abc" to int, and AhoraProceso then wraps that exception.
                    return Convert.ChangeType(k, s);
                }
            }
            else if (s.IsInterface)
            {
                if (k.GetType().IsClass)
                {
                    // The match is on the exact interface type in the list returned by
                    // GetInterfaces, so an instance that does not implement s raises
                    // ArgumentException.
                    if (k.GetType().GetInterfaces().Contains(s))
                    {
                        return k;
                    }
                    else
                    {
                        throw new ArgumentException(aou.atu.ly());
                    }
                }
                else
                {
                    throw new ArgumentException(aou.atu.lZ());
                }
            }
            else if (s.IsClass)
            {
                // Any object becomes a string target through ToString.
                if (s == typeof(string))
                {
                    return k.ToString();
                }
                else if (s.IsByRef && s.GetElementType() == typeof(int) && k is Valor)
                {
                    try
                    {
                        // A ref int target fed a Valor is parsed from the Valor's text: text "12"
                        // gives 12, and text that does not parse gives 0 instead of an exception.
                        return Convert.ToInt32(((Valor)k).ToString());
                    }
                    catch
                    {
                        return 0;
                    }
                }
                else if (s.IsByRef && s.GetElementType() == typeof(int) && k is Enum)
                {
                    try
                    {
                        // An enum value for a ref int target becomes its underlying number, for
                        // example a member with value 3 gives 3.
                        return Convert.ToInt32(k);
                    }
                    catch
                    {
                        return 0;
                    }
                }
                else if (s.IsByRef && s.GetElementType() == typeof(string) && k is Valor)
                {
                    return k.ToString();
                }
                else if (s == typeof(Valor) || s.GetElementType() == typeof(Valor))
                {
                    // A Valor target, direct or by-ref, wraps value types and strings in a new
                    // Valor. Any other reference type raises ArgumentException.
                    if (k.GetType().IsValueType || k.GetType() == typeof(string))
                    {
                        return new Valor(k);
                    }
                    else
                    {
                        throw new ArgumentException(aou.atu.lZ());
                    }
                }
                else if (k.GetType().IsClass)
                {
                    // Other class instances pass this check and fall through to the final return
                    // unchanged.
                    k.GetType().GetInterfaces();
                }
                else
                {
                    throw new ArgumentException(aou.atu.lZ());
                }
            }
            else
            {
                throw new ArgumentException(aou.atu.lZ());
            }
            return k;
        }

        /// <summary>
        /// Other methods read this flag to decide whether to close _conexionSql after a commit or
        /// rollback. Setting it to true opens a new connection under _bloqueo. Setting it to false
        /// closes and releases the connection, but only when no transaction is open.
        /// </summary>
        bool ConexionPermanente
        {
            get { return _conexionPermanente; }
            set
            {
                _conexionPermanente = value;
                if (_conexionPermanente)
                {
                    // Opening a fresh connection here replaces any existing _conexionSql reference without
                    // closing it.
                    lock (_bloqueo)
                    {
                        _conexionSql = new SqlConnection(_cadenaConexion);
                        _conexionSql.Open();
                    }
                }
                else
                {
                    lock (_bloqueo)
                    {
                        // The connection is kept while a transaction is open (_transaccion not null);
                        // CommitTrans or RollbackTrans will close it later when the permanent flag
                        // is off.
                        if (_conexionSql is not null && _transaccion is null)
                        {
                            _conexionSql.Close();
                            _conexionSql.Dispose();
                            _conexionSql = null;
                        }
                    }
                }
            }
        }

        public int MainThreadId
        {
            get { return _mainThreadId; }
            set { _mainThreadId = value; }
        }

        /// <summary>
        /// Reads and writes the Enabled flag of _timerDuplicidadSesion directly, so setting the
        /// property starts or stops that timer.
        /// </summary>
        public bool ComprobarDuplicidadSesion
        {
            get { return _timerDuplicidadSesion.Enabled; }
            set { _timerDuplicidadSesion.Enabled = value; }
        }

        public bool ComprobarAvisos
        {
            get { return _comprobarAvisos; }
            set { _comprobarAvisos = value; }
        }

        /// <summary>
        /// Returns the open transaction, or null outside BeginTrans/CommitTrans, for callers that
        /// run commands on the shared connection.
        /// </summary>
        IDbTransaction IConexion.DameTransaccion()
        {
            return _transaccion;
        }

        public string ProductoNombre
        {
            get { return _productoNombre; }
        }
        public string ProductoVersion
        {
            get { return _productoVersion; }
        }
        public string VersionSQL
        {
            get { return bmm; }
        }
        public string EdicionSQL
        {
            get { return bmn; }
        }
        /// <summary>
        /// Returns true when the transaction was opened or the nesting level was raised. On failure
        /// it rolls back, resets the level to zero, reports the error and returns false.
        /// </summary>
        public bool BeginTrans()
        {
            try
            {
                // A real connection and SQL transaction are opened only for the outermost call;
                // nested calls only increase _nivelTransaccion, so every BeginTrans must be matched by one
                // CommitTrans or RollbackTrans.
                if (_nivelTransaccion == 0)
                {
                    lock (_bloqueo)
                    {
                        // Creación de una nueva transacción
                        _conexionSql = new SqlConnection(_cadenaConexion);
                        _conexionSql.Open();
                        _transaccion = _conexionSql.BeginTransaction();
                        // Clearing the pending-rollback flag at the start of each outermost
                        // transaction keeps a flag set earlier from forcing a rollback of this
                        // one.
                        _rollbackPendiente = false;
                    }
                    // Número de transacciones activas (Múltiples transacciones anidadas) 
                    _nivelTransaccion += 1;
                }
                else
                {
                    // Número de transacciones activas (Múltiples transacciones anidadas) 
                    _nivelTransaccion += 1;
                }
                if (bkj.SqlTraceActivo)
                {
                    bkj.AddSqlTraceItem(new TracerSQLItem()
                    {
                        Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_DameValorCampo,
                        Fecha = _trazaSql.LastDate,
                        Duracion = _trazaSql.LastDuration,
                        Descrip = aou.atu.lz(),
                        Detalles = aou.atu.lz()
                    });
                }
                return true;
            }
            catch (Exception err)
            {
                // Any partly created transaction is rolled back and the depth is reset to zero, so
                // the next BeginTrans starts a fresh outermost transaction.
                lock (_bloqueo)
                {
                    if (_transaccion != null) _transaccion.Rollback();
                    _transaccion = null;
                    _nivelTransaccion = 0;
                }
                ProcesaError(err);
                bkj.Trace(TracerOrigen.TError, aou.atu.Kb(), aou.atu.MA(), err);
                return false;
            }
        }
        public Valor BuscarPropiedad(string propiedad, string sentenciaSQL)
        {
            return BuscarPropiedad(propiedad, sentenciaSQL, null);
        }
        /// <summary>
        /// Runs the query and returns the propiedad column of the record set's current row, which
        /// is the first row after opening. No rows gives a DBNull Valor. Any exception, from the
        /// query or from reading the column, is logged and also gives a DBNull Valor.
        /// </summary>
        public Valor BuscarPropiedad(string propiedad, string sentenciaSQL, Valor[] parametros)
        {
            try
            {
                var resultado = OpenResultSet(sentenciaSQL, parametros);
                if (resultado.RecordCount() == 0)
                {
                    return new Valor(DBNull.Value);
                }
                if (bkj.SqlTraceActivo)
                {
                    string sql = sentenciaSQL;
                    if (parametros != null)
                    {
                        if (parametros.Length > 0)
                        {
                            // This substitution only builds the text shown in the trace; the query
                            // itself already ran with real parameters. Placeholders are replaced
                            // from the highest index down, so with eleven parameters the marker
                            // for index 10 is replaced before the one for index 1, and the index 1
                            // pass cannot damage it.
                            for (int i = parametros.Length - 1; i >= 0; i--)
                            {
                                sql = Regex.Replace(sql, $"{aou.atu.ll()}{i}", parametros[i].ToSqlString(), RegexOptions.IgnoreCase);
                            }
                        }
                    }
                    bkj.AddSqlTraceItem(new TracerSQLItem()
                    {
                        Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_BuscarPropiedad,
                        Fecha = _trazaSql.LastDate,
                        Duracion = _trazaSql.LastDuration,
                        Descrip = sql,
                        Detalles = sql
                    });
                }
                return resultado[propiedad]!.Value!;
            }
            catch (Exception err)
            {
                // ProcesaError's return value is kept so that the trace item's details show the
                // error text instead of the SQL.
                string errS = ProcesaError(err);
                bkj.Trace(TracerOrigen.TError, aou.atu.Kb(), aou.atu.Ma(), err);
                if (bkj.SqlTraceActivo)
                {
                    string sql = sentenciaSQL;
                    if (parametros != null)
                    {
                        if (parametros.Length > 0)
                        {
                            for (int i = parametros.Length - 1; i >= 0; i--)
                            {
                                sql = Regex.Replace(sql, $"{aou.atu.ll()}{i}", parametros[i].ToSqlString(), RegexOptions.IgnoreCase);
                            }
                        }
                    }
                    bkj.AddSqlTraceItem(new TracerSQLItem()
                    {
                        Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_BuscarPropiedad,
                        Fecha = _trazaSql.LastDate,
                        Duracion = _trazaSql.LastDuration,
                        Descrip = sql,
                        Detalles = errS
                    });
                }
                return new Valor(DBNull.Value);
            }
        }
        public bool CargaPropAdicionales(string sentenciaSQL, ICampoClaveCollection propiedades)
        {
            return CargaPropAdicionales(sentenciaSQL, null, propiedades);
        }
        /// <summary>
        /// Copies each column of the first result row into the propiedades entry of the same name
        /// and returns true. No rows leaves propiedades unchanged and still returns true. A failure
        /// is logged and returns false, possibly after some entries were already set.
        /// </summary>
        public bool CargaPropAdicionales(string sentenciaSQL, Valor[] parametros, ICampoClaveCollection propiedades)
        {
            try
            {
                var resultado = OpenResultSet(sentenciaSQL, parametros);
                if (!resultado.EOF)
                {
                    foreach (IRecordSetCampo c in resultado.Campos)
                    {
                        propiedades[c.Name]!.Values = resultado[c.Name]!.Value;
                    }
                }
                return true;
            }
            catch (Exception err)
            {
                bkj.Trace(TracerOrigen.TError, aou.atu.Kb(), aou.atu.MB(), 0, err.Message, false);
                return false;
            }
        }

        /// <summary>
        /// Fills propiedades with one field per metadata row of tablaOrigen. The field structure
        /// and the combined reload-default query are built on the first call for a table and kept
        /// in Estructuras and CadenasDefault. Later calls reuse them and only compute defaults:
        /// ConfigDefault when noCargarDefaults is set, a freshly queried value for fields with
        /// DefaultRecarga, and the stored default for all others.
        /// </summary>
        public bool CargaPropiedades(ICampoClaveCollection propiedades, string tablaOrigen, bool obsoleto = false, bool noCargarDefaults = false)
        {
            try
            {
                // The DI scope supplies a new ICampoClave for each metadata row while the
                // structure is being built.
                using (var scope = DraviVex.GalmeTix.Current.CreateScope())
                {
                    if (!Estructuras.ContainsKey(tablaOrigen))
                    {
                        ICampoClaveCollection estructura = new CampoClaveCollection();
                        DataView linqDV = null;
                        // If building the view over the cached metadata table throws, the code
                        // waits 200 ms and tries once more. A second failure reaches the outer
                        // catch and returns false.
                        try
                        {
                            linqDV = new DataView(CacheAplicacion(aou.atu.Mb()), aou.atu.MC() + LorlaRo.CUtil.SqlString(tablaOrigen, true), aou.atu.c(), DataViewRowState.CurrentRows);
                        }
                        catch (System.Exception)
                        {
                            System.Threading.Thread.Sleep(200);
                            linqDV = new DataView(CacheAplicacion(aou.atu.Mb()), aou.atu.MC() + LorlaRo.CUtil.SqlString(tablaOrigen, true), aou.atu.c(), DataViewRowState.CurrentRows);
                        }
                        // When the cache holds no metadata for the table, the rows are fetched
                        // with GetDataTable and appended to the cached table, so later lookups of
                        // the same table find them. Rows.Add(ItemArray) copies by position, so the
                        // query's columns must be in the same order as the cached table's.
                        if (linqDV.Count == 0)
                        {
                            DataTable tablaNueva = GetDataTable(aou.atu.Mc(), new Valor[] { tablaOrigen });
                            DataTable tablaCache = CacheAplicacion(aou.atu.Mb());
                            foreach (DataRow r in tablaNueva.Rows)
                            {
                                tablaCache.Rows.Add(r.ItemArray);
                            }
                            try
                            {
                                linqDV = new DataView(CacheAplicacion(aou.atu.Mb()), aou.atu.MC() + LorlaRo.CUtil.SqlString(tablaOrigen, true), aou.atu.c(), DataViewRowState.CurrentRows);
                            }
                            catch (System.Exception)
                            {
                                System.Threading.Thread.Sleep(200);
                                linqDV = new DataView(CacheAplicacion(aou.atu.Mb()), aou.atu.MC() + LorlaRo.CUtil.SqlString(tablaOrigen, true), aou.atu.c(), DataViewRowState.CurrentRows);
                            }
                        }
                        StringBuilder sbDefault = new StringBuilder();
                        foreach (DataRowView r in linqDV)
                        {
                            ICampoClave campo = scope.ServiceProvider.GetService<ICampoClave>()!;
                            campo.Key = r[aou.atu.MD()].ToString();
                            campo.Where = (bool)r[aou.atu.Md()];
                            // Updatable and Ignorar are read from the same column with opposite
                            // values, so an ignored field is never updatable.
                            campo.Updatable = !(bool)r[aou.atu.ME()];
                            campo.Length = (int)r[aou.atu.Me()];
                            campo.FieldType = (EICampoTipo)(short)r[aou.atu.MF()];
                            campo.Ignorar = (bool)r[aou.atu.ME()];
                            // A DBNull default leaves Default, Values and Value as the new field
                            // has them and keeps the field out of the reload query.
                            if (!r[aou.atu.Mf()].Equals(DBNull.Value))
                            {
                                campo.Default = (string)r[aou.atu.Mf()];
                                campo.Values = campo.Default;
                                campo.Value = aou.atu.@as();
                                if (campo.DefaultRecarga)
                                {
                                    // Each field with DefaultRecarga adds its trimmed default
                                    // expression and key to one shared statement, so a single
                                    // query later returns all reloaded defaults of the table.
                                    sbDefault.Append(string.Format(aou.atu.MG(), r[aou.atu.Mf()].ToString().Trim(), campo.Key));
                                }
                            }
                            estructura.Add(campo, campo.Key);
                        }
                        Estructuras.Add(estructura, tablaOrigen);
                        if (sbDefault.Length > 0)
                        {
                            // The aou.atu.cV() prefix is inserted at the front, and the trailing
                            // commas left by the format are trimmed before the statement is stored
                            // for the table.
                            sbDefault.Insert(0, aou.atu.cV());
                            string sqlDefault = sbDefault.ToString().TrimEnd(',');
                            CadenasDefault.Add(sqlDefault, tablaOrigen);
                        }
                    }

                    // Cargar con Defaults
                    IRecordSet? resDefault = null;
                    // The reload-default query runs again on every call unless noCargarDefaults is
                    // set, so these defaults reflect the database at the time of the call.
                    if (!noCargarDefaults && CadenasDefault.ContainsKey(tablaOrigen))
                    {
                        resDefault = OpenResultSet(CadenasDefault[tablaOrigen], Array.Empty<Valor>());
                    }
                    foreach (ICampoClave campo in Estructuras[tablaOrigen])
                    {
                        // The duplicate grafo receives the per-call default and is added to
                        // propiedades. The fields kept in Estructuras are only read in this loop.
                        ICampoClave grafo = campo.Duplica();
                        if (noCargarDefaults)
                        {
                            grafo.Default = campo.ConfigDefault;
                        }
                        else if (campo.DefaultRecarga)
                        {
                            // The reloaded value is read from the default query's result by the
                            // field's key and becomes both the default and the current value.
                            grafo.Default = resDefault![campo.Key]!.Value;
                            grafo.Values = resDefault[campo.Key]!.Value;
                        }
                        else
                        {
                            grafo.Default = campo.Default;
                            grafo.Values = campo.Default;
                        }
                        propiedades.Add(grafo, grafo.Key);
                    }

                    return true;
                }
            }
            catch (Exception err)
            {
                ProcesaError(err);
                bkj.Trace(TracerOrigen.TAdoError, aou.atu.Kb(), aou.atu.Mg(), err);
                return false;
            }
        }
        /// <summary>
        /// Reads a style entry through bkk.Estilo, casts it to int and converts that number to a
        /// Color with CColors. ColorFondo below does the same with another entry.
        /// </summary>
        public Color ColorFoco()
        {
            return DraviVex.VBA.Conversion.CColors((int)bkk.Estilo(aou.atu.MH()));
        }
        public Color ColorFondo()
        {
            return DraviVex.VBA.Conversion.CColors((int)bkk.Estilo(aou.atu.Mh()));
        }
        /// <summary>
        /// At depth 1 it commits, or rolls back when a rollback is pending. At a higher depth it
        /// only decrements the counter. At depth 0 it just traces and returns true. A failed commit
        /// rolls back, resets everything and returns false.
        /// </summary>
        public bool CommitTrans()
        {
            try
            {
                // Only the outermost commit touches the database; inner commits just decrement the
                // nesting counter. If _rollbackPendiente is set at depth 1, the whole transaction is rolled back
                // instead of committed.
                if (_nivelTransaccion == 1)
                {
                    // A rollback requested inside a nested level is carried out only here, at the
                    // outermost commit.
                    if (_rollbackPendiente)
                    {
                        RollbackTrans();
                    }
                    else
                    {
                        lock (_bloqueo)
                        {
                            _transaccion.Commit();
                            // When the connection is permanent, only the transaction is released
                            // and _conexionSql stays open for later commands.
                            if (!(ConexionPermanente == true))
                                _conexionSql.Close();
                            _transaccion.Dispose();
                            if (!(ConexionPermanente == true))
                                _conexionSql.Dispose();
                            _transaccion = null;
                            if (!(ConexionPermanente == true))
                                _conexionSql = null;
                        }
                    }
                    // The depth goes to zero after both paths, so the next BeginTrans opens a new
                    // transaction.
                    _nivelTransaccion = 0;
                }
                else if (_nivelTransaccion > 1)
                {
                    // Número de transacciones activas (Múltiples transacciones anidadas) 
                    _nivelTransaccion -= 1;
                }
                if (bkj.SqlTraceActivo)
                {
                    bkj.AddSqlTraceItem(new TracerSQLItem()
                    {
                        Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_DameValorCampo,
                        Fecha = _trazaSql.LastDate,
                        Duracion = _trazaSql.LastDuration,
                        Descrip = aou.atu.MI(),
                        Detalles = aou.atu.MI()
                    });
                }
                return true;
            }
            catch (Exception err)
            {
                ProcesaError(err);
                // On a failed commit the transaction is rolled back and released, and _nivelTransaccion is
                // reset to zero.
                lock (_bloqueo)
                {
                    _nivelTransaccion = 0;
                    if (_transaccion != null) _transaccion.Rollback();
                    if (_transaccion != null) _transaccion.Dispose();
                    if (_conexionSql is not null && !(ConexionPermanente == true))
                        _conexionSql.Close();
                    if (_conexionSql is not null && !(ConexionPermanente == true))
                        _conexionSql.Dispose();
                    _rollbackPendiente = false;
                    _transaccion = null;
                    if (!(ConexionPermanente == true))
                        _conexionSql = null;
                }
                if (bkj.SqlTraceActivo)
                {
                    bkj.AddSqlTraceItem(new TracerSQLItem()
                    {
                        Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_DameValorCampo,
                        Fecha = _trazaSql.LastDate,
                        Duracion = _trazaSql.LastDuration,
                        Descrip = aou.atu.MI(),
                        Detalles = aou.atu.MI()
                    });
                }
                bkj.Trace(TracerOrigen.TError, aou.atu.Kb(), aou.atu.Mi(), err);
                return false;
            }
        }
        public bool ComprobarCampo(string sentenciaSQL, ref IRecordSet resultado)
        {
            return ComprobarCampo(sentenciaSQL, null, ref resultado);
        }
        /// <summary>
        /// resultado is assigned even when the method returns false, so the caller also gets an
        /// empty record set.
        /// </summary>
        public bool ComprobarCampo(string sentenciaSQL, Valor[] parametros, ref IRecordSet resultado)
        {
            resultado = OpenResultSet(sentenciaSQL, parametros);

            if (resultado == null || resultado.RecordCount() == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Runs the procedure named aou.atu.MJ() with the user, password and owner as arguments. It
        /// returns true only when that procedure returns a boxed true, and false for any other
        /// result or failure.
        /// </summary>
        public bool CrearUsuario(string usuario, string? contraseña = null, IForm? propietario = null)
        {
            bool retorno;
            return AhoraProceso(aou.atu.MJ(), out retorno, new object[] { usuario, contraseña, propietario! }) is true;
        }

        public int CuentaRegistrosCache(string sql)
        {
            return CuentaRegistrosCache(sql, null);
        }
        public int CuentaRegistrosCache(string sql, Valor[] parametros)
        {
            // Counts are cached by SQL text and parameter values; the cache is never invalidated
            // here.
            string clave = parametros == null ? sql : sql + "|" + string.Join("|", parametros.Select(p => p.ToSqlString()));
            if (_cacheCuentaRegistros.ContainsKey(clave))
            {
                return _cacheCuentaRegistros[clave];
            }
            else
            {
                // On a miss, the count runs in direct counting mode and its result is stored under
                // the key built above.
                int v = CuentaRegistros(sql, parametros, true);
                _cacheCuentaRegistros.Add(clave, v);
                return v;
            }
        }
        /// <summary>
        /// Forwards to the Valor[] overload with null parameters and direct counting.
        /// </summary>
        public int CuentaRegistros(string sentenciaSQL, object? parametros = null, bool consultaDirecta = true)
        {
            return CuentaRegistros(sentenciaSQL, (Valor[])null, true);
        }
        /// <summary>
        /// With consultaDirecta set, the statement is rewritten by CountSql and the number is read
        /// from the first column. Otherwise the full query runs and its rows are counted. Any error
        /// is logged and returns 0, the same value as an empty result.
        /// </summary>
        public int CuentaRegistros(string sentenciaSQL, Valor[] parametros, bool consultaDirecta = true)
        {
            try
            {
                IRecordSet rsCuenta;
                string sql = null;
                // _ultimoErrorSql is cleared at the start of each count.
                _ultimoErrorSql = null;
                if (consultaDirecta)
                    sql = LorlaRo.CUtil.CountSql(sentenciaSQL);
                else
                    sql = sentenciaSQL;
                // Without a transaction or permanent connection the count runs on a short-lived
                // connection; otherwise it must share _conexionSql and _transaccion under the lock so it sees
                // uncommitted rows of the open transaction.
                if (_transaccion is null && ConexionPermanente == false)
                {
                    using (SqlConnection cnAux = new SqlConnection(_cadenaConexion))
                    {
                        cnAux.Open();
                        rsCuenta = OpenResultSet(cnAux, null, sql, parametros);
                        cnAux.Close();
                    }
                }
                else
                {
                    lock (_bloqueo)
                    {
                        rsCuenta = OpenResultSet(_conexionSql, _transaccion, sql, parametros);
                    }
                }
                // The unboxing cast (int) needs the first column to be an Int32. A bigint count
                // throws InvalidCastException, which the catch turns into 0.
                if (consultaDirecta)
                    // Al ser una sentencia directa el valor está en el 1er campo
                    return (int)rsCuenta.Campos[0]!.Value!;
                else
                    return rsCuenta.RecordCount();
            }
            catch (Exception err)
            {
                ProcesaError(err);
                bkj.Trace(TracerOrigen.TAdoError, aou.atu.Kb(), aou.atu.Mj(), err);
                return 0;
            }
        }
        /// <summary>
        /// Returns false without touching campos for a null or empty statement. Otherwise campos
        /// receives the parsed select list with aou.atu.c() inserted at index 0, so a two-field
        /// select gives three entries, with the first field at index 1.
        /// </summary>
        public bool DameCamposSelect(string sentenciaSQL, ref string[] campos)
        {
            if (string.IsNullOrEmpty(sentenciaSQL)) return false;
            var modelSQL = LorlaRo.CadenaSqlSelect.ParseSql(sentenciaSQL);
            modelSQL.CamposSelect.Insert(0, aou.atu.c());
            campos = modelSQL.CamposSelect.ToArray();
            return true;
        }

        /// <summary>
        /// Runs the aou.atu.MK() query with the property name, table and column as parameters 0, 1
        /// and 2. It returns the aou.atu.Mk() column of the first row, or aou.atu.c() when no row
        /// matches. The default property name is SQL Server's usual extended property for
        /// descriptions.
        /// </summary>
        public string DameDescCampo(string tabla, string campo, string nombrePropiedad = "MS_Description")
        {
            string sql = aou.atu.MK();
            DataTable dt = GetDataTable(sql, new Valor[] { nombrePropiedad, tabla, campo });
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][aou.atu.Mk()].ToString()!;
            }
            return aou.atu.c();
        }
    }
}
