/*
 * Fetches icons and images from cached lookup tables, and runs SQL Server stored procedures and
 * parameterised statements on this connection. Icon lookups read the cached ADO_PANTALLA_ICONO
 * rows. A negative resource id sends the lookup to SVG or binary content in the cached
 * ADO_RECURSOS table; other ids are resolved through Recursos. The stored-procedure entry points
 * all end in EjecutaStoreCore, which shares retry counting, session auditing, option setting and
 * info-message capture with ExecuteSqlConn. Success is reported through slot 0 of the parameter
 * array, which holds -1 when the call succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using DraviVex;
using AhoraRecursos;
using TorvoDex;
using WelveRia;
using LorlaRo;
using DevExpress.Utils.Svg;
using Microsoft.Data.SqlClient;

namespace DraviVex
{
	internal partial class Conexion : IConexion
	{
		/// <summary>
		/// Prefers the SVG form of the icon and falls back to the raster image for the requested
		/// size. Returns null when neither exists.
		/// </summary>
		public IBelbeRia DameIcono(int idIcono, EIcoSize tamaño = EIcoSize.eIcoSize_32)
		{
			var icoSvg = DameIconoSvg(idIcono);
			if (icoSvg != null) { return ImageHelper.FromSvgImage(icoSvg); }
			var im = DameImagen(idIcono, tamaño);
			if (im != null) { return ImageHelper.FromImage(im); }
			return null;
		}

		/// <summary>
		/// Only the first row for the id with a non-empty PAIC_RECURSO decides the result. A DBNull
		/// column converts to an empty string, so such rows are skipped. When no row qualifies, the
		/// method returns null.
		/// </summary>
		public SvgImage DameIconoSvg(int idIcono)
		{
			SvgImage currSvgImage;
			foreach (DataRowView drv in new DataView(CacheAplicacion("ADO_PANTALLA_ICONO"), string.Format("PAIC_ID = {0}", idIcono), string.Empty, DataViewRowState.CurrentRows))
			{
				if ((drv.Row["PAIC_RECURSO"]) != null && (drv.Row["PAIC_RECURSO"]).ToString().Length > 0)
				{
					var idRec = 0;
					// A resource value that parses to a negative integer is the id of an SVG
					// stored in ADO_RECURSOS. Any other text, including positive numbers, is
					// looked up as a named SVG resource.
					if (int.TryParse(drv.Row["PAIC_RECURSO"].ToString(), out idRec) && idRec < 0)
					{
						return DameSvgIcoFromBD(idRec);
					}
					else
					{
						currSvgImage = Recursos.RecuperaImagenSvg(drv.Row["PAIC_RECURSO"].ToString());
						// The tint is applied only when PAIC_RGB parses as an integer other than
						// zero. Color.FromArgb reads that integer as a packed ARGB value, so zero
						// or non-numeric text leaves the image as loaded.
						if (currSvgImage != null && drv.Row["PAIC_RGB"] != null && drv.Row["PAIC_RGB"].ToString().Length > 0 && int.TryParse(drv.Row["PAIC_RGB"].ToString(), out _))
						{
							if (int.Parse(drv.Row["PAIC_RGB"].ToString()) != 0)
							{
								Color c = Color.FromArgb(int.Parse(drv.Row["PAIC_RGB"].ToString()));
								currSvgImage= SvgImageUtil.ColoreaSvg(currSvgImage, c);
							}
						}
						return currSvgImage;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Any failure is passed to ProcesaError and traced as an ADO error, and the method then
		/// returns null instead of throwing.
		/// </summary>
		private SvgImage DameSvgIcoFromBD(int k)
		{
			try
			{
				foreach (DataRowView drv in new DataView(CacheAplicacion("ADO_RECURSOS"), string.Format("RECU_ID = {0}", k), string.Empty, DataViewRowState.CurrentRows))
				{
					var obj = (drv.Row["RECU_SVG"]);
					if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
					{
						// The SVG text is written through a StreamWriter. The Flush pushes the
						// buffered characters into the MemoryStream, and the rewind to position 0
						// lets FromStream read them from the start; without either step the reader
						// would find an empty stream.
						using (var stream = new MemoryStream())
						using (var writer = new StreamWriter(stream))
						{
							writer.Write(obj.ToString());
							writer.Flush();
							stream.Position = 0;
							return SvgImage.FromStream(stream);
						}
					}
				}

			}
			catch (Exception ex)
			{
				#region Trazar y excepcion
				ProcesaError(ex);
				bkj.Trace(TracerOrigen.TAdoError, "General", "", ex);
				#endregion
			}

			return null;
		}

		public Image DameImagen(int idIcono, EIcoSize tamaño = EIcoSize.eIcoSize_32)
		{
			return DameImagenFromBD(idIcono, tamaño);
		}

		/// <summary>
		/// A positive k means an icon row in ADO_PANTALLA_ICONO, zero means no image, and a
		/// negative k means an ADO_RECURSOS entry. Any exception on these paths, such as a failed
		/// Convert.ToInt32 on DBNull or a missing fallback row, turns into a null result with no
		/// trace.
		/// </summary>
		private Image DameImagenFromBD(int k, EIcoSize s)
		{
			try
			{

				if (k > 0)
				{
					var img16 = default(int);

					var img24 = default(int);

					var img32 = default(int);

					int icoSize = (int)s;

					var dtPicDevExpress = CacheAplicacion("ADO_PANTALLA_ICONO");

					var dface = new DataView(dtPicDevExpress, string.Format("PAIC_ID = {0}", k), string.Empty, DataViewRowState.CurrentRows);


					// The loop looks only at the first matching row, because the unconditional
					// break after the switch leaves it. Only the variable for the requested size
					// is ever set, so the other two stay 0.
					var enumerator = dface.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							var dr = (DataRowView)enumerator.Current;

							switch (s)
							{

								case EIcoSize.eIcoSize_16:

									if ((dr.Row["PAIC_ICOIMG16"]) != null && !(dr.Row["PAIC_ICOIMG16"] is DBNull))
									{
										img16 = System.Convert.ToInt32((dr.Row["PAIC_ICOIMG16"]));

									}

									// A 16-pixel request with no dedicated 16-pixel image falls
									// back to PAIC_ICO. It also changes icoSize, which later
									// causes the image to be rescaled to 16 by 16.
									if (img16 != 0)
									{
										break;
									}
									img16 = System.Convert.ToInt32((dr.Row["PAIC_ICO"]));

									icoSize = 1;

									break;

								case EIcoSize.eIcoSize_24:

									if ((dr.Row["PAIC_ICOIMG24"]) == null || dr.Row["PAIC_ICOIMG24"] is DBNull)
									{

										break;
									}
									img24 = System.Convert.ToInt32((dr.Row["PAIC_ICOIMG24"]));

									break;

								case EIcoSize.eIcoSize_32:

									if ((dr.Row["PAIC_ICO"]) == null)
									{

										break;
									}
									img32 = System.Convert.ToInt32((dr.Row["PAIC_ICO"]));


									break;

							}

							break;
						}
					}
					finally
					{
						var disposable = enumerator as IDisposable;
						if (disposable != null)
						{
							disposable.Dispose();
						}
					}


					// When the requested size has no image id, the method returns null before any
					// resource lookup.
					if (img16 == 0 && img24 == 0 && img32 == 0)
					{
						return null;
					}

					int imgId = default(int);

					switch (s)
					{

						case EIcoSize.eIcoSize_16:

							imgId = img16;

							break;

						case EIcoSize.eIcoSize_24:

							imgId = img24;

							break;

						default:

							imgId = img32;

							break;

					}

					// A negative image id is read from ADO_RECURSOS and rendered as a bitmap,
					// skipping Recursos and the rescaling below.
					if (imgId < 0)
					{
						return DameImagenSvgFromBD(imgId);
					}

					var img = Recursos.RecuperaImagen(imgId, icoSize);

					if (img == null)
					{
						// If Recursos has no image for the id, the icon from the row named VARIOS
						// is used instead. That row supplies its 16-pixel column for 16-pixel
						// requests and PAIC_ICO for every other size. With no such row, indexing
						// [0] throws and the catch returns null.
						var dfaceRecu = new DataView(dtPicDevExpress, "NOMBRE = 'VARIOS'", string.Empty, DataViewRowState.CurrentRows);

						var drRecu = dfaceRecu[0];

						imgId = (s == EIcoSize.eIcoSize_16) ? System.Convert.ToInt32((drRecu.Row["PAIC_ICOIMG16"])) : System.Convert.ToInt32((drRecu.Row["PAIC_ICO"]));

						img = Recursos.RecuperaImagen(imgId, icoSize);

					}

					// Rescales the image whenever icoSize no longer equals the requested size, so
					// the caller always gets 16, 24 or 32 pixels as asked.
					if (s != (EIcoSize)icoSize)
					{
						switch (s)
						{

							case EIcoSize.eIcoSize_16:

								img = new Bitmap(img, new Size(16, 16));

								break;

							case EIcoSize.eIcoSize_24:

								img = new Bitmap(img, new Size(24, 24));

								break;

							default:

								img = new Bitmap(img, new Size(32, 32));

								break;

						}

					}

					return img;

				}
				else if (k == 0)
				{
					return null;
				}
				else
				{
					return DameImagenSvgFromBD(k);
				}


			}
			catch
			{
				return null;
			}


		}

		/// <summary>
		/// SVG content wins over binary content. RECU_ICOLARGE bytes are tried first as an Icon and
		/// then as any Bitmap format. When both fail, or the id has no row, the result is null.
		/// </summary>
		private Image DameImagenSvgFromBD(int k)
		{
			foreach (DataRowView drv in new DataView(CacheAplicacion("ADO_RECURSOS"), string.Format("RECU_ID = {0}", k), string.Empty, DataViewRowState.CurrentRows))
			{
				var obj = (drv.Row["RECU_ICOLARGE"]);
				var svgObj = (drv.Row["RECU_SVG"]);
				if (svgObj != null && !string.IsNullOrEmpty(svgObj.ToString()))
				{
					using (var stream = new MemoryStream())
					using (var writer = new StreamWriter(stream))
					{
						writer.Write(svgObj.ToString());
						writer.Flush();
						stream.Position = 0;
						return ImageHelper.FromSvgImage(SvgImage.FromStream(stream)).ToBitmap();
					}
				}
				if (obj != null)
				{
					using (var stream = new MemoryStream((byte[])obj))
					{
						try
						{
							stream.Position = 0;
							return new Icon(stream).ToBitmap();
						}
						catch (Exception) { }
						try
						{
							stream.Position = 0;
							return new Bitmap(stream);
						}
						catch (Exception)
						{
							return null;
						}
					}
				}
			}
			return null;
		}

		public IVB6Collection<Valor> DameNewCollection()
		{
			return new VB6Collection<Valor>();
		}

		public string DameTablaSelect(string sentenciaSQL)
		{
			// Returns the parsed From text minus its first five characters. Text shorter than five
			// characters makes Substring throw ArgumentOutOfRangeException.
			return CadenaSqlSelect.ParseSql(sentenciaSQL).From.Substring(5);
		}

		public string DameTodosLosErrores()
		{
			// _ultimoErrorSql is cleared at the start of every stored-procedure call, so this
			// reports only the error kept from the latest call.
			if (_ultimoErrorSql == null) { return string.Empty; }
			return ProcesaError(_ultimoErrorSql);
		}

		public bool Delete(string tabla, ICampoClaveCollection propiedades, bool obsoleto = false)

		{
			// Each field flagged Where becomes a condition bound by position. For example, keys A
			// and B with table T give "DELETE T WHERE A = @0 AND B = @1" with two parameters.
			List<string> listWhere = new List<string>();
			List<Valor> listParam = new List<Valor>();
			foreach (ICampoClave campo in propiedades)
			{
				if (campo.Where)
				{
					listWhere.Add($"{campo.Key} = @{listParam.Count}");
					listParam.Add(campo.Value);
				}
			}

			string sql = $"DELETE {tabla} WHERE {string.Join(" AND ", listWhere.ToArray())}";
			string mensajeError = null;
			bool retorno = ExecuteSql(sql, listParam.ToArray(), out mensajeError);
			// Failure is traced with the error text from ExecuteSql, and the false result is
			// passed on to the caller.
			if (retorno == false)
			{
				bkj.Trace(TracerOrigen.TAdoError, "General", "", 0, mensajeError, false);
			}
			return retorno;
		}

		public bool Desconecta()
		{
			try
			{
				// The flag is raised first and the session-duplicate timer stopped, so no
				// duplicate check runs while the session closes.
				_desconectando = true;
				if (_timerDuplicidadSesion != null)
				{ _timerDuplicidadSesion.Stop(); }

				if (bkk != null)
				{
					// Object history is saved only when the session cache holds the objects table.
					if (_cacheSesion.Tables.Contains(NOMBRE_TABLA_OBJETOS))
					{
						bkk.GuardarHistoricoObjetos();
					}

					var sqlTrace = SQL_TRACE_END;
					var msgErrTrace = "";
					ExecuteSql(sqlTrace, new Valor[] { new Valor(_idEmpleado) }, out msgErrTrace);
					// A non-empty error from the first end statement throws, so the second end
					// statement is skipped and AfterDisconnect is not raised. The catch returns
					// false.
					if (msgErrTrace != "")
					{
						throw new Exception(msgErrTrace);
					}

					sqlTrace = SQL_INFO_ERR_END;
					msgErrTrace = "";
					ExecuteSql(sqlTrace, new Valor[] { new Valor(_idSesionDatos) }, out msgErrTrace);
					if (msgErrTrace != "")
					{
						throw new Exception(msgErrTrace);
					}
				}

				AfterDisconnect?.Invoke(this, new EventArgs());
				return true;
			}
			catch (Exception ex)
			{
				#region Trazar y excepcion
				ProcesaError(ex);
				bkj.Trace(TracerOrigen.TAdoError, "General", "", ex);
				#endregion
				return false;
			}
		}

		/// <summary>
		/// The stored-procedure name passed on is the text "DELETE &lt;tabla&gt; WHERE ". The
		/// parameters are a placeholder in slot 0, every Where field's value, then dtFecha and
		/// dtHora. A Where key equal to dtFecha or dtHora, ignoring case, throws on the duplicate
		/// key and the method returns false.
		/// </summary>
		public bool EjecutaDelete(string tabla, ICampoClaveCollection propiedades, bool obsoletobool1 = false, bool obsoletobool2 = false)
		{
			var xDetSql = "";
			try
			{

				var strSql = "";

				var lCol = new Dictionary<string, Valor>(StringComparer.OrdinalIgnoreCase);

				strSql = "DELETE " + tabla + " WHERE ";

				// The empty-key entry fills slot 0, which EjecutaStoreCore overwrites with the
				// result code.
				lCol.Add("", new Valor(false));

				foreach (var campo in propiedades)
				{
					if (campo.Where)
					{
						lCol.Add(campo.Key, campo.Value);
					}
				}

				lCol.Add("dtFecha", propiedades["dtFecha"].Value);
				lCol.Add("dtHora", propiedades["dtHora"].Value);

				Valor[] parametros = lCol.Values.ToArray();
				var result = EjecutaStore(strSql, ref parametros, ref xDetSql);

				if (bkj.SqlTraceActivo)
				{
					bkj.AddSqlTraceItem(new TracerSQLItem() { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_EjecutaDelete, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = "DELETE " + tabla + " WHERE ", Detalles = xDetSql });
				}

				return result;
			}
			catch (Exception ex)
			{
				var msg = ProcesaError(ex);
				bkj.Trace(TracerOrigen.TAdoError, "General", "", ex);
				if (bkj.SqlTraceActivo)
				{
					bkj.AddSqlTraceItem(new TracerSQLItem() { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_EjecutaDelete, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = "DELETE " + tabla + " WHERE ", Detalles = xDetSql + Environment.NewLine + msg });
				}
				return false;
			}
		}

		public bool EjecutaInsert(string tabla, ICampoClaveCollection propiedades, object obsoletoobj = null, bool actualizarPropiedades = true, bool obsoletobool1 = false, bool obsoletobool2 = false, bool obsoletobool3 = false)
		{
			var xDetSql = "";
			try
			{

				var strSql = "";

				var lCol = new Dictionary<string, Valor>(StringComparer.OrdinalIgnoreCase);

				strSql = "INSERT  " + tabla + "(";

				lCol.Add("", new Valor(false));

				foreach (var campo in propiedades)
				{
					// ID is excluded by exact, case-sensitive comparison, even though the
					// dictionary itself ignores case.
					if (campo.Key != "ID") // es IDENTITY
					{
						lCol.Add(campo.Key, campo.Value);
					}
				}

				Valor[] parametros = lCol.Values.ToArray();
				var keys = lCol.Keys.ToArray();
				var result = EjecutaStore(strSql, ref parametros, ref xDetSql);
				if (result)
				{
					if (actualizarPropiedades)
					{
						// Starts at 1 to skip the result slot. Each output value is copied back
						// into the property whose key matches exactly, so values the procedure
						// changed reach the caller's collection.
						for (var i = 1; i < lCol.Count; i++)
						{
							ICampoClave campo = null;
							foreach (var sCol in propiedades)
							{
								if (keys[i] == sCol.Key)
								{
									campo = sCol;
									break;
								}
							}
							if (campo != null)
							{
								campo.Values = parametros[i];
							}
						}
					}
				}

				if (bkj.SqlTraceActivo)
				{
					bkj.AddSqlTraceItem(new TracerSQLItem() { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_EjecutaInsert, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = "INSERT  " + tabla + "(", Detalles = xDetSql });
				}

				return result;
			}
			catch (Exception ex)
			{
				var msg = ProcesaError(ex);
				bkj.Trace(TracerOrigen.TAdoError, "General", "", ex);
				if (bkj.SqlTraceActivo)
				{
					bkj.AddSqlTraceItem(new TracerSQLItem() { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_EjecutaInsert, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = "INSERT  " + tabla + "(", Detalles = xDetSql + Environment.NewLine + msg });
				}
				return false;
			}
		}

		public bool EjecutaStore(string nombre, ref Valor[] parametros)
		{
			string error = "";
			return (EjecutaStore(nombre, ref parametros, ref error));
		}

		//Ejecuta store
		private bool EjecutaStore(string nombre, ref Valor[] parametros, ref string error)
		{
			bool retorno;
			try
			{
				_ultimoErrorSql = null;
				if (_transaccion == null && !ConexionPermanente)
				{
					using (SqlConnection cnnTemp = new SqlConnection(_cadenaConexion))
					{
						cnnTemp.Open();
						EjecutaStoreCore(cnnTemp, null, nombre, ref parametros, ref error);
						cnnTemp.Close();
					}
				}
				else
				{
					lock (_bloqueo)
					{
						EjecutaStoreCore(_conexionSql, _transaccion, nombre, ref parametros, ref error);
					}
				}

				if (bkj.SqlTraceActivo)
				{
					bkj.AddSqlTraceItem(new TracerSQLItem() { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_EjecutaStore, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = nombre, Detalles = error });
				}

				retorno = parametros[0].Equals((Valor)(-1));
			}
			catch (Exception ex)
			{
				var msg = ProcesaError(ex);
				bkj.Trace(TracerOrigen.TAdoError, "General", "", ex);
				if (bkj.SqlTraceActivo)
				{
					bkj.AddSqlTraceItem(new TracerSQLItem() { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_EjecutaStore, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = nombre, Detalles = error + Environment.NewLine + msg });
				}
				retorno = false;
			}
			return retorno;
		}

		/// <summary>
		/// Same flow as EjecutaStore, but the ProcesaError text of a failure is returned through
		/// error and is not traced with bkj.Trace. l_error only carries the SQL trace text.
		/// </summary>
		public bool EjecutaStoreConError(string nombre, ref Valor[] parametros, ref string error)
		{
			string l_error = "";
			bool retorno;
			try
			{
				_ultimoErrorSql = null;
				if (_transaccion == null && !ConexionPermanente)
				{
					using (SqlConnection cnnTemp = new SqlConnection(_cadenaConexion))
					{
						cnnTemp.Open();
						EjecutaStoreCore(cnnTemp, null, nombre, ref parametros, ref l_error);
						cnnTemp.Close();
					}
				}
				else
				{
					lock (_bloqueo)
					{
						EjecutaStoreCore(_conexionSql, _transaccion, nombre, ref parametros, ref l_error);
					}
				}

				if (bkj.SqlTraceActivo)
				{
					bkj.AddSqlTraceItem(new TracerSQLItem() { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_EjecutaStore, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = nombre, Detalles = l_error });
				}

				retorno = parametros[0].Equals((Valor)(-1));
			}
			catch (Exception ex)
			{
				error = ProcesaError(ex);
				if (bkj.SqlTraceActivo)
				{
					bkj.AddSqlTraceItem(new TracerSQLItem() { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_EjecutaStore, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = nombre, Detalles = l_error + Environment.NewLine + error });
				}
				retorno = false;
			}

			return retorno;
		}

		/// <summary>
		/// Inside a transaction (_nivelTransaccion not 0) there is a single attempt. Otherwise,
		/// with _maxReintentos = 2, a retryable error allows up to three attempts, with a sleep of
		/// _esperaReintento between them. A non-retryable error, or running out of attempts,
		/// rethrows to the caller.
		/// </summary>
		private void EjecutaStoreCore(SqlConnection tSQLConn, SqlTransaction tSQLConnTransaction, string sStore, ref Valor[] aParameters, ref string error)
		{
			StringBuilder sb = null;
			var MAX_REINTENTOS = (_nivelTransaccion == 0) ? _maxReintentos : 0;
			while (MAX_REINTENTOS >= 0)
			{
				try
				{
					// The handler is added at the start of each attempt and removed in finally, so
					// repeated attempts never stack handlers.
					tSQLConn.InfoMessage += OnSQLInfoMessage;
					TransaccionErp(tSQLConn, tSQLConnTransaction);
					// The info message is cleared so that only messages raised during this attempt
					// can turn into an error below.
					_ultimoMensajeInfo = null;

					if (bkj.SqlTraceActivo)
					{
						sb = new StringBuilder();
						sb.AppendLine("[" + sStore);
					}

					AuditarSesion(tSQLConn, tSQLConnTransaction);
					OptionSetCore(tSQLConn, tSQLConnTransaction, false);

					using (SqlCommand DBStoreCmd = new SqlCommand(sStore, tSQLConn, tSQLConnTransaction))
					{
						DBStoreCmd.CommandType = CommandType.StoredProcedure;
						DBStoreCmd.CommandTimeout = _commandTimeOut;
						CargaParametrosStore(DBStoreCmd);
						// Cargar los parámetros
						for (var index = 1; index < DBStoreCmd.Parameters.Count; index++)
						{
							var l_valor = "";
							var l_valorObject = "";
							var l_add = (index < aParameters.GetUpperBound(0)) ? ", " : "";
							// A missing, null, empty or blank Valor is sent as DBNull. Date
							// parameters lose their time part, Bit parameters go through ToBool,
							// and every other type is sent as ToObject.
							if (index <= aParameters.GetUpperBound(0) && aParameters[index] is not null && !aParameters[index].IsEmpty())
							{
								var b_ = aParameters[index];
								if (b_.IsBlank())
								{
									DBStoreCmd.Parameters[index].Value = DBNull.Value;
									l_valor = nullToken;
								}
								else
								{
									if (DBStoreCmd.Parameters[index].SqlDbType == SqlDbType.Date)   //Si es tipo DateTime, se fuerza a 00:00:00
									{
										var xDate = b_.ToDateTime();
										DBStoreCmd.Parameters[index].Value = new DateTime(xDate.Year, xDate.Month, xDate.Day);
									}
									else if (DBStoreCmd.Parameters[index].SqlDbType == SqlDbType.Bit)
									{
										object xBool = b_.ToBool();
										DBStoreCmd.Parameters[index].Value = xBool;
									}
									else
									{
										DBStoreCmd.Parameters[index].Value = b_.ToObject();
									}
									l_valor = b_.ToSqlString();
								}
							}
							else
							{
								DBStoreCmd.Parameters[index].Value = DBNull.Value;
								l_valor = nullToken;
							}

							if (sb != null)
								sb.AppendLine($"   @{ DBStoreCmd.Parameters[index].ParameterName }={l_valor}{l_add}{l_valorObject}");

						}

						// Command parameters beyond the end of the array are removed so they are
						// not sent. For example, five command parameters with a three-slot array
						// removes parameters 3 and 4.
						var hasParamErr = (aParameters.Length < DBStoreCmd.Parameters.Count);
						if (hasParamErr)
						{
							while (aParameters.Length < DBStoreCmd.Parameters.Count)
							{
								DBStoreCmd.Parameters.RemoveAt(DBStoreCmd.Parameters.Count - 1);
							}
						}
						DBStoreCmd.ExecuteNonQuery();

						// Leer los parámetros
						aParameters[0] = new Valor(DBStoreCmd.Parameters[0].Value);
						for (var index = 1; index < DBStoreCmd.Parameters.Count; index++)
						{
							if (index <= aParameters.GetUpperBound(0))
							{
								aParameters[index] = new Valor(DBStoreCmd.Parameters[index].Value);
							}
						}

					}

					// When blb is not empty, its text runs as a separate text command on the same
					// connection and transaction after the procedure.
					if (!string.IsNullOrEmpty(blb))
					{
						using (SqlCommand DBStoreCmd = new SqlCommand(blb, tSQLConn, tSQLConnTransaction))
						{
							DBStoreCmd.CommandType = CommandType.Text;
							DBStoreCmd.ExecuteNonQuery();
						}
					}

					// When slot 0 is not -1 and the server sent an info message, that message
					// becomes the exception. It then passes through the retry decision like any
					// other error.
					if (aParameters[0] != -1)
					{
						if (_ultimoMensajeInfo != null)
						{
							throw new Exception(_ultimoMensajeInfo);
						}
					}
					break;
				}
				catch (Exception ex)
				{
					if (EsErrorReintentable(ex))
					{
						MAX_REINTENTOS--;
						System.Threading.Thread.Sleep(_esperaReintento);
					}
					else
					{
						MAX_REINTENTOS = -1;
					}
					if (MAX_REINTENTOS < 0) { throw; }
				}
				finally
				{
					// Options are reset and the trace text is handed back even when the attempt
					// throws.
					OptionSetCore(tSQLConn, tSQLConnTransaction, true);
					if (sb != null) { error = sb.ToString(); }
					tSQLConn.InfoMessage -= OnSQLInfoMessage;
				}
			}
		}

		bool ExecuteSqlConn(SqlConnection tSQLConn, SqlTransaction tSQLConnTransaction, Valor[] aParameters, string sStore, out string error, out int nativeError, out int affectedRows, bool obsoleto = true)
		{

			TransaccionErp(tSQLConn, tSQLConnTransaction);

			var MAX_REINTENTOS = (_nivelTransaccion == 0) ? _maxReintentos : 0;

			affectedRows = 0;
			nativeError = 0;
			error = "";

			// this will be used in the finally to restore it
			var oldSqlTraceState = bkj.SqlTraceActivo;

			while (MAX_REINTENTOS >= 0)
			{
				AuditarSesion(tSQLConn, tSQLConnTransaction);
				OptionSetCore(tSQLConn, tSQLConnTransaction, false);

				using (
					SqlCommand DBTextCmd = new SqlCommand(ParametrosPorPosicion(sStore), tSQLConn, tSQLConnTransaction))
				{
					DBTextCmd.CommandType = CommandType.Text;
					DBTextCmd.CommandTimeout = _commandTimeOut;

					if (aParameters != null)
					{
						for (var i = 0; i < aParameters.Length; i++)
						{
							DBTextCmd.Parameters.AddFromValor("@" + i, aParameters[i]);
						}
					}

					tSQLConn.InfoMessage += OnSQLInfoMessage;
					_ultimoMensajeInfo = null;
					try
					{
						DBTextCmd.ExecuteNonQuery();

						affectedRows = 0;
						nativeError = 0;
						error = "";

						// Tracing is switched off for the row-count query so it does not show up
						// as a traced statement. The finally block restores the previous trace
						// state.
						bkj.SqlTraceActivo = false;
						using (SqlCommand sqlAffectedRows = new SqlCommand("SELECT @@ROWCOUNT", tSQLConn, tSQLConnTransaction))
						{
							// A null or non-numeric scalar leaves affectedRows at 0.
							var scalar = sqlAffectedRows.ExecuteScalar();
							if (scalar != null)
								int.TryParse(scalar.ToString(), out affectedRows);
						}


						return true;
					}
					catch (SqlException ex)
					{

						if (EsErrorReintentable(ex))
						{
							MAX_REINTENTOS--;
							System.Threading.Thread.Sleep(_esperaReintento);
						}
						else
						{
							MAX_REINTENTOS = -1;
						}

						if (MAX_REINTENTOS < 0)
						{
							affectedRows = 0;
							error = ProcesaError(ex);
							error = "Error en SQL:" + error + "\nsql:" + sStore;
							nativeError = ex.Number;
							return false;
						}

					}
					// End of the try
					finally
					{
						OptionSetCore(tSQLConn, tSQLConnTransaction, true);

						// apply correct tracer SQL trace state when it's needed.
						bkj.SqlTraceActivo = oldSqlTraceState;
						tSQLConn.InfoMessage -= OnSQLInfoMessage;
					}

				} // End of the using DBTextCmd

			} // End of while

			return true;
		}

		private void OnSQLInfoMessage(object sender, SqlInfoMessageEventArgs e)
		{
			if (bkj.SqlTraceActivo)
			{
				bkj.AddSqlTraceItem(new TracerSQLItem() { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_InfoMessage, Fecha = DateTime.Now, Duracion = decimal.Zero, Descrip = e.Message, Detalles = e.Message });
			}
			// Each message overwrites the previous one, so only the last message of an attempt
			// survives.
			_ultimoMensajeInfo = e.Message;
		}

		//Ejecución SP - recodset
		public bool EjecutaStoreCol(string nombre, IVB6Collection<Valor> parametros)
		{
			string error = "";

			try
			{
				// The placeholder 0 takes slot 0 so the collection maps to slots 1 to n. For
				// example, two values give a three-slot array, and on success pars[1] is copied
				// back to Values[0].
				var pars = new Valor[] { 0 }.Concat(parametros.ToArray()).ToArray();
				var result = EjecutaStore(nombre, ref pars, ref error);

				if (result)
				{
					for (var i = 1; i < pars.Length; i++)
					{
						parametros.Values[i - 1] = (pars[i]);
					}
				}

				if (bkj.SqlTraceActivo)
				{
					bkj.AddSqlTraceItem(new TracerSQLItem() { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_EjecutaStoreCol, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = nombre, Detalles = error });
				}

				return result;
			}
			catch (Exception ex)
			{
				var msg = ProcesaError(ex);
				bkj.Trace(TracerOrigen.TAdoError, "General", "", ex);
				if (bkj.SqlTraceActivo)
				{
					bkj.AddSqlTraceItem(new TracerSQLItem() { Tipo = TipoSqlTraceEnum.TSQLTrace_SQL_EjecutaStoreCol, Fecha = _trazaSql.LastDate, Duracion = _trazaSql.LastDuration, Descrip = nombre, Detalles = error + Environment.NewLine + msg });
				}
				return false;
			}
		}

		/// <summary>
		/// The array is passed by value, but EjecutaStoreCore writes output values into its
		/// elements without replacing the array. The caller's array therefore still receives them.
		/// </summary>
		public bool EjecutaStoreError(string nombre, Valor[] parametros, ref string error)
		{
			try
			{
				return (EjecutaStoreConError(nombre, ref parametros, ref error));
			}
			catch (Exception ex)
			{
				error = ProcesaError(ex);
				return false;
			}
		}

		//Ejecución SP - recordset sin parámetros de entrada
		public IRecordSet EjecutaStoreResult(string nombre)
		{
			// An empty parameter array and null are passed to the overload that takes parameters.
			Valor[] parametros = new Valor[] { };
			return EjecutaStoreResult(nombre, ref parametros, null);
		}


	}
}
