/*
 * Connects the session to a company and keeps its in-memory caches and database schema filled from
 * SQL Server. ConectaEmpresa runs the connect stored procedure and stores the session ids it
 * returns, then starts one background task that rebuilds the session cache and another that loads
 * the schema for the report query builder. Each SQL call here is wrapped between the bla and blb
 * statements by OptionSetCore. The cache procedures return result sets in pairs: a status table
 * that names the entry, then its data table. DameValorCampo and OptionSet open a short-lived
 * connection, or use the shared _conexionSql under _bloqueo when a transaction or permanent
 * connection is active.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Sql;
using DevExpress.XtraReports.Configuration;

using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using TorvoDex;

namespace DraviVex;

internal partial class Conexion : IConexion
{
    #region Eventos PRIVATE

    /// <summary>
    /// Runs bla when error is false and blb when error is true, as text on the given connection and
    /// transaction. Callers run it with false before their main command and with true after it, so
    /// each piece of work is bracketed. When bla is null or empty, neither mode runs anything, even
    /// if blb is set.
    /// </summary>
    private void OptionSetCore(SqlConnection oConn, SqlTransaction oTran, bool error)
    {
        if (string.IsNullOrEmpty(bla)) return;
        using (SqlCommand oCmd = new (error ? blb : bla, oConn, oTran))
        {
            oCmd.CommandType = CommandType.Text;
            // Only the bla statement takes the company parameter (_usuario). The blb statement runs
            // with no parameters.
            if (!error)
                _ = oCmd.Parameters.AddWithValue(LexicoOculto.Cache.EmpresaAsociada, _usuario);
            _ = oCmd.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Rebuilds the whole session cache from the load procedure, called with no parameter. It runs
    /// as a background task started by ConectaEmpresa. Errors are traced here and not rethrown, so
    /// that task always completes normally.
    /// </summary>
    private void RefreshCacheCore()
    {
        try
        {
            var startRefreshCache = DateTime.Now;
            _logger.LogInformation($"{LexicoOculto.Cache.RefrescoAplicacion}{DateTime.Now:dd/MM/yyyy HH:mm:ss}");

            var oData = new DataSet();
            var oDataTablesCached = new DataSet();
            // Clearing _ultimoErrorSql resets ErroresCount to 0 for this operation.
            _ultimoErrorSql = null;
            // The connection is held only while the data is fetched. The result sets are split
            // after it is closed. Inside, the order is TransaccionErp, AuditarSesion, bla, the
            // stored procedure, then blb.
            using (SqlConnection oConn = new (_cadenaConexion))
            {
                oConn.Open();
                TransaccionErp(oConn, null);
                AuditarSesion(oConn, null);
                OptionSetCore(oConn, null, false);
                using (SqlCommand oCmd = new (LexicoOculto.Cache.StoreCargaAplicacion, oConn))
                {
                    oCmd.CommandType = CommandType.StoredProcedure;
                    using (SqlDataAdapter oAdap = new (oCmd))
                    {
                        _ = oAdap.Fill(oData);
                    }
                }

                OptionSetCore(oConn, null, true);
                oConn.Close();
            }


            // Table 0 holds the entry name in its Cache column and table 1 holds the data. Each
            // pass removes both tables, so the loop ends when none are left. Example: the sets
            // [status A, data A, status B, data B] become two cached tables named A and B. An odd
            // number of sets, or an empty status table, throws, and the catch leaves _cacheSesion
            // unchanged.
            while (oData.Tables.Count > 0)
            {
                var oTableStatus = oData.Tables[0];
                var dataColumnName = oTableStatus.Rows[0][LexicoOculto.Cache.Cache].ToString();
                var dataColumnValue = oData.Tables[1];
                // The table must leave oData before it is added to oDataTablesCached, because a
                // DataTable can belong to only one DataSet at a time.
                oData.Tables.Remove(oTableStatus);
                oData.Tables.Remove(dataColumnValue);
                dataColumnValue.TableName = dataColumnName;
                oDataTablesCached.Tables.Add(dataColumnValue);
            }

            // The new set replaces _cacheSesion in one assignment, after it is fully built. Readers see
            // either the old cache or the complete new one. On failure _cacheSesion keeps its previous
            // contents.
            _cacheSesion = oDataTablesCached;

            var elapsed = DateTime.Now - startRefreshCache;
            _logger.LogInformation($"{LexicoOculto.Cache.LogRefrescoAplicacion}{elapsed}");
        }
        catch (Exception err)
        {
            bkj.Trace(TracerOrigen.TAdoError, LexicoOculto.Cache.ModuleAssigned, LexicoOculto.Cache.CachearErrorAplicacion, 0, err.Message, false);
        }
    }    

    /// <summary>
    /// Builds a DevExpress SqlDataSource from the same connection string and stores the schema it
    /// reads in _esquemaBD. It runs as a background task next to the cache rebuild, so nothing here
    /// waits for it.
    /// </summary>
    private void DbSchemaCore()
    {
        try
        {
            var startDbSchema = DateTime.Now;
            _logger.LogInformation($"{LexicoOculto.DbQueryBuilder.RefrescarCacheSchema}{DateTime.Now:dd/MM/yyyy HH:mm:ss}");

            var dataSource = new SqlDataSource(new CustomStringConnectionParameters(new SqlConnection(_cadenaConexion).ConnectionString));
            // Schema loading gets five times the normal command timeout. With the default of 60
            // seconds, that is 300 seconds.
            dataSource.ConnectionOptions.DbCommandTimeout = CommandTimeOut * 5;
            dataSource.RebuildResultSchema();
            _esquemaBD = dataSource.Connection.GetDBSchema();

            var elapsed = DateTime.Now - startDbSchema;
            _logger.LogInformation($"{LexicoOculto.DbQueryBuilder.LogCacheSchema}{elapsed}");
        }
        catch (Exception ex)
        {
            _logger.LogError($"Error caching SQL Query Schema: {ex}");
            // A failed schema load leaves _esquemaBD null, not a partial schema.
            _esquemaBD = null;
        }
    }

    /// <summary>
    /// Refreshes chosen entries of the application cache, passing dato to the procedure. Entries
    /// are merged: a returned table replaces the existing table of the same name, and entries that
    /// are not returned are kept. Errors are traced and swallowed.
    /// </summary>
    void IConexion.RefrescaCacheAplicacion(string dato)
    {
        try
        {
            var oData = new DataSet();
            _ultimoErrorSql = null;
            using (SqlConnection oConn = new(_cadenaConexion))
            {
                oConn.Open();
                TransaccionErp(oConn, null);
                OptionSetCore(oConn, null, false);
                using (SqlCommand oCmd = new(LexicoOculto.Cache.StoreRefrescoAplicacion, oConn))
                {
                    oCmd.CommandType = CommandType.StoredProcedure;
                    oCmd.Parameters.Add(new SqlParameter(LexicoOculto.Dispatcher.Params, dato));
                    using (SqlDataAdapter oAdap = new(oCmd))
                    {
                        _ = oAdap.Fill(oData);
                    }
                }

                OptionSetCore(oConn, null, true);
            }

            // Same pairing as the full rebuild: table 0 names the entry and table 1 holds its
            // data.
            while (oData.Tables.Count > 0)
            {
                var oTableStatus = oData.Tables[0];
                var columnName = oTableStatus.Rows[0][LexicoOculto.Cache.Cache].ToString();
                var cachedTable = oData.Tables[1];

                // Names with this prefix go to _cacheTablas, and the name used there drops its first six
                // characters. All other names go to _cacheAplicacion under the name as returned.
                if (columnName.StartsWith(LexicoOculto.Cache.StartsWithTable6))
                {
                    // Example: a returned name of ten characters that starts with the prefix is
                    // stored under its last four characters.
                    cachedTable.TableName = columnName.Substring(6);
                    if (_cacheTablas.Tables.Contains(cachedTable.TableName))
                        _cacheTablas.Tables.Remove(cachedTable.TableName);
                    
                    oData.Tables.Remove(oTableStatus);
                    // Removing by name works because the table was renamed just before. An older
                    // table of the same name was already dropped from _cacheTablas.
                    oData.Tables.Remove(cachedTable.TableName);
                    _cacheTablas.Tables.Add(cachedTable);
                }
                else
                {
                    if (_cacheAplicacion.Tables.Contains(columnName))
                        _cacheAplicacion.Tables.Remove(columnName);
                    cachedTable.TableName = columnName;
                    
                    oData.Tables.Remove(oTableStatus);
                    oData.Tables.Remove(cachedTable.TableName);
                    _cacheAplicacion.Tables.Add(cachedTable);
                }
            }

            // Runs only when the refresh above did not throw. It rereads the storage root
            // directory from the session parameters.
            Settings.Default.StorageOptions.RootDirectory = (string)bkk.ParametroValor(LexicoOculto.Cache.DirStorageOptions);
            // Only a full refresh clears _ensambladosPantalla.
            if(dato == LexicoOculto.Databases.TODAS)
                _ensambladosPantalla.Clear();
        }
        catch (Exception err)
        {
            _ = ProcesaError(err);
            bkj.Trace(TracerOrigen.TAdoError, LexicoOculto.Cache.ModuleAssigned, LexicoOculto.Cache.ErrorActualizarCacheAplicar, err);
        }
    }

    /// <summary>
    /// Calls the same load procedure as RefreshCacheCore, passing valueDato. It merges the result
    /// into the current _cacheSesion in place, one table at a time, instead of swapping in a new
    /// set. Entries that are not returned keep their old contents.
    /// </summary>
    void IConexion.RefrescaCacheSesion(string valueDato)
    {
        try
        {
            var oData = new DataSet();
            _ultimoErrorSql = null;
            using (var oConn = new SqlConnection(_cadenaConexion))
            {
                oConn.Open();
                TransaccionErp(oConn, null);
                OptionSetCore(oConn, null, false);
                using (var oCmd = new SqlCommand(LexicoOculto.Cache.StoreCargaAplicacion, oConn))
                {
                    oCmd.CommandType = CommandType.StoredProcedure;
                    oCmd.Parameters.Add(new SqlParameter(LexicoOculto.Dispatcher.Params, valueDato));
                    // The using declaration disposes the adapter when the enclosing command block
                    // ends, after Fill.
                    using var oAdap = new SqlDataAdapter(oCmd);
                    _ = oAdap.Fill(oData);
                }

                OptionSetCore(oConn, null, true);
            }

            while (oData.Tables.Count > 0)
            {
                var oTableStatus = oData.Tables[0];
                var cacheName = oTableStatus.Rows[0][LexicoOculto.Cache.Cache].ToString();
                var dataTable = oData.Tables[1];

                if (_cacheSesion.Tables.Contains(cacheName))
                    _cacheSesion.Tables.Remove(cacheName);
                dataTable.TableName = cacheName;
                
                oData.Tables.Remove(oTableStatus);
                oData.Tables.Remove(dataTable);
                _cacheSesion.Tables.Add(dataTable);
            }            
        }
        catch (Exception err)
        {
            _ = ProcesaError(err);
            bkj.Trace(TracerOrigen.TAdoError, LexicoOculto.Cache.ModuleAssigned, LexicoOculto.Cache.ErrorActualizarCacheSesion, err);
        }
    }
    #endregion

    #region Metodos Privados de Gesti0n de Conexión
    /// <summary>
    /// Runs the connect-company process with a named form. If that fails and neither bly nor
    /// ConexionSSW() allows going on, the program exits with code -1. Otherwise it starts the
    /// duplicate-session timer, the optional notice server and the object warm-up, sets timeouts,
    /// and raises CacheCompletado. An exception skips the remaining steps and is only traced.
    /// </summary>
    private void ConexionConectaEmpresa()
    {
        try
        {
            Obj.Load();

            var oForm = GalmeTix.Current.GetScopedService<IForm>();
            (oForm as Form).Name = LexicoOculto.Sistema.FrmConectaEmpresa;

            // Because of short-circuiting, ConexionSSW() is called only when the process returned
            // false and bly is false.
            if (!(bool)AhoraProceso(LexicoOculto.Sistema.ProcesoConectaEmpresa, out bool _, new object[] { bkx, oForm }) && !bly && !ConexionSSW())
            {
                // EsAdmonUser reads the Empleados table from _cacheSesion. For an administrator,
                // an extra call is made through the main form before the exit.
                if (EsAdmonUser)
                    bkk.MainForm.Invoca(new MethodInvoker(I));
                Environment.Exit(-1);
            }

            _timerDuplicidadSesion = new System.Timers.Timer();
            _timerDuplicidadSesion.Elapsed += Tm_Elapsed;
            // The timer raises Tm_Elapsed every 10,000 ms, which is 10 seconds. A
            // System.Timers.Timer raises it on a thread-pool thread.
            _timerDuplicidadSesion.Interval = 10000;
            _timerDuplicidadSesion.Enabled = true;

            if (bkk.ParametroBool("srvAvisosProgramados"))
            {
                // Started without being awaited, so exceptions from the server task are not
                // observed here.
                _ = Task.Run(ServidorCreaServer);
            }

            // A parameter value of 0 falls back to 60 seconds. Any other value is read a second
            // time and cast to int.
            CommandTimeOut = bkk.ParametroValor(LexicoOculto.Cache.TimeOutSql) == 0 ? 60 : (int)bkk.ParametroValor(LexicoOculto.Cache.TimeOutSql);
            Settings.Default.StorageOptions.RootDirectory = (string)Sesion.ParametroValor(LexicoOculto.Cache.DirStorageOptions);

            _ = Task.Run(WarmUpObjetos);

            // Raised after the timer and the background tasks are started, not after they finish.
            CacheCompletado?.Invoke(this, EventArgs.Empty);
        }
        catch (Exception err)
        {
            bkj.Trace(TracerOrigen.TAdoError, LexicoOculto.Cache.ModuleAssigned, LexicoOculto.Sistema.ErrorConexionConectaEmpresa, 0, err.Message, false);
        }
    }
    #endregion

    #region Interface IConexion

    /// <summary>
    /// Verifies the session, then runs the connect procedure with an eleven-slot argument array
    /// passed by ref. It returns false when the check or the procedure fails, and in that case
    /// leaves the session fields as they were. On success it stores the ids, reads the retry
    /// settings, builds bkx, raises ReconectaEmpresa and starts the cache and schema tasks without
    /// waiting for them.
    /// </summary>
    public bool ConectaEmpresa(int idEmpleado, int idDepartamento, int idDelegacion, int idEmpresa, int idCalendario = 0, int idIdioma = 0)
    {
        if (!Sesion_Verifica(bkx, true))
            return false;

        // Slot order is positional. Slots 9 and 10 go in as null, and after the call they are read
        // as the session id and the server id.
        Valor[] columns = new Valor[]
        {
            null,
            idEmpresa,
            idDelegacion,
            idEmpleado,
            idDepartamento,
            0,
            bkk.Application.Title,
            bly,
            Environment.MachineName,
            null,
            null
        };

        if (!EjecutaStore(LexicoOculto.Sistema.SpEjecutaConectarEmpresa, ref columns))
        {
            bkj.Trace(TracerOrigen.TError, bkk.Application.Title, LexicoOculto.Sistema.KbSessionConectaEmpresa, 0, LexicoOculto.Sistema.ConnectEmpresaError, false);
            return false;
        }

        _idEmpleado = idEmpleado;
        // The same process id is kept in two fields. SpId reports _spId.
        _idSesionDatos = (int)columns[9];
        _spId = _idSesionDatos;
        _sqlAuditoriaSesion = LexicoOculto.Sistema.EstadoConexion;

        bkk.IdCalendario = idCalendario;
        bkk.IdIdioma = idIdioma;

        // These two values drive the retries in DameValorCampo. The wait parameter is given in
        // seconds and converted to milliseconds. Example: 2 gives 2000 ms.
        _maxReintentos = (int)bkk.ParametroValor(LexicoOculto.Server.SrvGestionWarning);
        _esperaReintento = (int)(bkk.ParametroValor(LexicoOculto.Server.SrvGestionWarningReintento) * 1000);
        bkk.PermitirModificarConfGrid = bkk.ParametroBool(LexicoOculto.Sistema.AdminPermitirCambiosGrid, false);

        // The thread id and the session id are added as integers before being turned into text,
        // then the formatted current time is appended. Example: thread 12 and session 55 give "67"
        // followed by the timestamp.
        bkx = (Thread.CurrentThread.ManagedThreadId + _idSesionDatos).ToString() + DateTime.Now.ToString(LexicoOculto.Sistema.FormatoIdProceso);

        var idServer = (int)columns[10];

        var oArgs = new ConexionReconectaEmpresaEventArgs(idEmpleado, idDelegacion, idEmpresa, idCalendario, idDepartamento, idServer, _idSesionDatos);
        ReconectaEmpresa(this, oArgs);

        _tareaCacheSesion = new Task(RefreshCacheCore);
        _tareaCacheSesion.Start();
        // The continuation runs even when the refresh fails, because RefreshCacheCore catches and
        // logs its own errors. CacheEmpresaCargada may therefore see the previous _cacheSesion.
        _tareaCacheSesion.ContinueWith(_ => CacheEmpresaCargada(oArgs));

        // Nothing waits for this task, so _esquemaBD can still be null when ConectaEmpresa
        // returns.
        _tareaEsquemaBD = new Task(DbSchemaCore);
        _tareaEsquemaBD.Start();

        _dbContextErp = new DbContextERP();

        return true;
    }

    /// <summary>
    /// Obj and Sesion resolve their service on first use and keep it in the backing field for later
    /// calls.
    /// </summary>
    public IObjetos Obj => _objetos ??= GalmeTix.Current.GetService<IObjetos>();
    public ITracer Tr => bkj;
    public ISesion Sesion => bkk ??= GalmeTix.Current.GetService<ISesion>();
    #endregion

    #region Ejecución de Store Procedures
    /// <summary>
    /// Writes one option and value through the SpExecuteEscribirConf statement. It uses a temporary
    /// connection when no transaction is open and the connection is not permanent, and the shared
    /// connection otherwise. Errors are traced and swallowed.
    /// </summary>
    public void OptionSet(string opcion, string valor)
    {
        try
        {
            _ultimoErrorSql = null;
            if (_transaccion == null && !ConexionPermanente)
            {
                using (SqlConnection oConn = new (_cadenaConexion))
                {
                    oConn.Open();
                    OptionSetCore(oConn, null, opcion, valor);
                    oConn.Close();
                }
            }
            else
            {
                // The shared connection (_conexionSql) and transaction (_transaccion) are used by only one caller at
                // a time.
                lock (_bloqueo)
                {
                    OptionSetCore(_conexionSql, _transaccion, opcion, valor);
                }
            }

        }
        catch (Exception err)
        {
            _ = ProcesaError(err);
            bkj.Trace(TracerOrigen.TAdoError, LexicoOculto.Cache.ModuleAssigned, LexicoOculto.Sistema.NoOpcionSet, err);
        }
    }
    /// <summary>
    /// Audits the session, runs bla, runs the formatted statement, then runs blb. The values are
    /// spliced into the text with single quotes doubled, so O'Brien becomes O''Brien. A null option
    /// or value formats as empty text.
    /// </summary>
    private void OptionSetCore(SqlConnection oConn, SqlTransaction oTran, string opcion, string valor)
    {
        AuditarSesion(oConn, oTran);
        OptionSetCore(oConn, oTran, false);
        using (SqlCommand oCmd = new (string.Format(LexicoOculto.Sistema.SpExecuteEscribirConf, opcion?.Replace("'", "''"), valor?.Replace("'", "''")), oConn, oTran))
        {
            oCmd.CommandType = CommandType.Text;
            _ = oCmd.ExecuteNonQuery();
        }

        OptionSetCore(oConn, oTran, true);
    }
    /// <summary>
    /// Every public overload ends in the four-argument one. By default the column name is null and
    /// logging is on.
    /// </summary>
    public Valor DameValorCampo(string sql, Valor[] prmtrs)
    {
        return DameValorCampo(sql, prmtrs, null);
    }

    public Valor DameValorCampo(string sql, Valor[] parametros, string propiedad)
    {
        return DameValorCampo(sql, parametros, propiedad, true);
    }

    /// <summary>
    /// Returns the value read, or null when the read failed after any retries. The private overload
    /// returns a Valor wrapping null when there is no row, so callers can tell "no value" apart
    /// from "error".
    /// </summary>
    public Valor DameValorCampo(string sql, Valor[] prmtrs, string property, bool log)
    {
        Valor valorCampo;

        try
        {
            _ultimoErrorSql = null;
            if (_transaccion == null && !ConexionPermanente)
            {
                using (var oConn = new SqlConnection(_cadenaConexion))
                {
                    oConn.Open();
                    valorCampo = DameValorCampo(oConn, null, sql, prmtrs, property);
                    oConn.Close();
                }
            }
            else
            {
                lock (_bloqueo)
                {
                    valorCampo = DameValorCampo(_conexionSql, _transaccion, sql, prmtrs, property);
                }
            }

            // When the value is read under the lock, the trace reads _trazaSql's last date and duration
            // without holding the lock.
            if (log && bkj.SqlTraceActivo)
            {
                var sqlInfo = sql;
                if (prmtrs != null && prmtrs.Length > 0)
                {
                    // Parameters are replaced from the highest index down. With eleven parameters,
                    // @p10 is replaced before @p1, so @p1 cannot match inside @p10 first.
                    for (var i = prmtrs.Length - 1; i >= 0; i--)
                    {
                        sqlInfo = Regex.Replace(sqlInfo, $@"@p{i}", prmtrs[i].ToSqlString(), RegexOptions.IgnoreCase);
                    }
                }

                bkj.AddSqlTraceItem(new TracerSQLItem
                {
                    Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_DameValorCampo,
                    Fecha = _trazaSql.LastDate,
                    Duracion = _trazaSql.LastDuration,
                    Descrip = sqlInfo,
                    Detalles = sqlInfo
                });
            }
        }
        catch (Exception ex)
        {
            var err = ProcesaError(ex);
            bkj.Trace(TracerOrigen.TAdoError, LexicoOculto.Cache.ModuleAssigned, LexicoOculto.Sistema.NoEjecutaDameValorCampo, ex);

            if (bkj.SqlTraceActivo)
            {
                var sqlInfo = sql;
                if (prmtrs != null && prmtrs.Length > 0)
                {
                    for (var i = prmtrs.Length - 1; i >= 0; i--)
                    {
                        sqlInfo = Regex.Replace(sqlInfo, $@"@p{i}", prmtrs[i].ToSqlString(), RegexOptions.IgnoreCase);
                    }
                }

                bkj.AddSqlTraceItem(new TracerSQLItem
                {
                    Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_DameValorCampo,
                    Fecha = _trazaSql.LastDate,
                    Duracion = _trazaSql.LastDuration,
                    Descrip = sqlInfo,
                    Detalles = err
                });
            }

            // A null result here marks a failure. A successful empty read instead yields a Valor
            // holding null.
            valorCampo = null;
        }

        return valorCampo;
    }

    public Valor DameValorCampo(string sql)
    {
        return DameValorCampo(sql, (Valor[])null);
    }

    public Valor DameValorCampo(string sql, string propiedad)
    {
        return DameValorCampo(sql, propiedad, true);
    }

    public Valor DameValorCampo(string sql, string property, bool log)
    {
        return DameValorCampo(sql, null, property, log);
    }

    private Valor DameValorCampo(SqlConnection connection, SqlTransaction transaction, string sql, Valor[] argPrmtrs, string colName = null)
    {
        Valor valorCampo = new (null);
        // Retries happen only outside a transaction (TranCount 0). Inside one, the first failure
        // is final. With _maxReintentos = 3, at most four attempts are made.
        var intentosSqlScalarPosibles = _nivelTransaccion == 0 ? _maxReintentos : 0;

        while (intentosSqlScalarPosibles >= 0)
        {
            try
            {
                AuditarSesion(connection, transaction);
                OptionSetCore(connection, transaction, false);
                using (SqlCommand oCmd = new(sql, connection, transaction))
                {
                    oCmd.CommandTimeout = CommandTimeOut;
                    if (argPrmtrs != null)
                    {
                        for (var i = 0; i < argPrmtrs.Length; i++)
                        {
                            oCmd.Parameters.AddFromValor($@"@p{i}", argPrmtrs[i]);
                        }
                    }

                    using (var oLector = oCmd.ExecuteReader())
                    {
                        var value = (object) null;
                        if (oLector.Read())
                        {
                            // With no column name, the result is the first column of the first
                            // row.
                            if (colName == null)
                                return new Valor(oLector[0]);

                            // Names are compared case-insensitively. If several columns match, the
                            // last one wins. If none matches, or the matched value is null, column
                            // 0 is used.
                            for (var i = 0; i < oLector.FieldCount; i++)
                            {
                                if (oLector.GetName(i).ToLower().Equals(colName.ToLower()))
                                    value = oLector[i];
                            }

                            if (value == null)
                                value = oLector[0];
                        }

                        oLector.Close();

                        // When the reader has no rows, value stays null and a Valor wrapping null
                        // is returned.
                        return new Valor(value);
                    }
                }
            }
            catch (Exception err)
            {
                // Only errors recognised by EsErrorReintentable are retried, after waiting _esperaReintento
                // milliseconds. Any other error ends the loop at once.
                if (EsErrorReintentable(err))
                {
                    intentosSqlScalarPosibles--;
                    Thread.Sleep(_esperaReintento);
                }
                else
                {
                    intentosSqlScalarPosibles = -1;
                }

                if (intentosSqlScalarPosibles < 0)
                {
                    throw new Exception(LexicoOculto.Sistema.MsgSQLTRanFallo + err.Message + LexicoOculto.Sistema.MsgSQLTranSQLVal + sql, err);
                }
            }
            finally
            {
                // The finally block runs blb after every attempt, including attempts that return
                // from inside the using blocks.
                OptionSetCore(connection, transaction, true);
            }
        }

        // Each pass of the loop returns, throws or retries. This line is reached only when the
        // loop never runs, for example when _maxReintentos is negative.
        return valorCampo;
    }
    #endregion IEjecución de Store Procedures

    #region IConexion properties
    public IVB6Collection<ICampoClaveCollection> Estructuras => _estructuras;
    public IVB6Collection<string> CadenasDefault => _cadenasDefault;
    public ETipoLicencia TipoLicencia => blv;
    public int DiasCaduca => blx;
    public string AppActual => Sesion.Application.Title;
    public string AppPath => Sesion.Application.Path;
    public string UsuarioActual => _usuario;
    public string LoginActual => _login;
    public string PwdActual => _password;    
    public int IdEmpleado => _idEmpleado;
    /// <summary>
    /// Reading this requires the Empleados table to be present in _cacheSesion with at least one row. Before
    /// the first cache load it throws.
    /// </summary>
    public bool EsAdmonUser => (bool)_cacheSesion.Tables[LexicoOculto.Cache.Empleados].Rows[0][LexicoOculto.Cache.EsAdministrador];
    public int IdDepartamento => Sesion.IdDepartamento;
    /// <summary>
    /// IdDelegacion, IdEmpresa and IdCalendario read bkk directly, whereas Sesion resolves bkk on
    /// first use.
    /// </summary>
    public int IdDelegacion => bkk.IdDelegacion;
    public int IdEmpresa => bkk.IdEmpresa;
    public int IdCalendario => bkk.IdCalendario;
    public int SpId => _spId;
    public int TranCount => _nivelTransaccion;
    /// <summary>
    /// Checks only that the shared connection field is set, not that the connection is open.
    /// </summary>
    public bool ConexionOk => _conexionSql != null;
    public string DateFormat => bkk.DateFormat;
    public string BDAActual => _baseDatos;
    public string SRVActual => _servidor;

    public DateTime Time => DateTime.Now;
    public int CommandTimeOut
    {
        get => _commandTimeOut;
        set => _commandTimeOut = value;
    }
    public string ConnectionString => _cadenaConexion;
    /// <summary>
    /// Clearing _ultimoErrorSql at the start of each operation makes this count refer only to the
    /// latest operation.
    /// </summary>
    public int ErroresCount => _ultimoErrorSql != null ? _ultimoErrorSql.Errors.Count : 0;

    public bool SeguridadWindows => _seguridadWindows;

    public bool Exclusiva => bly;
    public bool Desconectando => _desconectando;
    public EProductoLicencia ProductoLicencia => blw;
    public bool Bloqueada => bmo;
    public bool Reconectando => bmp;
    #endregion

} //class
