/*
 * Runs SQL text and stored procedures against SQL Server for the Conexion class, returning
 * recordsets, single values or success flags. Each public query entry point either opens a
 * short-lived SqlConnection from _cadenaConexion, when there is no open transaction and the
 * connection is not permanent, or runs under the _bloqueo lock on the shared _conexionSql and
 * _transaccion. The private EjecutaStoreResult and OpenResultSet overloads do the work inside a
 * retry loop: at transaction level 0 they retry errors that EsErrorReintentable accepts, up to
 * _maxReintentos times with a _esperaReintento pause, and inside a transaction they try once.
 * Placeholders __PARAM_n in SQL text are renamed to positional parameters before binding, and the
 * same placeholders are replaced by literal values in the trace text when bkj.SqlTraceActivo is
 * on. Most public methods report failures through ProcesaError and bkj.Trace and return null or
 * false instead of throwing.
 */
using DraviVex;
using DraviVex.VBA;
using TorvoDex;
using LorlaRo;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection.Metadata;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using static LorlaRo.CUtil;

namespace DraviVex
{
    internal partial class Conexion : IConexion
    {
        #region IConexion Members
        /// <summary>
        /// Runs the stored procedure nombre and returns its first result set as an IRecordSet, with
        /// values read back from the command written into parametros (hence the ref). Any exception
        /// is logged and turned into a null return, so callers must check the result before using
        /// it.
        /// </summary>
        public IRecordSet EjecutaStoreResult(string nombre, ref Valor[] parametros, IVB6Collection<Valor> colParametros = null)
        {
            // Declared before the try so both the success trace and the error trace can read it;
            // the private overload fills it only when tracing is on and the run succeeds.
            string parametrosStr = string.Empty;
            try
            {
                // Reset at the start of every call, so the last error refers only to this call.
                _ultimoErrorSql = null;
                IRecordSet rs;
                // With no transaction and no permanent connection, each call gets its own
                // connection, which is why this branch takes no lock.
                if (_transaccion == null && 
                    !ConexionPermanente)
                {
                    using (SqlConnection conn = 
                        new SqlConnection(_cadenaConexion))
                    {
                        conn.Open();
                        rs = EjecutaStoreResult(
                            conn, 
                            null,
                            nombre, 
                            ref parametros, 
                            colParametros, 
                            ref parametrosStr);
                        conn.Close();
                    }
                }
                else
                {
                    // The shared connection and transaction can be reached from several callers,
                    // so commands on them are serialized by _bloqueo.
                    lock (_bloqueo)
                    {
                        rs = EjecutaStoreResult(
                            _conexionSql, 
                            _transaccion,
                            nombre, 
                            ref parametros, 
                            colParametros, 
                            ref parametrosStr);
                    }
                }
                // Date and duration come from _trazaSql as it was last updated, not from values
                // measured here.
                if (bkj.SqlTraceActivo)
                {
                    bkj.AddSqlTraceItem(new TracerSQLItem
                    {
                        Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_EjecutaStoreResult,
                        Fecha = _trazaSql.LastDate,
                        Duracion = _trazaSql.LastDuration,
                        Descrip = nombre,
                        Detalles = parametrosStr
                    });
                }
                return rs;
            }
            catch (Exception ex)
            {
                // The text ProcesaError returns is appended to the trace details so the entry
                // shows both the parameters and the error.
                string strError = ProcesaError(ex);
                bkj.Trace(
                    TracerOrigen.TAdoError,
                    "TERP",
                    "EjecutaStoreResult",
                    ex);
                if (bkj.SqlTraceActivo)
                {
                    bkj.AddSqlTraceItem(new TracerSQLItem
                    {
                        Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_EjecutaStoreResult,
                        Fecha = _trazaSql.LastDate,
                        Duracion = _trazaSql.LastDuration,
                        Descrip = nombre,
                        Detalles = parametrosStr + Environment.NewLine + strError
                    });
                }
                return null;
            }
        }
        /// <summary>
        /// Does the real work for the public overload on a connection the caller already opened,
        /// and with the caller's transaction when there is one. Exceptions are rethrown once
        /// retries are used up, so the public overload's catch does the logging.
        /// </summary>
        private IRecordSet EjecutaStoreResult(
            SqlConnection connection, 
            SqlTransaction transaction,
            string nombre, 
            ref Valor[] parametros,
            IVB6Collection<Valor> colParametros, ref string parametrosStr)
        {
            IRecordSet rs = null;
            // Retries apply only outside a transaction. With _maxReintentos = 3 the loop runs with
            // retryCount 3, 2, 1 and 0, so at most four attempts, and the exception leaves when
            // the count drops to -1; inside a transaction the count starts at 0 and one failure
            // ends the loop.
            int retryCount = _nivelTransaccion == 0 ? _maxReintentos : 0;
            while (retryCount >= 0)
            {
                try
                {
                    // The trace text is only built when tracing is on, starting with exec and the
                    // procedure name and adding one assignment per bound parameter.
                    StringBuilder? sb = null;
                    if (bkj.SqlTraceActivo)
                    {
                        sb = new StringBuilder();
                        sb.Append($"exec {nombre}");
                    }
                    // The handler is attached per attempt and removed in finally, so a retry or a
                    // later call does not register it twice.
                    connection.InfoMessage += OnSQLInfoMessage;
                    _ultimoMensajeInfo = null;
                    // These three calls run on the same connection and transaction before the
                    // command; OptionSetCore with false here is paired with the call with true in
                    // finally.
                    TransaccionErp(connection, transaction);
                    AuditarSesion(connection, transaction);
                    OptionSetCore(connection, transaction, false);
                    using (SqlCommand cmd = new SqlCommand(
                        nombre, 
                        connection, 
                        transaction))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = _commandTimeOut;
                        try
                        {
                            // A nombre that starts with select, ignoring leading spaces and case,
                            // runs as plain text with no parameters loaded; for example "  SELECT
                            // 1" takes this branch.
                            if (nombre.Trim().ToLower().StartsWith("select"))
                            {
                                cmd.CommandType = CommandType.Text;
                            }
                            else
                            {
                                // After CargaParametrosStore fills cmd.Parameters, index 0 gets no
                                // input value and is only read back into parametros[0] after the
                                // run, so binding starts at 1.
                                CargaParametrosStore(cmd);
                                // Position i of parametros feeds cmd.Parameters[i], so the
                                // caller's array must be laid out in the parameter order the
                                // command holds.
                                for (int i = 1; i < cmd.Parameters.Count; i++)
                                {
                                    string strVal = "NULL";
                                    // The trailing comma separates trace lines and is left off for
                                    // the last parameter.
                                    string clave = i < cmd.Parameters.Count - 1
                                        ? ","
                                        : "";
                                    // A null or empty Valor is sent as DBNull.Value and shown as
                                    // NULL in the trace.
                                    if (parametros[i] is not null &&
                                        !parametros[i].IsEmpty())
                                    {
                                        cmd.Parameters[i].Value = parametros[i].ToObject();
                                        strVal = parametros[i].ToSqlString();
                                    }
                                    else
                                    {
                                        cmd.Parameters[i].Value = DBNull.Value;
                                        strVal = "NULL";
                                    }
                                    if (sb != null)
                                    {
                                        sb.AppendLine(
                                            $"select @{cmd.Parameters[i].ParameterName} = {strVal}{clave}");
                                    }
                                }
                                // Removes declared parameters from the end until the command holds
                                // no more than parametros.Length; with 5 declared and an array of
                                // 3, the last two are dropped.
                                while (parametros.Length < cmd.Parameters.Count)
                                {
                                    cmd.Parameters.RemoveAt(cmd.Parameters.Count - 1);
                                }
                            }
                        }
                        catch (InvalidOperationException)
                        {
                            // If loading or binding parameters throws InvalidOperationException,
                            // nombre is run as plain SQL text with whatever parameters the command
                            // already holds.
                            cmd.CommandType = CommandType.Text;
                        }
                        // The adapter fills every result set into the DataSet; none at all is
                        // turned into an exception, which then goes through the same retry
                        // decision as any other error.
                        DataSet ds = new DataSet();
                        using (SqlDataAdapter ada = new SqlDataAdapter(cmd))
                        {
                            ada.Fill(ds);
                        }

                        if (ds.Tables.Count < 1)
                            throw new Exception($"Se ha producido un error recuperando el recordset para el procedimiento almacenado {nombre}");

                        // A text command has no parameters to read back.
                        if (parametros != null &&
                            parametros.Length > 0 &&
                            cmd.Parameters.Count > 0)
                        {
                            // Output values are copied back only after the fill, because the
                            // adapter has then run the command.
                            parametros[0] = new Valor(cmd.Parameters[0].Value);
                        }
                        // Every bound position is replaced by a new Valor built from the
                        // parameter's current value, input-only ones included.
                        for (int i = 1; i < cmd.Parameters.Count; i++)
                        {
                            parametros[i] = new Valor(cmd.Parameters[i].Value);
                        }

                        // The recordset comes from GalmeTix scoped services and is built from the
                        // DataSet alone, with no SQL text or parameters attached, unlike the text
                        // query path.
                        rs = DraviVex.GalmeTix.Current.GetScopedService<IRecordSet>();
                        rs.Inicializa(ds, null, null);
                    }
                    // A non-empty blb is run as text on the same connection and transaction after
                    // the recordset is built, and before the method returns.
                    if (!string.IsNullOrEmpty(blb))
                    {
                        using (SqlCommand cmd = new SqlCommand(blb, connection, transaction))
                        {
                            cmd.CommandType = CommandType.Text;

                            cmd.ExecuteNonQuery();
                        }
                    }

                    if (sb != null)
                    {
                        // The trace text reaches the caller only on success; on failure
                        // parametrosStr keeps the value it had before.
                        parametrosStr = sb.ToString();
                    }

                    return rs;
                }
                catch (Exception ex)
                {
                    // Retryable errors use up one retry and wait before the next attempt; any
                    // other error sets the count to -1 so the exception leaves at once.
                    if (EsErrorReintentable(ex))
                    {
                        retryCount--;
                        Thread.Sleep(_esperaReintento);
                    }
                    else
                        retryCount = -1;

                    // A bare throw keeps the original exception and stack for the public method's
                    // catch.
                    if (retryCount < 0)
                        throw;
                }
                finally
                {
                    // Runs after each attempt, the successful return included, so options and the
                    // info handler are restored even on error.
                    OptionSetCore(connection, transaction, true);
                    connection.InfoMessage -= OnSQLInfoMessage;
                }
            }

            return null;
        }

        /// <summary>
        /// Calls the procedure named tabla + _ActualizaCampos with values in a fixed order and,
        /// when actualizarPropiedades is true, copies the values that come back into the matching
        /// properties. Returns false, after logging, on any exception, including a duplicate key.
        /// </summary>
        public bool EjecutaUpdate(
            string tabla,
            ICampoClaveCollection propiedades,
            object obsoletoobj,
            bool actualizarPropiedades = true,
            bool obsoletobool1 = false,
            bool obsoletobool2 = false)
        {
            string parametrosStr = string.Empty;
            try
            {
                // Keys are compared ignoring case, so two properties whose keys differ only in
                // case make Add throw, and the method returns false.
                Dictionary<string, Valor> mapPropiedades = 
                    new Dictionary<string, Valor>(
                        StringComparer.OrdinalIgnoreCase);
                // The exec prefix is part of the text handed to EjecutaStore and of the trace
                // description.
                string storeName = "exec " + tabla + "_ActualizaCampos";
                // The empty key holds a leading false at position 0, so field values start at
                // index 1, which is where the copy-back loop starts.
                mapPropiedades.Add(string.Empty, new Valor(false));
                // Separate passes fix the order: _Previo values of Where fields, then Id, then
                // associateId, then the rest. For properties Id (Where) and Nombre the keys are
                // "", Id_Previo, Id, Nombre.
                foreach (ICampoClave codign in propiedades)
                {
                    if (codign.Where)
                        mapPropiedades.Add(codign.Key + "_Previo", codign.Previous);
                }

                foreach (ICampoClave codign in propiedades)
                {
                    // This comparison is case-sensitive, so a key spelled id is not taken here and
                    // falls into the last pass.
                    if (codign.Key == "Id")
                        mapPropiedades.Add(codign.Key, codign.Value);
                }
                foreach (ICampoClave codign in propiedades)
                {
                    if (codign.Key == "associateId")
                        mapPropiedades.Add(codign.Key, codign.Value);
                }
                foreach (ICampoClave codign in propiedades)
                {
                    string nombreCampo = codign.Key;
                    // Bloqueado, DocBorrador, Id, associateId and properties marked Ignorar are
                    // left out of the general pass; Id and associateId were already added above.
                    if (!(nombreCampo == "Bloqueado") &&
                        !(nombreCampo == "DocBorrador") &&
                        !(nombreCampo == "Id") &&
                        !(nombreCampo == "associateId") &&
                        !codign.Ignorar)
                        mapPropiedades.Add(codign.Key, codign.Value);
                }
                // Both arrays come from the same dictionary, so vals[i] is the value for keys[i].
                Valor[] vals = mapPropiedades.Values.ToArray();
                string[] keys = mapPropiedades.Keys.ToArray();
                // vals is passed by ref and read back below position by position.
                bool flag = EjecutaStore(storeName, ref vals, ref parametrosStr);
                if (flag && actualizarPropiedades)
                {
                    // For each returned position the first non-ignored property with exactly that
                    // key gets the value; _Previo keys and the leading entry normally match no
                    // property and are skipped.
                    for (int index = 1; index < mapPropiedades.Count; ++index)
                    {
                        ICampoClave propiedad = null;
                        foreach (ICampoClave codign2 in propiedades)
                        {
                            if (!codign2.Ignorar && keys[index] == codign2.Key)
                            {
                                propiedad = codign2;
                                break;
                            }
                        }
                        if (propiedad != null)
                            propiedad.Values = vals[index];
                    }
                }
                if (bkj.SqlTraceActivo)
                {
                    bkj.AddSqlTraceItem(new TracerSQLItem
                    {
                        Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_EjecutaUpdate,
                        Fecha = _trazaSql.LastDate,
                        Duracion = _trazaSql.LastDuration,
                        Descrip = "exec " + tabla + "_ActualizaCampos",
                        Detalles = parametrosStr
                    });
                }
                return flag;
            }
            catch (Exception ex)
            {
                string strError = ProcesaError(ex);
                bkj.Trace(
                    TracerOrigen.TAdoError, 
                    "TERP", 
                    "EjecutaUpdate",
                    ex);
                if (bkj.SqlTraceActivo)
                {
                    bkj.AddSqlTraceItem(new TracerSQLItem()
                    {
                        Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_EjecutaUpdate,
                        Fecha = _trazaSql.LastDate,
                        Duracion = _trazaSql.LastDuration,
                        Descrip = "exec " + tabla + "_ActualizaCampos",
                        Detalles = parametrosStr + Environment.NewLine + strError
                    });
                }
                return false;
            }
        }

        /// <summary>
        /// EsBoolean, EsCadena, EsNumerico and EsTipoFecha map a field type to a category;
        /// EsNumerico is the only one that accepts two types, integer and decimal.
        /// </summary>
        public bool EsBoolean(EICampoTipo tipo)
        {
            return tipo == EICampoTipo.ETipoBooleano;
        }

        public bool EsCadena(EICampoTipo tipo)
        {
            return tipo == EICampoTipo.ETipoString;
        }

        public bool EsNumerico(EICampoTipo tipo)
        {
            return tipo == EICampoTipo.ETipoNumeroEntero ||
                tipo == EICampoTipo.ETipoNumeroDecimal;
        }

        public bool EsTipoFecha(EICampoTipo tipo)
        {
            return tipo == EICampoTipo.ETipoFechaHora;
        }

        /// <summary>
        /// The shorter ExecuteSql overloads discard the outputs they do not return and end in the
        /// full overload with limpiarErrores set to true.
        /// </summary>
        public bool ExecuteSql(string sentenciaSql, Valor[] parametros) => 
            ExecuteSql(sentenciaSql, parametros, out var _, out var _, out var _);

        public bool ExecuteSql(string sentenciaSql, Valor[] parametros, out string errorString) => 
            ExecuteSql(sentenciaSql, parametros, out errorString, out var _, out var _);

        public bool ExecuteSql(string sentenciaSql, Valor[] parametros, out string errorString, out int errorNumber) => 
            ExecuteSql(sentenciaSql, parametros, out errorString, out errorNumber, out var _);

        public bool ExecuteSql(
            string sentenciaSql,
            Valor[] parametros,
            out string errorString,
            out int errorNumber,
            out int rowNumber) =>
            this.ExecuteSql(sentenciaSql, parametros, out errorString, out errorNumber, out rowNumber, true);

        /// <summary>
        /// Runs sentenciaSql with parametros through ExecuteSqlConn and returns its result. On an
        /// exception errorString holds the ProcesaError text, errorNumber and rowNumber are 0, and
        /// the result is false.
        /// </summary>
        public bool ExecuteSql(
          string sentenciaSql,
          Valor[] parametros,
          out string errorString,
          out int errorNumber,
          out int rowNumber,
            bool limpiarErrores = true)
        {
            bool res;
            try
            {
                _ultimoErrorSql = null;
                // Same choice as the other entry points: a private connection per call, or the
                // shared one under the lock.
                if (_transaccion == null && 
                    !ConexionPermanente)
                {
                    using (SqlConnection conn = 
                        new SqlConnection(_cadenaConexion))
                    {
                        conn.Open();
                        res = ExecuteSqlConn(conn, null, parametros, sentenciaSql, out errorString, out errorNumber, out rowNumber, limpiarErrores);
                        conn.Close();
                    }
                }
                else
                {
                    lock (_bloqueo)
                    {
                        res = ExecuteSqlConn(_conexionSql, _transaccion, parametros, sentenciaSql, out errorString, out errorNumber, out rowNumber, limpiarErrores);
                    }
                }
                if (bkj.SqlTraceActivo)
                {
                    string txt = sentenciaSql;
                    // Placeholders are replaced from the highest index down so __PARAM_10 is
                    // replaced before __PARAM_1; in ascending order __PARAM_1 would also match the
                    // start of __PARAM_10 and leave a stray 0 after the value.
                    if (parametros != null && parametros.Length != 0)
                    {
                        for (int i = parametros.Length - 1; i >= 0; i--)
                        {
                            txt = Regex.Replace(txt, $@"__PARAM_{i}", parametros[i].ToSqlString(), RegexOptions.IgnoreCase);
                        }
                    }
                    bkj.AddSqlTraceItem(new TracerSQLItem
                    {
                        Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_ExecuteSql,
                        Fecha = _trazaSql.LastDate,
                        Duracion = _trazaSql.LastDuration,
                        Descrip = txt,
                        Detalles = txt
                    });
                }
                return res;
            }
            catch (Exception ex)
            {
                // The out values must be assigned on this path too; the numbers are reported as 0
                // because no server value is available here.
                errorString = ProcesaError(ex);
                bkj.Trace(
                    TracerOrigen.TAdoError,
                    "TERP",
                    "ExecuteSql",
                    ex);
                errorNumber = 0;
                rowNumber = 0;
                if (bkj.SqlTraceActivo)
                {
                    string txt = sentenciaSql;
                    if (parametros != null && parametros.Length != 0)
                    {
                        for (int i = parametros.Length - 1; i >= 0; i--)
                        {
                            txt = Regex.Replace(txt, $@"__PARAM_{i}", parametros[i].ToSqlString(), RegexOptions.IgnoreCase);
                        }
                    }
                    bkj.AddSqlTraceItem(new TracerSQLItem
                    {
                        Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_ExecuteSql,
                        Fecha = _trazaSql.LastDate,
                        Duracion = _trazaSql.LastDuration,
                        Descrip = txt,
                        Detalles = errorString
                    });
                }
                return false;
            }
        }

        /// <summary>
        /// Overloads without values pass a null parameter array, so the text is run with nothing to
        /// bind.
        /// </summary>
        public bool ExecuteSql(string sentenciaSql) => 
            ExecuteSql(sentenciaSql, out var _, out var _, out var _);

        public bool ExecuteSql(string sentenciaSql, out string errorString) => 
            ExecuteSql(sentenciaSql, out errorString, out var _, out var _);

        public bool ExecuteSql(string sentenciaSql, out string errorString, out int errorNumber) => 
            ExecuteSql(sentenciaSql, out errorString, out errorNumber, out var _);

        public bool ExecuteSql(
          string sentenciaSql,
          out string errorString,
          out int errorNumber,
          out int rowNumber) =>
          ExecuteSql(sentenciaSql, out errorString, out errorNumber, out rowNumber, true);

        public bool ExecuteSql(
          string sentenciaSql, 
          out string errorString, 
          out int errorNumber,
          out int rowNumber, 
          bool limpiarErrores = true) =>
            this.ExecuteSql(sentenciaSql, null,
                out errorString, 
                out errorNumber, 
                out rowNumber, 
                limpiarErrores);

        /// <summary>
        /// Returns whether a query returns at least one row. Without where it looks for a row whose
        /// campo equals valor; a non-empty where is run as the whole query text, not as a clause.
        /// </summary>
        public bool Existe(string campo, Valor valor, string tabla, string where = null)
        {
            IRecordSet rs = null;
            if (string.IsNullOrEmpty(where))
            {
                // campo and tabla are written into the text as they are; only valor is sent as a
                // parameter.
                rs = OpenResultSet($"select top 1 {campo} from {tabla} where {campo} = __PARAM_0", new[] { valor });
            }
            else
            {
                rs = OpenResultSet(where);
            }
            return !rs.EOF;
        }

        /// <summary>
        /// Reports whether a database object named nombre exists, caching the answer per name so
        /// each name is queried at most once while the entry stays cached. Errors are logged and
        /// reported as false.
        /// </summary>
        public bool ExisteSqlObj(string nombre)
        {
            try
            {
                if (_cacheExisteSqlObj.ContainsKey(nombre))
                    return _cacheExisteSqlObj[nombre];

                // Goes through the private EjecutaStoreResult that returns one value, so this runs
                // as query text with nombre bound as its first value; the answer is whether that
                // value differs from 0.
                Valor res = EjecutaStoreResult("select object_id(__PARAM_0)", new Valor[] { nombre });
                _cacheExisteSqlObj.Add(nombre, res != 0);
                return _cacheExisteSqlObj[nombre];
            }
            catch (Exception ex)
            {
                ProcesaError(ex);
                bkj.Trace(
                    TracerOrigen.TAdoError,
                    "TERP",
                    "ExisteSqlObj",
                    ex);
                return false;
            }
        }

        /// <summary>
        /// Updates the non-Where properties of rows in tabla matching the where text. For non-Where
        /// properties A and B the statement is update tabla set A = __PARAM_0,B = __PARAM_1 where
        /// followed by the where text, with blank values sent as DBNull.
        /// </summary>
        public bool GuardaOtrasProp(string where, ICampoClaveCollection propiedades, string tabla)
        {
            string statement = "update {0} set {1} where {2}";
            StringBuilder columnaSql = new StringBuilder();
            List<Valor> vals = new List<Valor>();
            try
            {
                foreach (ICampoClave campo in propiedades)
                {
                    if (!campo.Where)
                    {
                        Valor val = campo.Value.IsBlank() ? DBNull.Value : campo.Value;
                        columnaSql.Append($"{campo.Key} = __PARAM_{vals.Count},");
                        vals.Add(val);
                    }
                }
                // Trims the last comma; when no property qualifies nothing is run and the result
                // is true.
                string ins = columnaSql.ToString().TrimEnd(',');
                if (ins.Length == 0)
                {
                    return true;
                }

                // tabla, the column list and where are format arguments, so braces inside them are
                // not read as format items.
                statement = string.Format(statement, tabla, ins, where);

                string strError = string.Empty;
                if (!ExecuteSql(statement, vals.ToArray(), out strError))
                {
                    // A false result becomes an exception so the catch below logs it and returns
                    // false.
                    throw new Exception(strError);
                }
                return true;
            }
            catch (Exception ex)
            {
                ProcesaError(ex);
                bkj.Trace(
                    TracerOrigen.TAdoError,
                    "TERP",
                    "GuardaOtrasProp",
                    ex);
                return false;
            }
        }

        /// <summary>
        /// Inserts one row into tabla from the properties that are Updatable and not empty. For
        /// properties A and C qualifying the statement is insert tabla (A,C) values
        /// (__PARAM_0,__PARAM_1); with none qualifying nothing runs and the result is true.
        /// </summary>
        public bool Insert(string tabla, ICampoClaveCollection propiedades, bool acualizarPropiedades = false, bool obsoleto = false, string? usuario = null, string? orden = null)
        {
            // The doubled braces survive interpolation as {0} and {1} for the string.Format call
            // below, while tabla is written in directly.
            string statement = $"insert {tabla} ({{0}}) values ({{1}})";
            StringBuilder columnaSql = new StringBuilder();
            StringBuilder valorSql = new StringBuilder();
            List<Valor> vals = new List<Valor>();
            try
            {
                foreach (ICampoClave campo in propiedades)
                {
                    if (campo.Updatable && !campo.Value.IsEmpty())
                    {
                        columnaSql.Append($"{campo.Key}" + ",");
                        valorSql.Append($"__PARAM_{vals.Count},");
                        vals.Add(campo.Value);
                    }
                }
                string inscol = columnaSql.ToString().TrimEnd(',');
                string insval = valorSql.ToString().TrimEnd(',');
                if (inscol.Length == 0)
                {
                    return true;
                }

                statement = string.Format(statement, inscol, insval);

                string strError = string.Empty;
                if (!ExecuteSql(statement, vals.ToArray(), out strError))
                {
                    throw new Exception(strError);
                }
                return true;
            }
            catch (Exception ex)
            {
                ProcesaError(ex);
                bkj.Trace(
                    TracerOrigen.TAdoError,
                    "TERP", 
                    "Insert", 
                    ex);
                return false;
            }
        }

        /// <summary>
        /// Checks the UsuarioCon rows for the current instance and app and may register a session.
        /// A row on the first query returns false; otherwise a row on the second query either asks
        /// the user, or with messages off goes ahead, inserts a row and sets Principal, returning
        /// true unless a statement fails. No row on the second query returns true without inserting
        /// anything.
        /// </summary>
        public bool Sesion_Verifica(string token, bool mostrarMensajes = true)
        {
            bool esCorrecto = true;
            string sql = @"select 1 from UsuarioCon where Usuario = __PARAM_0 and Instancia = __PARAM_1 and App = __PARAM_2";
            // The single value from the private EjecutaStoreResult is cast to int; a value above 0
            // means the query found a row.
            int final = (int)EjecutaStoreResult(sql, new Valor[] { _idSesionDatos, _usuario, AppActual });
            if (final > 0)
            {
                // Si tiene ya una sesión registrada en la App que quiere abrir.
                if (mostrarMensajes)
                {
                    _ = Interaction.MsgBox(Traducir(18995,
                                @"No puede establecer la sesión para ""__PARAM_0"" porque Ahora tiene ua sesión abierta en esta App.")
                                .Sprintf(AppActual), VbMsgBoxStyle.vbExclamation, "Ahora");
                }

                esCorrecto = false;
            }
            else
            {
                sql = @"select 1 from UsuarioCon where Instancia = __PARAM_1 and App = __PARAM_2";
                final = (int)EjecutaStoreResult(sql, new Valor[] { _idSesionDatos, _usuario, AppActual });
                // Short-circuit order means the question is only shown when a row was found and
                // messages are on; with messages off a found row goes on to the insert.
                if (final > 0 && mostrarMensajes &&
                    Interaction.MsgBox(Traducir(18994, "Atención:\nTiene ya una sesión abierta con \"__PARAM_0\" en el programa. ¿Continuar?").Sprintf(AppActual), VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbInformation, "Ahora") == VbMsgBoxResult.vbNo)
                {
                    return false;
                }
            }

            // Only reached with a row found by the second query, since the first query's row sets
            // esCorrecto to false.
            if (final > 0 &&
                esCorrecto)
            {
                string errStr = null;
                string dato = Traducir(18999, "Sesión en __PARAM_0.").Sprintf(Environment.MachineName);
                sql = @"insert into UsuarioCon (Usuario, Usuario_SPID, Usuario_Html5, Escaner, Principal, Fecha, App, Instancia) values (__PARAM_0,__PARAM_1,__PARAM_2,__PARAM_3,NULL,getdate(),NULL,__PARAM_4)";
                if (!ExecuteSql(sql, new Valor[] { dato, AppActual, _usuario, _idSesionDatos }, out errStr))
                {
                    if (mostrarMensajes)
                    {
                        _ = Interaction.MsgBox(Traducir(18993, "Error al establecer la sesión:") + Constants.vbCrLf + errStr, VbMsgBoxStyle.vbCritical, "Error");
                    }

                    return false;
                }
                sql = @"update UsuarioCon set Principal = 1, Usuario_SPID = __PARAM_0 where Instancia = __PARAM_1 and App = __PARAM_2";
                if (!ExecuteSql(sql, new Valor[] { _idSesionDatos, _usuario, AppActual }, out errStr))
                {
                    if (mostrarMensajes)
                    {
                        _ = Interaction.MsgBox(Traducir(18993, "Error al establecer la sesión:"), VbMsgBoxStyle.vbCritical, "Error");
                    }

                    return false;
                }

                // Set to 0 so the final comparison reports success after both statements ran.
                final = 0;
            }
            return final == 0;
        }

        /// <summary>
        /// Same reset the query entry points do at their start.
        /// </summary>
        public void LimpiaErrores()
        {
            _ultimoErrorSql = null;
        }

        /// <summary>
        /// The box title is the translated Error en: text followed by origen, a dot and metodo.
        /// </summary>
        public VbMsgBoxResult MsgError(string origen, string metodo, string errorStr, int errorNum = 0, VbMsgBoxStyle estilo = VbMsgBoxStyle.vbCritical)
        {
            return Interaction.MsgBox(errorStr, estilo, Traducir(213, "Error en: ") + origen + "." + metodo);
        }

        /// <summary>
        /// Runs the query text consulta with parametros and returns its result sets as an
        /// IRecordSet, or null after logging when it fails.
        /// </summary>
        public IRecordSet OpenResultSet(string consulta, Valor[] parametros)
        {
            IRecordSet res;
            try
            {
                _ultimoErrorSql = null;
                if (_transaccion == null && 
                    !ConexionPermanente)
                {
                    using (SqlConnection conn = 
                        new SqlConnection(_cadenaConexion))
                    {
                        conn.Open();
                        res = OpenResultSet(conn, null, consulta, parametros);
                        conn.Close();
                    }
                }
                else
                {
                    // Queries on the shared connection are serialized with the other commands run
                    // on it.
                    lock (_bloqueo)
                    {
                        res = OpenResultSet(_conexionSql, _transaccion, consulta, parametros);
                    }
                }
                if (bkj.SqlTraceActivo)
                {
                    string txt = consulta;
                    if (parametros != null && parametros.Length != 0)
                    {
                        // Descending order keeps __PARAM_1 from matching the start of __PARAM_10
                        // when the trace text is built.
                        for (int i = parametros.Length - 1; i >= 0; i--)
                        {
                            txt = Regex.Replace(txt, $@"__PARAM_{i}", parametros[i].ToSqlString(), RegexOptions.IgnoreCase);
                        }
                    }
                    bkj.AddSqlTraceItem(new TracerSQLItem
                    {
                        Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_OpenResultset,
                        Fecha = _trazaSql.LastDate,
                        Duracion = _trazaSql.LastDuration,
                        Descrip = txt,
                        Detalles = txt
                    });
                }
                return res;
            }
            catch (Exception ex)
            {
                string strError = ProcesaError(ex);
                bkj.Trace(
                    TracerOrigen.TAdoError,
                    "TERP", 
                    "OpenResultSet", 
                    ex);
                if (bkj.SqlTraceActivo)
                {
                    string txt = consulta;
                    if (parametros != null && parametros.Length != 0)
                    {
                        for (int i = parametros.Length - 1; i >= 0; i--)
                        {
                            txt = Regex.Replace(txt, $@"__PARAM_{i}", parametros[i].ToSqlString(), RegexOptions.IgnoreCase);
                        }
                    }
                    bkj.AddSqlTraceItem(new TracerSQLItem()
                    {
                        Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_OpenResultset,
                        Fecha = _trazaSql.LastDate,
                        Duracion = _trazaSql.LastDuration,
                        Descrip = txt,
                        Detalles = strError
                    });
                }
                return null;
            }
        }

        /// <summary>
        /// The integer arguments are ignored; the query runs with no values to bind.
        /// </summary>
        public IRecordSet OpenResultSet(string consulta, int obsoletoint1 = 0, int obsoletoint2 = 0, int obsoletoint3 = 0) => OpenResultSet(consulta, null);
        #endregion IConexion Members

        #region AhoraSqlConnection Methods

        /// <summary>
        /// The first value a query returns, its values passed as parameters: each placeholder
        /// __PARAM_n of the text is the parameter DameValorCampo binds for value n.
        /// </summary>
        private Valor EjecutaStoreResult(string sql, Valor[] parametros)
        {
            // For example select object_id(__PARAM_0) is passed on as select object_id(@p0).
            return DameValorCampo(ParametrosNumerados(sql, "@p"), parametros);
        }

        /// <summary>
        /// The text with each parameter it uses written as the numbered name a helper binds, prefijo
        /// followed by the position of its value: the placeholder __PARAM_n takes value n, and a
        /// named parameter (@ID_USUARIO) the position of its name among the names in the order they
        /// first appear. Server names such as @@ROWCOUNT stay as they are.
        /// </summary>
        private static string ParametrosNumerados(string sql, string prefijo)
        {
            // The list of names is new on each call, so numbering of named parameters starts at 0
            // per text.
            List<string> nombres = new List<string>();
            return Regex.Replace(sql, @"\b__PARAM_(\d+)\b|(?<![@\w])@[A-Za-z_]\w*", m =>
            {
                if (m.Groups[1].Success)
                    return prefijo + m.Groups[1].Value;
                // Names are matched ignoring case: in where a = @X and b = @Y and c = @x, @X and
                // @x both become @p0 and @Y becomes @p1.
                int i = nombres.FindIndex(n => n.Equals(m.Value, StringComparison.OrdinalIgnoreCase));
                if (i < 0)
                {
                    nombres.Add(m.Value);
                    i = nombres.Count - 1;
                }
                return prefijo + i;
            });
        }

        /// <summary>
        /// The text with its placeholders __PARAM_n and @_paramn written as @n, the name the
        /// helpers that run a text with its values bind value n under.
        /// </summary>
        private static string ParametrosPorPosicion(string sql)
        {
            // Only one of the two groups matches each time, so @$1$2 gives @ followed by the
            // digits: __PARAM_2 becomes @2.
            return Regex.Replace(sql, $@"__PARAM_(\d+)|@{Cadenas.cGuionBajo}param(\d+)", "@$1$2", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Runs a text query on a connection the caller already opened, with the same retry rule as
        /// the stored procedure path. The recordset keeps the original text and values, and the
        /// final failure is thrown as a new exception with the query text in its message.
        /// </summary>
        private IRecordSet OpenResultSet(SqlConnection connection, SqlTransaction transaction, string txt, Valor[] prms)
        {
            IRecordSet record;
            int retryCount = _nivelTransaccion == 0 ? _maxReintentos : 0;
            while (retryCount >= 0)
            {
                try
                {
                    AuditarSesion(connection, transaction);
                    OptionSetCore(connection, transaction, false);
                    // A text such as select * from T where Id = __PARAM_0 becomes where Id = @0,
                    // and prms[0] is bound below under @0.
                    using (SqlCommand cmd = new SqlCommand(ParametrosPorPosicion(txt), connection, transaction))
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandTimeout = _commandTimeOut;

                        if (prms != null)
                        {
                            // Values are bound by position as @0 to @n-1, so each placeholder
                            // index must have a matching element in prms.
                            for (int i = 0; i < prms.Length; i++)
                            {
                                cmd.Parameters.AddFromValor($"@{i}", prms[i]);
                            }
                        }

                        DataSet dst = new DataSet();
                        using (SqlDataAdapter ada = new SqlDataAdapter(cmd))
                        {
                            ada.Fill(dst);
                            ada.Dispose();
                        }

                        record = DraviVex.GalmeTix.Current.GetScopedService<IRecordSet>();
                        record.Inicializa(dst, txt, prms);
                        cmd.Dispose();
                    }
                    return record;
                }
                catch (Exception ex)
                {
                    if (EsErrorReintentable(ex))
                    {
                        retryCount--;
                        Thread.Sleep(_esperaReintento);
                    }
                    else
                        retryCount = -1;

                    if (retryCount < 0)
                        throw new Exception("Error: " + ex.Message + " QUERY: " + txt, ex);
                }
                finally
                {
                    // Restores the options after every attempt; this path registers no info
                    // message handler.
                    OptionSetCore(connection, transaction, true);
                }
            }

            return null;
        }
        #endregion AhoraSqlConnection Methods
    }
}
