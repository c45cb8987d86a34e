/*
 * Part of the Conexion class: it runs SQL lookups, loads and runs code from libraries through
 * reflection, fills XML tags from query results, sets up an SSO-based SQL connection, writes
 * record set changes back with retries, and opens license screens. The DameValorSQL overloads and
 * A pack field names and value holders into one array for DameValorSQLCore and copy the results
 * back. ConectaFenneNorCore fills the connection fields and starts two background tasks,
 * _tareaCacheAplicacion and _tareaEsquemaBD. EjecutaMetodo and DameEsquemaBD wait on those tasks,
 * so they rely on that connect step having run first. UpdateRecordSet and UpdateRecordSetCore
 * share _conexionSql, _transaccion and the _bloqueo lock with the rest of the class.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DraviVex
{
    internal partial class Conexion : TorvoDex.IConexion
    {
        public bool DameValorSQL(string sentencia, bool verbose, string campo1, ref DraviVex.Valor valor1)
        {
            // Names and values alternate in the array: even indexes hold field names and odd
            // indexes hold values. DameValorSQLCore writes the results back into the odd slots, and these are
            // copied to the ref arguments in the same order.
            object[] _p0 = new object[] { campo1, valor1 };
            // The bool returned by DameValorSQLCore goes back to the caller unchanged. The value
            // slots are read back whether that result is true or false.
            var retVal = DameValorSQLCore(sentencia, verbose, _p0);
            // A new Valor is built from the slot rather than reusing the object passed in, so the
            // caller's variable always receives what DameValorSQLCore left there.
            valor1 = new DraviVex.Valor(_p0[1]);
            return retVal;
        }

        /// <summary>
        /// Two-pair form of the same wrapper. Pair n keeps its field name at index 2n-2 and its
        /// value at 2n-1, so valor2 is read back from slot 3.
        /// </summary>
        public bool DameValorSQL(string sentencia, bool verbose, string campo1, ref DraviVex.Valor valor1, string campo2, ref DraviVex.Valor valor2)
        {
            object[] _p0 = new object[] { campo1, valor1, campo2, valor2 };
            var retVal = DameValorSQLCore(sentencia, verbose, _p0);
            valor1 = new DraviVex.Valor(_p0[1]);
            valor2 = new DraviVex.Valor(_p0[3]);
            return retVal;
        }

        /// <summary>
        /// Three-pair form. By the 2n-1 rule, valor3 comes back from slot 5.
        /// </summary>
        public bool DameValorSQL(string sentencia, bool verbose, string campo1, ref DraviVex.Valor valor1, string campo2, ref DraviVex.Valor valor2, string campo3, ref DraviVex.Valor valor3)
        {
            object[] _p0 = new object[] { campo1, valor1, campo2, valor2, campo3, valor3 };
            var retVal = DameValorSQLCore(sentencia, verbose, _p0);
            valor1 = new DraviVex.Valor(_p0[1]);
            valor2 = new DraviVex.Valor(_p0[3]);
            valor3 = new DraviVex.Valor(_p0[5]);
            return retVal;
        }

        /// <summary>
        /// Four-pair form. The array holds eight entries and valor4 is read from slot 7.
        /// </summary>
        public bool DameValorSQL(string sentencia, bool verbose, string campo1, ref DraviVex.Valor valor1, string campo2, ref DraviVex.Valor valor2, string campo3, ref DraviVex.Valor valor3, string campo4, ref DraviVex.Valor valor4)
        {
            object[] _p0 = new object[] { campo1, valor1, campo2, valor2, campo3, valor3, campo4, valor4 };
            var retVal = DameValorSQLCore(sentencia, verbose, _p0);
            valor1 = new DraviVex.Valor(_p0[1]);
            valor2 = new DraviVex.Valor(_p0[3]);
            valor3 = new DraviVex.Valor(_p0[5]);
            valor4 = new DraviVex.Valor(_p0[7]);
            return retVal;
        }

        /// <summary>
        /// Five-pair form. The values come from slots 1, 3, 5, 7 and 9.
        /// </summary>
        public bool DameValorSQL(string sentencia, bool verbose, string campo1, ref DraviVex.Valor valor1, string campo2, ref DraviVex.Valor valor2, string campo3, ref DraviVex.Valor valor3, string campo4, ref DraviVex.Valor valor4, string campo5, ref DraviVex.Valor valor5)
        {
            object[] _p0 = new object[] { campo1, valor1, campo2, valor2, campo3, valor3, campo4, valor4, campo5, valor5 };
            var retVal = DameValorSQLCore(sentencia, verbose, _p0);
            valor1 = new DraviVex.Valor(_p0[1]);
            valor2 = new DraviVex.Valor(_p0[3]);
            valor3 = new DraviVex.Valor(_p0[5]);
            valor4 = new DraviVex.Valor(_p0[7]);
            valor5 = new DraviVex.Valor(_p0[9]);
            return retVal;
        }

        /// <summary>
        /// Six-pair form. The array holds twelve entries and valor6 is read from slot 11.
        /// </summary>
        public bool DameValorSQL(string sentencia, bool verbose, string campo1, ref DraviVex.Valor valor1, string campo2, ref DraviVex.Valor valor2, string campo3, ref DraviVex.Valor valor3, string campo4, ref DraviVex.Valor valor4, string campo5, ref DraviVex.Valor valor5, string campo6, ref DraviVex.Valor valor6)
        {
            object[] _p0 = new object[] { campo1, valor1, campo2, valor2, campo3, valor3, campo4, valor4, campo5, valor5, campo6, valor6 };
            var retVal = DameValorSQLCore(sentencia, verbose, _p0);
            valor1 = new DraviVex.Valor(_p0[1]);
            valor2 = new DraviVex.Valor(_p0[3]);
            valor3 = new DraviVex.Valor(_p0[5]);
            valor4 = new DraviVex.Valor(_p0[7]);
            valor5 = new DraviVex.Valor(_p0[9]);
            valor6 = new DraviVex.Valor(_p0[11]);
            return retVal;
        }

        /// <summary>
        /// Seven-pair form. The values come from the odd slots 1 to 13.
        /// </summary>
        public bool DameValorSQL(string sentencia, bool verbose, string campo1, ref DraviVex.Valor valor1, string campo2, ref DraviVex.Valor valor2, string campo3, ref DraviVex.Valor valor3, string campo4, ref DraviVex.Valor valor4, string campo5, ref DraviVex.Valor valor5, string campo6, ref DraviVex.Valor valor6, string campo7, ref DraviVex.Valor valor7)
        {
            object[] _p0 = new object[] { campo1, valor1, campo2, valor2, campo3, valor3, campo4, valor4, campo5, valor5, campo6, valor6, campo7, valor7 };
            var retVal = DameValorSQLCore(sentencia, verbose, _p0);
            valor1 = new DraviVex.Valor(_p0[1]);
            valor2 = new DraviVex.Valor(_p0[3]);
            valor3 = new DraviVex.Valor(_p0[5]);
            valor4 = new DraviVex.Valor(_p0[7]);
            valor5 = new DraviVex.Valor(_p0[9]);
            valor6 = new DraviVex.Valor(_p0[11]);
            valor7 = new DraviVex.Valor(_p0[13]);
            return retVal;
        }

        /// <summary>
        /// Eight-pair form. valor8 is read from slot 15.
        /// </summary>
        public bool DameValorSQL(string sentencia, bool verbose, string campo1, ref DraviVex.Valor valor1, string campo2, ref DraviVex.Valor valor2, string campo3, ref DraviVex.Valor valor3, string campo4, ref DraviVex.Valor valor4, string campo5, ref DraviVex.Valor valor5, string campo6, ref DraviVex.Valor valor6, string campo7, ref DraviVex.Valor valor7, string campo8, ref DraviVex.Valor valor8)
        {
            object[] _p0 = new object[] { campo1, valor1, campo2, valor2, campo3, valor3, campo4, valor4, campo5, valor5, campo6, valor6, campo7, valor7, campo8, valor8 };
            var retVal = DameValorSQLCore(sentencia, verbose, _p0);
            valor1 = new DraviVex.Valor(_p0[1]);
            valor2 = new DraviVex.Valor(_p0[3]);
            valor3 = new DraviVex.Valor(_p0[5]);
            valor4 = new DraviVex.Valor(_p0[7]);
            valor5 = new DraviVex.Valor(_p0[9]);
            valor6 = new DraviVex.Valor(_p0[11]);
            valor7 = new DraviVex.Valor(_p0[13]);
            valor8 = new DraviVex.Valor(_p0[15]);
            return retVal;
        }

        /// <summary>
        /// Nine-pair form. The array holds eighteen entries and valor9 is read from slot 17.
        /// </summary>
        public bool DameValorSQL(string sentencia, bool verbose, string campo1, ref DraviVex.Valor valor1, string campo2, ref DraviVex.Valor valor2, string campo3, ref DraviVex.Valor valor3, string campo4, ref DraviVex.Valor valor4, string campo5, ref DraviVex.Valor valor5, string campo6, ref DraviVex.Valor valor6, string campo7, ref DraviVex.Valor valor7, string campo8, ref DraviVex.Valor valor8, string campo9, ref DraviVex.Valor valor9)
        {
            object[] _p0 = new object[] { campo1, valor1, campo2, valor2, campo3, valor3, campo4, valor4, campo5, valor5, campo6, valor6, campo7, valor7, campo8, valor8, campo9, valor9 };
            var retVal = DameValorSQLCore(sentencia, verbose, _p0);
            valor1 = new DraviVex.Valor(_p0[1]);
            valor2 = new DraviVex.Valor(_p0[3]);
            valor3 = new DraviVex.Valor(_p0[5]);
            valor4 = new DraviVex.Valor(_p0[7]);
            valor5 = new DraviVex.Valor(_p0[9]);
            valor6 = new DraviVex.Valor(_p0[11]);
            valor7 = new DraviVex.Valor(_p0[13]);
            valor8 = new DraviVex.Valor(_p0[15]);
            valor9 = new DraviVex.Valor(_p0[17]);
            return retVal;
        }

        /// <summary>
        /// Ten-pair form of the DameValorSQL pattern, declared under the name A. It builds a
        /// twenty-entry array, calls DameValorSQLCore and copies slots 1 to 19 back into valor1 to
        /// valor10.
        /// </summary>
        public bool A(string sentencia, bool verbose, string campo1, ref DraviVex.Valor valor1, string campo2, ref DraviVex.Valor valor2, string campo3, ref DraviVex.Valor valor3, string campo4, ref DraviVex.Valor valor4, string campo5, ref DraviVex.Valor valor5, string campo6, ref DraviVex.Valor valor6, string campo7, ref DraviVex.Valor valor7, string campo8, ref DraviVex.Valor valor8, string campo9, ref DraviVex.Valor valor9, string campo10, ref DraviVex.Valor valor10)
        {
            object[] _p0 = new object[] { campo1, valor1, campo2, valor2, campo3, valor3, campo4, valor4, campo5, valor5, campo6, valor6, campo7, valor7, campo8, valor8, campo9, valor9, campo10, valor10 };
            var retVal = DameValorSQLCore(sentencia, verbose, _p0);
            valor1 = new DraviVex.Valor(_p0[1]);
            valor2 = new DraviVex.Valor(_p0[3]);
            valor3 = new DraviVex.Valor(_p0[5]);
            valor4 = new DraviVex.Valor(_p0[7]);
            valor5 = new DraviVex.Valor(_p0[9]);
            valor6 = new DraviVex.Valor(_p0[11]);
            valor7 = new DraviVex.Valor(_p0[13]);
            valor8 = new DraviVex.Valor(_p0[15]);
            valor9 = new DraviVex.Valor(_p0[17]);
            valor10 = new DraviVex.Valor(_p0[19]);
            return retVal;
        }

        public void EventoReconectaEmpresa()
        {
            // The event arguments capture the current employee, branch, company, calendar,
            // department, bkk.IdEjercicio and _idSesionDatos values at the moment of the call.
            var args =
               new TorvoDex.ConexionReconectaEmpresaEventArgs(
                                                                   IdEmpleado,
                                                                   IdDelegacion,
                                                                   IdEmpresa,
                                                                   IdCalendario,
                                                                   IdDepartamento,
                                                                   bkk.IdEjercicio,
                                                                   _idSesionDatos
                                                                 );
            // ReconectaEmpresa is raised with this connection as the sender, so handlers receive
            // the identifiers held right now.
            ReconectaEmpresa(this, args);
        }

        public int DameGrupos_Usuario(string usuario, ref string[] grupos)
        {
            // Runs the query with usuario as its single parameter and copies one column of every
            // row into grupos, resized to the row count. For example, three rows give a
            // three-element array and a return of 3. When there are no rows, grupos is left
            // untouched and 0 is returned. Any exception is traced and also returns 0, so callers
            // cannot tell a failure from an empty result.
            try { var recordset2 = OpenResultSet(aou.atu.NF(), new DraviVex.Valor[] { usuario }); if (recordset2.EOF) return 0; System.Array.Resize(ref grupos, recordset2.RecordCount()); recordset2.MoveFirst(); for (int i = 0; i < grupos.Length; i++) { grupos[i] = LorlaRo.CUtil.VGetString(recordset2[aou.atu.Nf()].Value.ToString()); recordset2.MoveNext(); } return recordset2.RecordCount(); } catch (System.Exception ex) { bkj.Trace(TorvoDex.TracerOrigen.TError, aou.atu.Kb(), aou.atu.NG(), 0, ex.Message, false); return 0; }
        }

        public void EjecutaMetodo(string libreria, string clase, string metodo)
        {
            try
            {
                // Waiting on _tareaCacheAplicacion makes sure the background task ExecuteSqlQueryInBackground started at connection time has
                // finished before a library type is loaded.
                _tareaCacheAplicacion.Wait();
                Type type = null;
                MethodInfo mi = null;
                object objeto = null;
                object[] param = null;

                // When LibreriaOk rejects the library, nothing is loaded or invoked and nothing is
                // traced.
                if (_objetos.LibreriaOk(libreria))
                {
                    try
                    {
                        // The type name is the library name, a separator string and the class
                        // name. A failure here, or in creating the instance, is rethrown with the
                        // library and class in the message.
                        type = _objetos.Ensamblado(libreria).GetType(libreria + aou.atu.M() + clase);
                        // An abstract type gets no instance, so objeto stays null. Only a static
                        // method can then be invoked successfully.
                        if (!type.IsAbstract)
                        {
                            objeto = Activator.CreateInstance(type);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"{aou.atu.lr()}{libreria}{aou.atu.M()}{clase}{aou.atu.JL()}{ex.Message}", ex);
                    }
                    try
                    {
                        // The lookup ignores case and accepts public static or instance methods. A
                        // failure during the lookup, such as several overloads sharing the name,
                        // is rethrown with the method, library and class in the message.
                        mi = type.GetMethod(metodo, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"{aou.atu.lS()}{metodo}{aou.atu.ls()}{libreria}{aou.atu.M()}{clase}{aou.atu.JL()}{ex.Message}", ex);
                    }
                    try
                    {
                        // param is null, so the method is invoked with no arguments.
                        mi.Invoke(objeto, param);
                    }
                    catch (TargetInvocationException te)
                    {
                        // Reflection wraps exceptions thrown by the invoked method in
                        // TargetInvocationException. Its inner message is reported so the real
                        // cause reaches the trace.
                        throw new Exception($"{aou.atu.lu()}{mi.Name}{aou.atu.ls()}{clase}{aou.atu.JL()}{te.InnerException.Message}");
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"{aou.atu.lu()}{mi.Name}{aou.atu.ls()}{clase}{aou.atu.JL()}{ex.Message}");
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in this method ends here and is traced. None of them reach the
                // caller.
                bkj.Trace(TorvoDex.TracerOrigen.TError, aou.atu.Kb(), aou.atu.lY(), 0, ex.Message, false);
            }
        }

        public void RellenaCamposXml(string nombre, LorlaRo.XMLTag tag, string sql, string[] campos, string[] atributos)
        {
            try
            {
                // Each row of the query result becomes one child tag named nombre under tag. Each
                // entry of campos becomes a sub-tag of that child, named after the column, and
                // atributos[i] chooses how its text is formatted. atributos must have at least as
                // many entries as campos.
                var dt = GetDataTable(sql);
                foreach (DataRow r in dt.Rows)
                {
                    var child = new LorlaRo.XMLTag();
                    child.Name = nombre;
                    // The child is attached before its sub-tags are built. If an exception stops
                    // the loop, the tag keeps the rows and fields added so far.
                    tag.ChildElements.Add(child);
                    for (int i = 0; i < campos.Length; i++)
                    {
                        var campo = campos[i];
                        var valor = r[campo].ToString();
                        var c1 = new LorlaRo.XMLTag();
                        c1.Name = campo;
                        int key;
                        switch (atributos[i])
                        {
                            case LorlaRo.CUtil.CXML_AtribTexto:
                            case LorlaRo.CUtil.CXML_AtribClaveTexto:
                                c1.Text = valor;
                                break;
                            // For key columns the text is parsed as an integer. When parsing
                            // fails, key stays 0, so a non-empty value such as "abc" is written as
                            // "0". An empty value leaves the text unset.
                            case LorlaRo.CUtil.CXML_AtribClave:
                                key = 0;
                                int.TryParse(r[campo].ToString(), out key);
                                if (!string.IsNullOrEmpty(valor))
                                    c1.Text = key.ToString();
                                break;
                            case LorlaRo.CUtil.CXML_AtribBool:
                                // A value equal to the string from aou.atu.ao() gets one
                                // translated text from Traducir; any other value gets the second
                                // one.
                                c1.Text = valor == aou.atu.ao() ? Traducir(16741, aou.atu.hj()) : Traducir(16788, aou.atu.hK());
                                break;
                            default:
                                // Any other attribute type copies the value, replacing one fixed
                                // substring with another.
                                c1.Text = valor.Replace(aou.atu.ad(), aou.atu.M());
                                break;
                        }

                        // The attribute type is stored on every field tag as an XML attribute, so
                        // readers of the XML can tell how the text was formatted.
                        c1.AñadirAtributo(aou.atu.Fn(), atributos[i]);
                        child.ChildElements.Add(c1);
                    }
                }
            }
            catch (Exception ex)
            {
                bkj.Trace(TorvoDex.TracerOrigen.TError, aou.atu.Kb(), aou.atu.Ng(), 0, ex.Message, false);
            }
        }

        private async Task<bool> ConectaFenneNorCore(DraviVex.ConexionSettings conexion)
        {
            try
            {
                // A missing API URL stops the sign-in before any token is requested. The exception
                // goes to the catch below, and the method returns false.
                if (string.IsNullOrEmpty(conexion.ApiUrl))
                {
                    throw new Exception(aou.atu.uW());
                }

                // Two steps come before the credential request: the authorization code is obtained
                // through conexion.FenneNor, then exchanged at the API for a database token.
                var ssoToken = ObtenerCodigoAutorizacion(conexion.FenneNor).Result;
                ObtenerTokenBaseDatos(conexion.ApiUrl, ssoToken, out string dataBaseToken);
                var usuario = aou.atu.c();
                var password = aou.atu.c();
                var usuSSO = aou.atu.c();
                // The API returns the SQL login and password, plus the SSO user name that is
                // stored in _usuario.
                ObtenerCredencialesBaseDatos(conexion.ApiUrl, dataBaseToken, out usuario, out password, out usuSSO);
                // The connection string uses SQL authentication with the returned credentials
                // against the configured server and database. _seguridadWindows is therefore set
                // to false.
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
                sb.InitialCatalog = conexion.BaseDeDatos;
                sb.DataSource = conexion.Servidor;
                sb.UserID = usuario;
                sb.Password = password;
                // The server certificate is validated on this connection.
                sb.TrustServerCertificate = false;
                sb.ApplicationName = aou.atu.Kp();
                _cadenaConexion = sb.ConnectionString;
                _servidor = conexion.Servidor;
                _baseDatos = conexion.BaseDeDatos;
                _seguridadWindows = false;

                _login = usuario;
                _usuario = usuSSO;
                _password = password;
                // All connection fields are assigned before the employee lookup. If that lookup
                // fails, they stay set even though the method returns false.
                _fechaConexion = DateTime.Now;
                _conexionSSO = true;

                bla = aou.atu.uw();
                blb = aou.atu.uX();
                var value = A(aou.atu.ux(), _usuario);
                // A blank lookup for the SSO user aborts the sign-in, so _idEmpleado is only set from a
                // real value.
                if (value.IsBlank())
                {
                    throw new Exception(aou.atu.uY() + _usuario);
                }
                _idEmpleado = (int)value;

                // The background tasks start only after _cadenaConexion and the other connection fields are
                // assigned, because they may depend on them.
                _tareaCacheAplicacion = new System.Threading.Tasks.Task(ExecuteSqlQueryInBackground);
                _tareaCacheAplicacion.Start();
                _tareaEsquemaBD = new System.Threading.Tasks.Task(DbSchemaCore);
                _tareaEsquemaBD.Start();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure in the sign-in chain is traced as an ADO error and turned into a
                // false result rather than an exception.
                bkj.Trace(TorvoDex.TracerOrigen.TAdoError, aou.atu.Kb(), aou.atu.uy(), 0, ex.Message, false);
                return false;
            }
        }

        private string ProcesaError(Exception ex)
        {
            // For a SqlException the message is built by ProcesaMensaje, with bkk.DebugExtendido
            // passed as a flag. Any other exception returns its plain Message.
            if (ex is SqlException se)
            {
                // The last SqlException is kept in _ultimoErrorSql before its message is processed.
                _ultimoErrorSql = se;
                return TorvoDex.ExceptionExtensions.ProcesaMensaje(ex, bkk.DebugExtendido);
            }
            else
                return ex.Message;
        }

        public void UpdateRecordSet(TorvoDex.IRecordSet recordset)
        {
            // When no shared transaction exists and ConexionPermanente is false, each update gets its own
            // short-lived connection. Otherwise the update runs on the shared connection and
            // transaction under the _bloqueo lock, so concurrent callers do not interleave on it.
            if (_transaccion == null && !ConexionPermanente)
                using (SqlConnection connection = new SqlConnection(_cadenaConexion))
                {
                    // The using block disposes the dedicated connection even when
                    // UpdateRecordSetCore throws.
                    connection.Open();
                    UpdateRecordSetCore(connection, null, recordset);
                    connection.Close();
                }
            else
            {
                lock (_bloqueo)
                {
                    // The shared path passes _transaccion, which may be null when
                    // ConexionPermanente is true. In that case the update runs on _conexionSql
                    // without a transaction.
                    UpdateRecordSetCore(_conexionSql, _transaccion, recordset);
                }
            }
        }

        private void UpdateRecordSetCore(SqlConnection connection, SqlTransaction transaction, TorvoDex.IRecordSet recordset)
        {
            // Deadlock retries apply only when _nivelTransaccion is zero; otherwise retry starts at 0, so the
            // loop makes one attempt and any failure is rethrown at once.
            int retry = (_nivelTransaccion == 0) ? _maxReintentos : 0;
            // With _maxReintentos retries allowed, the statement runs at most _maxReintentos + 1 times. For example, _maxReintentos
            // = 3 gives four attempts with a sleep of _esperaReintento milliseconds after each retryable
            // failure.
            while (retry >= 0)
            {
                try
                {
                    // SqlCommandBuilder builds the INSERT, UPDATE and DELETE commands from the
                    // SELECT in recordset.Consulta. That query must read from one table with a
                    // primary or unique key for the builder to work.
                    using (SqlCommand command = new SqlCommand(recordset.Consulta, connection, transaction))
                    {
                        command.CommandType = CommandType.Text;
                        using (SqlDataAdapter data = new SqlDataAdapter(command))
                        {
                            data.AcceptChangesDuringFill = true;
                            data.AcceptChangesDuringUpdate = true;
                            SqlCommandBuilder builder = new SqlCommandBuilder(data);
                            data.UpdateCommand = builder.GetUpdateCommand();
                            data.InsertCommand = builder.GetInsertCommand();
                            data.DeleteCommand = builder.GetDeleteCommand();
                            // Pending row changes in recordset.Table are sent to the server. With
                            // AcceptChangesDuringUpdate, each row that succeeds is accepted, so a
                            // retry after a failure part-way through sends only the rows still
                            // pending.
                            data.Update(recordset.Table);
                            // After the update, the rows are cleared and the data is filled again
                            // through the table's DataSet. The record set then shows the server's
                            // current values, such as generated keys and defaults.
                            recordset.Table.Rows.Clear();
                            data.Fill(recordset.Table.DataSet);
                            // A successful pass leaves the retry loop here.
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // EsErrorReintentable accepts SQL error 1205 and error 50000 whose message starts with a fixed
                    // prefix. Any other exception sets retry to -1, so it is rethrown without
                    // sleeping.
                    if (EsErrorReintentable(ex))
                    {
                        retry--;
                        Thread.Sleep(_esperaReintento);
                    }
                    else
                        retry = -1;

                    if (retry < 0)
                        throw;
                }
            }
        }

        /// <summary>
        /// Returns a new instance of the named class from a library accepted by _objetos. It
        /// returns null when the library is rejected or the type is abstract, or after tracing a
        /// failure to create it.
        /// </summary>
        public object DameClase(string libreria, string clase)
        {
            if (_objetos.LibreriaOk(libreria))
            {
                try
                {
                    // GetType is called with throwOnError and ignoreCase set to true. A missing
                    // type raises an exception that is traced below, rather than returning null.
                    Type type = _objetos.Ensamblado(libreria).GetType(libreria + aou.atu.M() + clase, true, true);
                    if (!type.IsAbstract)
                    {
                        return Activator.CreateInstance(type);
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    bkj.Trace(TorvoDex.TracerOrigen.TError, aou.atu.Kb(), aou.atu.NH(), 0, $"{aou.atu.lr()}{libreria}{aou.atu.M()}{clase}{aou.atu.JL()}{ex.Message}", false);
                }
            }

            return null;
        }

        public BridaLor.IfrmDDA_Pantalla FormularioDDA(string tipo)
        {
            // The screen number is read from the entry that _objetos holds for tipo. It is used
            // both to find the screen's code and to build the class name.
            int idPantalla = (int)_objetos[tipo][aou.atu.Nh()];
            // Compiled screen assemblies are cached per tipo in _ensambladosPantalla, so the screen code is
            // compiled only on the first request. A compile failure is not cached and is retried
            // on the next call.
            if (!_ensambladosPantalla.ContainsKey(tipo))
            {
                string error = null;
                // The screen's source code is taken from the first row that matches the filter in
                // a cached application table. If no row matches, indexing [0] throws, and that
                // exception is not caught here.
                var condigo = CacheAplicacion(aou.atu.lD()).Select($"{aou.atu.NI()}{idPantalla}")[0][aou.atu.fC()].ToString();
                // GenerarEnsamblado compiles the code and reports its error text through the ref
                // argument. On failure that text is traced and null is returned.
                Assembly result = RalvoVex.CntScriptControl.GenerarEnsamblado(condigo, ref error);
                if (result == null)
                {
                    bkj.Trace(TorvoDex.TracerOrigen.TError, aou.atu.Kb(), aou.atu.Ni(), 0, error, false);
                    return null;
                }
                _ensambladosPantalla.Add(tipo, result);
            }

            BridaLor.IfrmDDA_Pantalla form = null;

            try
            {
                var className = $"{aou.atu.NJ()}{idPantalla}";
                // When bkk.DebugAssemblyPath is set, that file is loaded on every call and
                // searched for an exported type with the same full name, ignoring case. If no type
                // matches, the compiled assembly is used.
                if (bkk.DebugAssemblyPath != null)
                {
                    Assembly debug = Assembly.LoadFrom(bkk.DebugAssemblyPath);
                    foreach (Type t in debug.ExportedTypes)
                    {
                        if (t.FullName.Equals(className, StringComparison.OrdinalIgnoreCase))
                        {
                            // CreateInstance ignores case here as well.
                            form = (BridaLor.IfrmDDA_Pantalla)debug.CreateInstance(className, true);
                            break;
                        }
                    }
                }

                if (form == null)
                    form = (BridaLor.IfrmDDA_Pantalla)_ensambladosPantalla[tipo].CreateInstance(className, true);
            }
            catch (TargetInvocationException ex)
            {
                // A constructor failure is reported with only its inner message. Other exceptions
                // reach the caller unchanged.
                throw new Exception($"{aou.atu.Nj()}{ex.InnerException.Message}");
            }

            return form;
        }

        private void CargaParametrosStore(SqlCommand command)
        {
            // Derived parameter lists are cached by CommandText, and the lock serializes access to
            // the cache. For each distinct CommandText, DeriveParameters runs once and queries the
            // server for the parameters. For a stored procedure, later calls reuse the cache and
            // need no extra round trip.
            lock (_cacheParametrosStore)
            {
                if (!_cacheParametrosStore.ContainsKey(command.CommandText))
                {
                    SqlCommandBuilder.DeriveParameters(command);
                    List<SqlParameter> lista = new List<SqlParameter>();
                    for (int i = 0; i < command.Parameters.Count; i++)
                    {
                        // The cache stores clones, so values the caller later assigns to the
                        // command's parameters do not change the cached entries.
                        var p = (SqlParameter)((ICloneable)command.Parameters[i]).Clone();
                        lista.Add(p);
                    }
                    _cacheParametrosStore.Add(command.CommandText, lista);
                }
                else
                {
                    // On a cache hit, the existing parameters are replaced by fresh clones, so
                    // every command starts with its own copies of the derived definitions.
                    command.Parameters.Clear();
                    for (int i = 0; i < _cacheParametrosStore[command.CommandText].Count; i++)
                    {
                        var p = (SqlParameter)((ICloneable)_cacheParametrosStore[command.CommandText][i]).Clone();
                        command.Parameters.Add(p);
                    }
                }
            }
        }

        DevExpress.DataAccess.Sql.DBSchema TorvoDex.IConexion.DameEsquemaBD()
        {
            // The schema load in DbSchemaCore is awaited first. If it finished without setting _esquemaBD, DbSchemaCore is
            // rerun and waited on repeatedly until _esquemaBD is non-null, so this call blocks until a
            // schema exists.
            while (!_tareaEsquemaBD.IsCompleted)
            {
                _tareaEsquemaBD.Wait();
            }
            while (_tareaEsquemaBD.IsCompleted && _esquemaBD == null)
            {
                // A new task replaces _tareaEsquemaBD, so later callers wait on that task instead
                // of the finished one.
                _tareaEsquemaBD = new System.Threading.Tasks.Task(DbSchemaCore);
                _tareaEsquemaBD.Start();
                _tareaEsquemaBD.Wait();
            }
            return _esquemaBD;
        }

        private bool EsErrorReintentable(Exception ex)
        {
            // Error 1205 is the SQL Server deadlock-victim error. Error 50000 is the number SQL
            // Server gives to RAISERROR calls that pass a message string.
            if (ex is SqlException && (ex as SqlException).Number == 1205)
                return true;
            else if (ex is SqlException && (ex as SqlException).Number == 50000 && ex.Message.StartsWith(aou.atu.NK(), StringComparison.OrdinalIgnoreCase))
                return true;
            else
                return false;
        }

        private void g()
        {
            // For an admin user, the license management screen is shown as a modal dialog, the
            // event is traced, and Environment.Exit(-1) then ends the process. Other users get
            // only an error trace, and execution continues.
            if (EsAdmonUser)
            {
                TorvoDex.frmGestionLicencias formGestionLicencias = new TorvoDex.frmGestionLicencias();
                formGestionLicencias.E(true);
                formGestionLicencias.ShowDialog();
                bkj.Trace(TorvoDex.TracerOrigen.TMsg, aou.atu.Kb(), aou.atu.ks(), 0, aou.atu.Nk(), false);
                Environment.Exit(-1);
            }
            else
                bkj.Trace(TorvoDex.TracerOrigen.TError, aou.atu.Kb(), aou.atu.ks(), 0, aou.atu.NL(), false);
        }

        private void MinimizaMainForm()
        {
            // Only the window state changes, and the form stays open.
            bkk.MainForm.WindowState = FormWindowState.Minimized;
        }

        private void h()
        {
            ConexionConectaEmpresa();
        }

        private void I()
        {
            // Unlike g, this shows the license screen to any user and does not exit the process
            // after the dialog closes.
            TorvoDex.frmGestionLicencias frm = new TorvoDex.frmGestionLicencias();
            frm.ShowDialog();
            bkj.Trace(TorvoDex.TracerOrigen.TMsg, aou.atu.Kb(), aou.atu.ks(), 0, aou.atu.Nk(), false);
        }

        private void WarmUpObjetos()
        {
            // Rows are selected from a cached application table with a fixed filter. For each row,
            // the object named by one column is fetched from _objetos and warmed up. The cast to
            // IItem throws if an object does not implement it, which stops the remaining warm-ups.
            var parsingTable = CacheAplicacion(aou.atu.Nl());
            var filas = parsingTable.Select(aou.atu.NM());
            foreach (var r in filas)
            {
                var item = (TorvoDex.IItem)_objetos.DameObjStr(r[aou.atu.Nm()].ToString(), true);
                _objetos.EjecutaWarmUp(item);
            }
        }

        private void J()
        {
            // comprobarConfiguracionSSOAsync is started without awaiting, so J returns as soon as
            // that call first yields and does not see its later exceptions.
            comprobarConfiguracionSSOAsync();
        }
    }
}
