using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Resources;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using DraviVex;
using TorvoDex;

namespace DraviVex
{
    internal partial class Conexion : IConexion
    {
        /// <summary>
        /// Realiza la consulta y devuelve un DataTable con sólo los campos en cuestión
        /// </summary>
        private DataTable ConsultaDataTable(SqlConnection k, SqlTransaction s, string t, Valor[] u)
        {
            // Retries are allowed only outside a transaction (_nivelTransaccion == 0): v starts at _maxReintentos and the
            // loop runs _maxReintentos + 1 times at most. Inside a transaction v starts at 0, so any failure
            // throws at once instead of re-running a statement on a transaction the server may
            // already have rolled back.
            int v = _nivelTransaccion == 0 ? _maxReintentos : 0;
            while (v >= 0)
            {
                try
                {
                    // These two calls run on every attempt, before the command is built, so each
                    // retry starts from the same connection and transaction state as the first
                    // try.
                    this.AuditarSesion(k, s);
                    this.OptionSetCore(k, s, false);
                    using (SqlCommand z = new SqlCommand(t, k, s))
                    {
                        z.CommandType = CommandType.Text;
                        z.CommandTimeout = _commandTimeOut;
                        if (u != null)
                        {
                            for (int ac = 0; ac < u.Length; ac++)
                            {
                                // Parameter names follow the pattern @ + cGuionBajo + "param" +
                                // index, and the index is the array position. The SQL text must
                                // use the same names, the same pattern Update builds and the trace
                                // code in GetDataTable replaces.
                                z.Parameters.AddFromValor($"@{Cadenas.cGuionBajo}param{ac}", u[ac]);
                            }
                        }
                        DataSet aa = new DataSet();
                        DataTable ab = null;
                        using (SqlDataAdapter ae = new SqlDataAdapter(z))
                        {
                            ae.Fill(aa);
                            // Fill with no table mapping names the first result set "Table" at
                            // index 0, so only the first result set is returned and any later ones
                            // are dropped. A query that returns no result set leaves Tables empty,
                            // and this index throws.
                            ab = aa.Tables[0];
                            ae.Dispose();
                        }
                        z.Dispose();
                        return ab;
                    }
                }
                catch (Exception ag)
                {
                    // EsErrorReintentable(Exception) decides whether the error is worth retrying. A retryable error
                    // uses up one attempt and waits _esperaReintento ms. Any other error sets v to -1 so the
                    // throw below happens at once.
                    if (EsErrorReintentable(ag))
                    {
                        v--;
                        System.Threading.Thread.Sleep(_esperaReintento);
                    }
                    else
                    {
                        v = -1;
                    }

                    if (v < 0)
                    {
                        // The message joins the provider text and the SQL that failed. The
                        // original exception is kept as InnerException.
                        throw new Exception($"{Cadenas.cDataTable}{ag.Message}{Cadenas.cSQL}{t}", ag);
                    }
                    else
                    {
                        continue;
                    }
                }
                finally
                {
                    // This runs after every attempt, including the successful return, so the
                    // false/true calls to OptionSetCore always come in pairs even when the loop retries.
                    this.OptionSetCore(k, s, true);
                }
            }
            // This is reached only if the loop exits without return or throw. Since every failed
            // path throws once v < 0, callers in practice get a table or an exception.
            return null;
        }



        /// <summary>
        /// Realiza la consulta y devuelve un DataSet con todos los campos en cuestión
        /// </summary>
        private DataSet ConsultaDataSet(SqlConnection k, SqlTransaction s, string t, Valor[] u)
        {
            // Same retry rule as the DataTable version: _maxReintentos extra attempts outside a transaction,
            // none inside one.
            int v = _nivelTransaccion == 0 ? _maxReintentos : 0;
            while (v >= 0)
            {
                try
                {
                    this.AuditarSesion(k, s);
                    this.OptionSetCore(k, s, false);
                    using (SqlCommand z = new SqlCommand(t, k, s))
                    {
                        z.CommandType = CommandType.Text;
                        z.CommandTimeout = _commandTimeOut;
                        if (u != null)
                        {
                            for (int ab = 0; ab < u.Length; ab++)
                            {
                                z.Parameters.AddFromValor($"@{Cadenas.cGuionBajo}param{ab}", u[ab]);
                            }
                        }
                        DataSet aa = new DataSet();
                        using (SqlDataAdapter ad = new SqlDataAdapter(z))
                        {
                            ad.Fill(aa);
                            ad.Dispose();
                        }
                        z.Dispose();
                        // Every result set the batch produces is kept, unlike the DataTable
                        // version, which returns only Tables[0].
                        return aa;
                    }
                }
                catch (Exception af)
                {
                    if (EsErrorReintentable(af))
                    {
                        v--;
                        System.Threading.Thread.Sleep(_esperaReintento);
                    }
                    else
                    {
                        v = -1;
                    }

                    if (v < 0)
                    {
                        throw new Exception($"{Cadenas.cDataTable}{af.Message}{Cadenas.cSQL}{t}", af);
                    }
                    else
                    {
                        continue;
                    }
                }
                finally
                {
                    this.OptionSetCore(k, s, true);
                }
            }
            return null;
        }

        /// <summary>
        /// Obtiene el Schema de una consulta en un DataTable
        /// </summary>
        private DataTable ConsultaSchema(SqlConnection k, SqlTransaction s, string t, Valor[] u)
        {
            int v = _nivelTransaccion == 0 ? _maxReintentos : 0;
            while (v >= 0)
            {
                try
                {
                    this.AuditarSesion(k, s);
                    this.OptionSetCore(k, s, false);
                    using (SqlCommand z = new SqlCommand(t, k, s))
                    {
                        z.CommandType = CommandType.Text;
                        if (u != null)
                        {
                            for (int ac = 0; ac < u.Length; ac++)
                            {
                                z.Parameters.AddFromValor($"@{Cadenas.cGuionBajo}param{ac}", u[ac]);
                            }
                        }
                        z.CommandTimeout = _commandTimeOut;
                        DataSet aa = new DataSet();
                        DataTable ab = null;
                        using (SqlDataAdapter ae = new SqlDataAdapter(z))
                        {
                            // FillSchema with SchemaType.Source reads the column metadata and keys
                            // of the query without loading rows, so the table comes back empty.
                            ae.FillSchema(aa, SchemaType.Source);
                            ab = aa.Tables[0];
                            ae.Dispose();
                        }
                        z.Dispose();
                        return ab;
                    }
                }
                catch (Exception ag)
                {
                    if (EsErrorReintentable(ag))
                    {
                        v--;
                        System.Threading.Thread.Sleep(_esperaReintento);
                    }
                    else
                    {
                        v = -1;
                    }

                    if (v < 0)
                    {
                        throw new Exception($"{Cadenas.cSchema}{ag.Message}{Cadenas.cSQL}{t}", ag);
                    }
                    else
                    {
                        continue;
                    }
                }
                finally
                {
                    this.OptionSetCore(k, s, true);
                }
            }
            return null;
        }

        /// <summary>
        /// Reemplaza los parametros @ por los campos de un IItemColeccion
        /// </summary>
        public string ReemplazaCamposStr(string cadena, TorvoDex.IItemColeccion objeto, string prefijo = "@")
        {
            // When prefijo is not "@", the first pass rewrites it to "@", and then every token
            // matched by cArrobaCaracterValido is replaced by the field value of the same name.
            // This runs once, so a replaced value that itself contains prefijo is left as it is.
            if (cadena.IndexOf(prefijo) > -1)
            {
                if (prefijo != Cadenas.cArroba)
                {
                    cadena = cadena.Replace(prefijo, Cadenas.cArroba);
                }
                TorvoDex.IItem item = (TorvoDex.IItem)objeto;
                foreach (Match m in Regex.Matches(cadena, Cadenas.cArrobaCaracterValido))
                {
                    // The field value is cast straight to string, so a field that holds a value of
                    // another type throws here.
                    cadena = cadena.Replace(m.ToString(), (string)item[m.ToString().Replace(Cadenas.cArroba, Cadenas.cVacia)]);
                }
            }
            return cadena;
        }

        /// <summary>
        /// Reemplaza los parametros @ por los campos de un RecordSet
        /// </summary>
        public string ReemplazaCamposStr(string cadena, TorvoDex.IRecordSet objeto, string prefijo = "@")
        {
            // Only the current row of the record set is used, and prefijo is ignored; the
            // replacement is left to _objetos.ReemplazaCamposSql.
            DataRow fila = objeto.CurrentRow;
            return _objetos.ReemplazaCamposSql(cadena, fila, null);
        }

        /// <summary>
        /// Refresca un IItem
        /// </summary>
        public void RefrescaObjeto(TorvoDex.IItem objeto, bool obsoleto = false)
        {
            try
            {
                string sqlreal = objeto.SQLParametrizada;

                // Runs the object's own parameterized SQL, then copies a value back only to the
                // keys that have a column of the same name. Columns with no key are ignored.
                TorvoDex.IRecordSet res = OpenResultSet(sqlreal, objeto.SqlParams);
                if (!res.EOF)
                {
                    foreach (TorvoDex.ICampoClave f in objeto.Claves)
                    {
                        if (res.Campos.ContainsKey(f.Key))
                        {
                            f.Values = res[f.Key].Value;
                        }
                    }
                }
                // Cerrar is called only on success. If an exception is thrown before it, the
                // record set stays open and the error is only traced, never rethrown.
                res.Cerrar();
            }
            catch (Exception ex)
            {
                bkj.Trace(TracerOrigen.TError, Cadenas.cMethodName, Cadenas.cMsgError1, 0, ex.Message, false);
            }
        }

        /// <summary>
        /// Refresca un IItem
        /// </summary>
        public void RefrescaObjetoOtras(TorvoDex.IItem objeto, string sentenciaSQL, bool obsoleto = false)
        {
            try
            {
                // Copies every column of the first row into the object by name. The object must
                // also be an IItemColeccion, or the cast throws and the error is only traced.
                TorvoDex.IRecordSet res = OpenResultSet(sentenciaSQL, objeto.SqlParams);
                if (!res.EOF)
                {
                    foreach (TorvoDex.IRecordSetCampo cur in res.Campos)
                    {

                        ((TorvoDex.IItemColeccion)objeto)[cur.Name] = cur.Value;
                    }
                }
                res.Cerrar();
            }
            catch (Exception ex)
            {
                bkj.Trace(TracerOrigen.TError, Cadenas.cMethodName, Cadenas.cMsgError2, 0, ex.Message, false);
            }
        }

        /// <summary>
        /// Hace un rollback de la transaccion
        /// </summary>
        public bool RollbackTrans()
        {
            try
            {
                // _nivelTransaccion is the nesting depth of the transaction. Only the outermost level (1) really
                // rolls back. Deeper levels only decrement, so the rollback takes effect when the
                // outer call arrives.
                if (_nivelTransaccion == 1)
                {
                    lock (_bloqueo)
                    {
                        _transaccion.Rollback();
                        // ConexionPermanente true means the connection is kept beyond the transaction, so it is
                        // left open and referenced. Only the transaction object is released.
                        if (!ConexionPermanente)
                            _conexionSql.Close();
                        _transaccion.Dispose();
                        if (!ConexionPermanente)
                            _conexionSql.Dispose();
                        _rollbackPendiente = false;
                        _transaccion = null;
                        if (!ConexionPermanente)
                            _conexionSql = null;
                    }
                    _nivelTransaccion = 0;
                }
                else if (_nivelTransaccion > 1)
                {
                    _nivelTransaccion -= 1;
                }
                if (bkj.SqlTraceActivo)
                {

                    bkj.AddSqlTraceItem(new TracerSQLItem { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_DameValorCampo, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = Cadenas.cRollbackTrans, Detalles = Cadenas.cRollbackTrans });
                }
                return true;
            }
            catch (Exception ex)
            {
                // Cleanup after a failure frees what it can even if the rollback above threw
                // partway, and _nivelTransaccion is reset to zero.
                lock (_bloqueo)
                {
                    _nivelTransaccion = 0;
                    if (_transaccion != null)
                    {
                        try
                        {
                            _transaccion.Rollback();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (_transaccion != null)
                    {
                        _transaccion.Dispose();
                    }
                    if (_conexionSql != null && !ConexionPermanente)
                    {
                        _conexionSql.Close();
                    }
                    if (_conexionSql != null && !ConexionPermanente)
                    {
                        _conexionSql.Dispose();
                    }
                    _rollbackPendiente = false;
                    _transaccion = null;
                    // When ConexionPermanente is true, _conexionSql is kept open and referenced, as in the normal path.
                    if (!ConexionPermanente)
                        _conexionSql = null;
                }
                this.ProcesaError(ex);
                bkj.Trace(TracerOrigen.TError, Cadenas.cMethodName, Cadenas.cMsgError3, ex);
                return false;
            }
        }

        /// <summary>
        /// Devuelve en la colección de valores la consulta realizada
        /// </summary>
        public bool Selecciona(string sentenciaSQL, IVB6Collection<ICampoClaveCollection> valores, IRecordSet origen = null)
        {
            return Selecciona(sentenciaSQL, null, valores, origen);
        }

        /// <summary>
        /// Devuelve en la colección de valores la consulta realizada con parámetros
        /// </summary>
        public bool Selecciona(string sentenciaSQL, Valor[] parametros, IVB6Collection<ICampoClaveCollection> valores, IRecordSet origen = null)
        {
            try
            {
                if (origen == null)
                {
                    origen = OpenResultSet(sentenciaSQL, parametros);
                }

                // MoveFirst lets a caller-supplied origen that was already read be walked again
                // from the start.
                origen.MoveFirst();
                using (IServiceScope scope = GalmeTix.Current.CreateScope())
                {

                    while (!origen.EOF)
                    {
                        CampoClaveCollection v = new CampoClaveCollection();
                        foreach (IRecordSetCampo c in origen.Campos)
                        {
                            // Each field gets a new ICampoClave resolved from the scope, and the
                            // key is the column name. A duplicate column name in one row may throw
                            // on Add, depending on the collection.
                            ICampoClave ccl = (ICampoClave)scope.ServiceProvider.GetService(typeof(ICampoClave));
                            ccl.Key = c.Name;
                            ccl.Values = c.Value;
                            v.Add(ccl, ccl.Key);
                        }
                        valores.Add(v);
                        origen.MoveNext();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                bkj.Trace(TracerOrigen.TAdoError, Cadenas.cMethodName, Cadenas.cMsgError4, 0, ex.Message, false);
                return false;
            }
        }

        /// <summary>
        /// Carga un ResourceManager por cultura, con el idioma de la sesion, si el idioma es 0 [Español] no llama a este método
        /// </summary>
        internal bool CargaIdioma(int k)
        {
            try
            {
                // Language 0 uses the built-in texts, so no resource assembly is loaded.
                if (k == 0)
                {
                    return true;
                }

                // _recursosIdioma is loaded once and then reused. A later call with a different language code
                // keeps the first ResourceManager.
                if (_recursosIdioma == null)
                {
                    DataTable u = GetDataTable($"select idioma_FilePath, coinicam_Recursos from Coinicam{Cadenas.cGuionBajo}Idioma where idioma_Codigo={k}");

                    if (u == null || u.Rows.Count == 0)
                    {
                        throw new Exception($"Error {Cadenas.cMethodName} No existe el idioma: {k}");
                    }

                    DataRow row = u.Rows[0];

                    // The columns read here are the ones in the SELECT above.
                    if (!Convert.ToBoolean(row["coinicam_Recursos"]))
                    {
                        throw new Exception($"Error {Cadenas.cMethodName} El idioma: {k} no está disponible");
                    }

                    string v = Cadenas.cRutaArchivosSistema + row["idioma_FilePath"].ToString();
                    // Loads the satellite assembly from the system path plus the file name, and
                    // builds the resource base name from the same path.
                    Assembly z = Assembly.LoadFrom(v + Cadenas.cDLL);
                    _recursosIdioma = new ResourceManager(v + Cadenas.cCoRecursos, z);
                }
                return true;
            }
            catch (Exception ex)
            {
                bkj.Trace(TracerOrigen.TError, Cadenas.cMethodName, Cadenas.cMsgError5, 0, ex.Message, false);
                return false;
            }
        }

        /// <summary>
        /// Si el idioma es distinto de español Traduce la cadena con un diccionario externo
        /// </summary>
        public string Traducir(int idRecurso, string cadenaEsp)
        {
            if (bkk.IdIdioma == 0)
            {
                return cadenaEsp;
            }

            // Resources are looked up by the numeric id as text. If there is no loaded manager or
            // no entry, the Spanish text passed in is returned.
            string txt = _recursosIdioma?.GetString(idRecurso.ToString());
            if (txt == null)
            {
                return cadenaEsp;
            }
            return txt;
        }
        /// <summary>
        /// Actualiza un conjunto de propiedades ICampoClave en una tabla
        /// </summary>
        public bool Update(string tabla, ICampoClaveCollection propiedades, bool obsoleto = false)
        {
            List<string> listaUpdate = new List<string>();
            List<string> listaWhere = new List<string>();
            List<Valor> listaParam = new List<Valor>();
            foreach (ICampoClave obj in propiedades)
            {
                // Only fields that are changed, updatable and not ignored go into SET. A blank
                // value is written as DBNull.
                if (((obj.Modificado && obj.Updatable) && !obj.Ignorar))
                {
                    if ((obj.Value.IsBlank()))
                    {
                        // The parameter index is listaParam.Count taken before Add, so the SET and
                        // WHERE placeholders follow one shared numbering. For example, two SET
                        // fields and one key give @_param0, @_param1 and then @_param2 in WHERE.
                        listaUpdate.Add($"{obj.Key}{Cadenas.cIgualdad}@{Cadenas.cGuionBajo}param{listaParam.Count}");
                        listaParam.Add((Valor)System.DBNull.Value);
                    }
                    else
                    {
                        listaUpdate.Add($"{obj.Key}{Cadenas.cIgualdad}@{Cadenas.cGuionBajo}param{listaParam.Count}");
                        listaParam.Add(obj.Value);
                    }
                }
                if ((obj.Where))
                {
                    listaWhere.Add($"{obj.Key}{Cadenas.cIgualdad}@{Cadenas.cGuionBajo}param{listaParam.Count}");
                    // The WHERE clause matches on the previous value, so a key changed in this
                    // same update still finds the stored row.
                    listaParam.Add(obj.Previous);
                }
            }

            if (listaUpdate.Count == 0)
            {
                // Nada que actualizar
                return true;
            }

            string update = string.Join(Cadenas.cSeparadorComa, listaUpdate.ToArray());
            // If no field has Where set, the WHERE clause is empty.
            string where = string.Join(Cadenas.cAND, listaWhere.ToArray());
            string sql = $"{Cadenas.cUpdate}{tabla}{Cadenas.cTabulador}{Cadenas.cSet}{update}{Cadenas.cWhere}{where}";
            string sqlerror = null;
            bool result = ExecuteSql(sql, listaParam.ToArray(), out sqlerror);
            if (result)
            {
                foreach (ICampoClave pi in propiedades)
                {
                    // Update is called on every property, not just the ones written, and only
                    // after the SQL succeeded, so a failed write keeps the changed state.
                    pi.Update();
                }
            }
            else
            {
                bkj.Trace(TracerOrigen.TAdoError, Cadenas.cMethodName, Cadenas.cMsgError7, 0, sqlerror, false);
            }
            return result;
        }

        public System.Data.DataView DameDataView(string consulta, int numeroDeTablaADevolver = 0)
        {
            try
            {
                // Clears _ultimoErrorSql before each call. This same step comes first in every public query
                // method.
                _ultimoErrorSql = null;
                // With no open transaction and ConexionPermanente false, a short-lived connection is used for
                // this call only. Otherwise the shared connection and transaction are used under
                // _bloqueo, so only one command runs on them at a time.
                if (_transaccion == null && !ConexionPermanente)
                {
                    using (SqlConnection ss = new SqlConnection(_cadenaConexion))
                    {
                        ss.Open();
                        var vv = this.ConsultaDataView(ss, null, consulta, numeroDeTablaADevolver);
                        ss.Close();
                        return vv;
                    }
                }
                else
                {
                    lock (_bloqueo)
                    {
                        return this.ConsultaDataView(_conexionSql, _transaccion, consulta, numeroDeTablaADevolver);
                    }
                }
            }
            catch (Exception ex)
            {
                this.ProcesaError(ex);
                bkj.Trace(TracerOrigen.TAdoError, Cadenas.cMethodName, Cadenas.cMsgError8, ex);
                return null;
            }
        }
        private System.Data.DataView ConsultaDataView(SqlConnection k, SqlTransaction s, string t, int u)
        {
            int v = _nivelTransaccion == 0 ? _maxReintentos : 0;
            while (v >= 0)
            {
                try
                {
                    this.AuditarSesion(k, s);
                    this.OptionSetCore(k, s, false);
                    using (SqlCommand z = new SqlCommand(t, k, s))
                    {
                        z.CommandType = CommandType.Text;
                        z.CommandTimeout = _commandTimeOut;
                        DataSet aa = new DataSet();
                        using (SqlDataAdapter ab = new SqlDataAdapter(z))
                        {
                            ab.Fill(aa);
                            ab.Dispose();
                        }
                        // Index u picks a result set. An index out of range throws and goes into
                        // the retry handling as a normal error.
                        var vv = new System.Data.DataView(aa.Tables[u]);
                        z.Dispose();
                        return vv;
                    }
                }
                catch (Exception ac)
                {
                    if (EsErrorReintentable(ac))
                    {
                        v--;
                        System.Threading.Thread.Sleep(_esperaReintento);
                    }
                    else
                    {
                        v = -1;
                    }

                    if (v < 0)
                    {
                        // Unlike the other helpers, a failure here is traced and returns null
                        // instead of throwing.
                        this.ProcesaError(ac);
                        bkj.Trace(TracerOrigen.TAdoError, Cadenas.cMethodName, Cadenas.cMsgError9, ac);
                        return null;
                    }
                    else
                    {
                        continue;
                    }
                }
                finally
                {
                    this.OptionSetCore(k, s, true);
                }
            }
            return null;
        }



        /// <summary>
        /// Devuelve en una cadena el valor de una consulta
        /// </summary>
        public bool DameCampo(string sql, ref string valor)
        {
            try
            {
                // Only the first column of the first row is read. NULL becomes an empty string,
                // and an empty result returns false with valor left unchanged.
                TorvoDex.IRecordSet res = OpenResultSet(sql, 0, 0, 0);
                if (res.EOF)
                {
                    return false;
                }
                Valor v = res[0].Value;
                valor = ((object)v == null || v == (Valor)System.DBNull.Value) ? Cadenas.cVacia : (string)v;
                return true;
            }
            catch (Exception ex)
            {
                this.ProcesaError(ex);
                bkj.Trace(TracerOrigen.TAdoError, Cadenas.cMethodName, Cadenas.cMsgError10, ex);
                return false;
            }
        }

        /// <summary>
        /// Obtiene un DataTable de una sentencia SQL en función de los parámetros pasados
        /// </summary>
        public DataTable GetDataTable(string sql, Valor[] parametros)
        {
            try
            {
                _ultimoErrorSql = null;
                DataTable v = null;
                if (_transaccion == null && !ConexionPermanente)
                {
                    using (SqlConnection k = new SqlConnection(_cadenaConexion))
                    {
                        k.Open();
                        v = this.ConsultaDataTable(k, null, sql, parametros);
                        k.Close();
                    }
                }
                else
                {
                    lock (_bloqueo)
                    {
                        v = this.ConsultaDataTable(_conexionSql, _transaccion, sql, parametros);
                    }
                }
                if (bkj.SqlTraceActivo)
                {
                    string w = sql;
                    if (parametros != null && parametros.Length != 0)
                    {
                        // Placeholders are replaced from the highest index down, so @_param1 is
                        // not matched inside @_param10. The result is only used for the trace text
                        // and is never executed.
                        for (int t = parametros.Length - 1; t >= 0; t--)
                        {
                            w = Regex.Replace(w, $"@{Cadenas.cGuionBajo}param{t}", parametros[t].ToSqlString(), RegexOptions.IgnoreCase);
                        }
                    }
                    bkj.AddSqlTraceItem(new TracerSQLItem { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_OpenResultset, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = w, Detalles = w });
                }
                return v;
            }
            catch (Exception ex)
            {
                this.ProcesaError(ex);
                bkj.Trace(TracerOrigen.TAdoError, Cadenas.cMethodName, Cadenas.cMsgError11, ex);
                return null;
            }
        }

        /// <summary>
        /// Obtiene un DataTable de una sentencia SQL en función de los parámetros pasados, en caso de error rellena SQLERROR con el mensaje de error
        /// </summary>
        public DataTable GetDataTable(string sql, Valor[] parametros, out string sqlerror)
        {
            try
            {
                _ultimoErrorSql = null;
                DataTable v = null;
                if (_transaccion == null && !ConexionPermanente)
                {
                    using (SqlConnection k = new SqlConnection(_cadenaConexion))
                    {
                        k.Open();
                        v = this.ConsultaDataTable(k, null, sql, parametros);
                        k.Close();
                    }
                }
                else
                {
                    lock (_bloqueo)
                    {
                        // Only this overload opens _conexionSql when it is null while a transaction or
                        // persistent mode is active.
                        if (_conexionSql == null && !string.IsNullOrEmpty(_cadenaConexion))
                        {
                            _conexionSql = new SqlConnection(_cadenaConexion);
                            _conexionSql.Open();
                        }
                        v = this.ConsultaDataTable(_conexionSql, _transaccion, sql, parametros);
                    }
                }
                if (bkj.SqlTraceActivo)
                {
                    string w = sql;
                    if (parametros != null && parametros.Length != 0)
                    {
                        for (int t = parametros.Length - 1; t >= 0; t--)
                        {
                            w = Regex.Replace(w, $"@{Cadenas.cGuionBajo}param{t}", parametros[t].ToSqlString(), RegexOptions.IgnoreCase);
                        }
                    }
                    bkj.AddSqlTraceItem(new TracerSQLItem { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_OpenResultset, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = w, Detalles = w });
                }
                sqlerror = null;
                return v;
            }
            catch (Exception ex)
            {
                // No trace here; the caller gets the error text from ProcesaError(ex) instead.
                sqlerror = this.ProcesaError(ex);
                return null;
            }
        }

        /// <summary>
        /// Obtiene un DataTable de una sentencia SQL
        /// </summary>
        public DataTable GetDataTable(string sql)
        {
            return GetDataTable(sql, (Valor[])null);
        }

        /// <summary>
        /// Obtiene un DataTable de una sentencia SQL, en caso de error devuelve el SQLERROR
        /// </summary>
        public DataTable GetDataTable(string sql, out string sqlerror)
        {
            return GetDataTable(sql, null, out sqlerror);
        }



        /// <summary>
        /// Obtiene un DataSet de una sentencia SQL en función de los parámetros pasados
        /// </summary>
        public DataSet GetDataSet(string sql, Valor[] parametros)
        {
            try
            {
                _ultimoErrorSql = null;
                DataSet v = null;
                if (_transaccion == null && !ConexionPermanente)
                {
                    using (SqlConnection k = new SqlConnection(_cadenaConexion))
                    {
                        k.Open();
                        v = this.ConsultaDataSet(k, null, sql, parametros);
                        k.Close();
                    }
                }
                else
                {
                    lock (_bloqueo)
                    {
                        v = this.ConsultaDataSet(_conexionSql, _transaccion, sql, parametros);
                    }
                }
                if (bkj.SqlTraceActivo)
                {
                    bkj.AddSqlTraceItem(new TracerSQLItem { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_OpenResultset, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = _trazaSql.LastCommand, Detalles = _trazaSql.LastCommand });
                }
                return v;
            }
            catch (Exception ex)
            {
                this.ProcesaError(ex);
                bkj.Trace(TracerOrigen.TAdoError, Cadenas.cMethodName, Cadenas.cMsgError11, ex);
                return null;
            }
        }

        /// <summary>
        /// Obtiene un DataSet de una sentencia SQL en función de los parámetros pasados, en caso de error devuelve el SQLERROR
        /// </summary>
        public DataSet GetDataSet(string sql, Valor[] parametros, out string sqlerror)
        {
            try
            {
                _ultimoErrorSql = null;
                DataSet v = null;
                if (_transaccion == null && !ConexionPermanente)
                {
                    using (SqlConnection k = new SqlConnection(_cadenaConexion))
                    {
                        k.Open();
                        v = this.ConsultaDataSet(k, null, sql, parametros);
                        k.Close();
                    }
                }
                else
                {
                    lock (_bloqueo)
                    {
                        v = this.ConsultaDataSet(_conexionSql, _transaccion, sql, parametros);
                    }
                }
                if (bkj.SqlTraceActivo)
                {
                    bkj.AddSqlTraceItem(new TracerSQLItem { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_OpenResultset, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = _trazaSql.LastCommand, Detalles = _trazaSql.LastCommand });
                }
                sqlerror = null;
                return v;
            }
            catch (Exception ex)
            {
                sqlerror = this.ProcesaError(ex);
                return null;
            }
        }

        /// <summary>
        /// Obtiene el schema de una sentencia SQL y lo devuelve, sin sus datos, en un DataTable
        /// </summary>
        public DataTable GetSchema(string sql)
        {
            return GetSchema(sql, null);
        }

        /// <summary>
        /// Obtiene el schema de una sentencia SQL y lo devuelve, sin sus datos, en un DataTable en función de los parámetros pasados
        /// </summary>
        public DataTable GetSchema(string sql, Valor[] parametros)
        {
            try
            {
                _ultimoErrorSql = null;
                DataTable v = null;
                if (_transaccion == null && !ConexionPermanente)
                {
                    using (SqlConnection k = new SqlConnection(_cadenaConexion))
                    {
                        k.Open();
                        v = this.ConsultaSchema(k, null, sql, parametros);
                        k.Close();
                    }
                }
                else
                {
                    lock (_bloqueo)
                    {
                        v = this.ConsultaSchema(_conexionSql, _transaccion, sql, parametros);
                    }
                }
                if (bkj.SqlTraceActivo)
                {
                    string w = sql;
                    if (parametros != null && parametros.Length != 0)
                    {
                        for (int t = parametros.Length - 1; t >= 0; t--)
                        {
                            w = Regex.Replace(w, $"@{Cadenas.cGuionBajo}param{t}", parametros[t].ToSqlString(), RegexOptions.IgnoreCase);
                        }
                    }
                    bkj.AddSqlTraceItem(new TracerSQLItem { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_OpenResultset, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = w, Detalles = w });
                }
                return v;
            }
            catch (Exception ex)
            {
                this.ProcesaError(ex);
                bkj.Trace(TracerOrigen.TAdoError, Cadenas.cMethodName, Cadenas.cMsgError13, ex);
                return null;
            }
        }

        /// <summary>
        /// Obtiene el schema de una sentencia SQL y lo devuelve, sin sus datos, en un DataTable con caché de SQL
        /// </summary>
        public DataTable GetCachedSchema(string sql)
        {
            try
            {
                // The cache key is the exact SQL text. A null result is never cached, so failures
                // are retried on the next call. The cache has no size limit or expiry.
                if (_cacheEsquemas.ContainsKey(sql))
                {
                    return _cacheEsquemas[sql];
                }
                DataTable dt = GetSchema(sql);
                if (dt != null)
                {
                    _cacheEsquemas.Add(sql, dt);
                }
                return dt;
            }
            catch (Exception ex)
            {
                this.ProcesaError(ex);
                bkj.Trace(TracerOrigen.TAdoError, Cadenas.cMethodName, Cadenas.cMsgError14, ex);
                return null;
            }
        }
        /// <summary>
        /// Asigna a cada campo de Id el valor que devuelve la sentencia SQL de la consulta Id, si no existe o la consulta no es válida, el método devuelve false
        /// </summary>
        private bool DameValorSQLCore(string k, bool s, object[] t)
        {
            try
            {
                TorvoDex.IRecordSet res = OpenResultSet(k, 0, 0, 0);
                // When s is true, exactly one row is required, or a translated error is raised and
                // the method returns false.
                if ((res != null && !(res.RecordCount() == 1)) && s)
                {
                    throw new Exception(Traducir(18503, Cadenas.cMsgError15));
                }

                // t holds pairs in the form [column name, target value, ...]. A target is
                // overwritten only when the column value is neither null nor blank, and an odd
                // length throws at i + 1.
                for (int i = 0; i < t.Length; i += 2)
                {
                    Valor u = res[t[i].ToString()].Value;
                    if (!((object)u == null) && !u.IsBlank())
                    {
                        t[i + 1] = u;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                this.ProcesaError(ex);
                bkj.Trace(TracerOrigen.TAdoError, Cadenas.cMethodName, Cadenas.cMsgError16, ex);
                return false;
            }
        }

    }
}
