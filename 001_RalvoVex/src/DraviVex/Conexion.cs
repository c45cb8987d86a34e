/*
 * Checks at connection time that the application, the database and the stored licence agree. The
 * database version check reads PARAMETROS and either compares MAJOR.MINOR with the assembly
 * version or, when VERSION_WEB is set, compares against an executable or the saved connection
 * settings. Either check can end in EjecutarPaqueteActualizacion, which launches an installer and
 * closes the application. The licence check decodes the newest LICENCIAS row, validates its fields
 * against session parameters and the client identity, then refreshes module flags from the licence
 * manager. Other members cover a timer-driven session check, a background bulk query that fills
 * the table and application caches, and SSO and audit helpers used with those connections.
 */
using DraviVex;
using DraviVex.VBA;
using RalvoVex;
using TorvoDex;
using LorlaRo;
using LorlaRo.Interfaces;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using DateTime = System.DateTime;
using static LorlaRo.ConstantesLicencias;

namespace DraviVex
{
	internal partial class Conexion : IConexion
	{
		/// <summary>
		/// Reads all five version parameters in one query and filters them in memory. Any
		/// exception, including the one thrown for a newer application, ends in the outer catch,
		/// which traces it and returns false.
		/// </summary>
		private bool ConexionValida()
		{
			try
			{
				Version aplicacionActual = GetType().Assembly.GetName().Version;
				DataTable param = GetDataTable("SELECT CODIGO_PARAMETRO, VALOR_PARAMETRO FROM PARAMETROS WHERE CODIGO_PARAMETRO IN ('NOMBRE_PRODUCTO', 'VERSION_MAJOR', 'VERSION_MINOR', 'VERSION_WEB', 'VERSION_INSTALACION')");
				Version version = null;
				DataRow[] nombreproducto = param.Select("CODIGO_PARAMETRO = 'NOMBRE_PRODUCTO'");
				if (nombreproducto != null && nombreproducto.Length > 0)
				{
					// Product name and installation version are stored before any check, so they
					// are set even when validation later fails.
					bmm = nombreproducto[0]["VALOR_PARAMETRO"].ToString();
				}
				DataRow[] versionInstalacion = param.Select("CODIGO_PARAMETRO = 'VERSION_INSTALACION'");
				if (versionInstalacion != null && versionInstalacion.Length > 0)
				{
					bmn = versionInstalacion[0]["VALOR_PARAMETRO"].ToString();
				}
				// If VERSION_MAJOR or VERSION_MINOR is missing, Select returns an empty array and
				// indexing [0] throws, so a missing parameter is handled the same way as a
				// malformed one.
				try
				{
					version = new Version(param.Select("CODIGO_PARAMETRO = 'VERSION_MAJOR'")[0]["VALOR_PARAMETRO"].ToString() + "." + param.Select("CODIGO_PARAMETRO = 'VERSION_MINOR'")[0]["VALOR_PARAMETRO"].ToString());
				}
				catch (Exception ex)
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "VersionIncorrecta", 0, "VERSION_MAJOR o VERSION_MINOR faltan (o el valor es incorrecto) en la tabla PARAMETROS de B.D.  " + ex.Message, formIgnorar: false);
					return false;
				}
				string versionWeb = "0.0.0.0";
				try
				{
					DataRow[] versionWebParam = param.Select("CODIGO_PARAMETRO = 'VERSION_WEB'");
					if (versionWebParam.Length != 0)
					{
						versionWeb = versionWebParam[0]["VALOR_PARAMETRO"].ToString();
					}
				}
				catch (Exception ex2)
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "VersionIncorrecta", 0, "VERSION_MAJOR o VERSION_MINOR faltan (o el valor es incorrecto) en la tabla PARAMETROS de B.D.  " + ex2.Message, formIgnorar: false);
					return false;
				}
				if (versionWeb != "0.0.0.0")
				{
					_productoNombre = versionWeb;
					return ComprobarVersionWeb(param);
				}
				Traducir(19005, "Se comprueba que la versión de la aplicación sea igual o esté comprendida en el rango definido en la B.D.");
				if (version > new Version(aplicacionActual.Major, aplicacionActual.Minor))
				{
					Interaction.MsgBox($"La aplicación instalada ({aplicacionActual}) no coincide con la versión base ({version}) de la B.D.; la aplicación es anterior.", VbMsgBoxStyle.vbInformation, "Actualización de la aplicación");
					// The update package is launched for the database's version, and the
					// connection is refused.
					EjecutarPaqueteActualizacion(version, solicitarContraseña: true);
					return false;
				}
				if (version < new Version(aplicacionActual.Major, aplicacionActual.Minor))
				{
					// A newer application is accepted only when PUEDE_ACTUALIZAR_APLICACION is
					// true and the user answers Yes. The caller then sees true, with
					// AbrirFormularioActualizacion raised. Otherwise the throw below is traced by
					// the outer catch and the method returns false.
					if (Sesion.ParametroBool("PUEDE_ACTUALIZAR_APLICACION"))
					{
						if (Interaction.MsgBox($"La aplicación instalada ({aplicacionActual}) no coincide con la versión base ({version}) de la B.D.; la aplicación es posterior.\r\nDesea realizar la actualización de la aplicación.", VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbQuestion, "Actualización de la aplicación") == VbMsgBoxResult.vbYes)
						{
							AbrirFormularioActualizacion = true;
							return true;
						}
					}
					throw new Exception($"La aplicación instalada ({aplicacionActual}) no coincide con la versión base ({version}). \r\nPóngase en contacto con el administrador del sistema.");
				}
				return true;
			}
			catch (Exception ex3)
			{
				bkj.Trace(TracerOrigen.TError, nameof(Conexion), "VersionIncorrecta", 0, ex3.Message, formIgnorar: false);
				return false;
			}
		}

		private bool ComprobarVersionWeb(DataTable param)
		{
			try
			{
				Version aplicacionActual = GetType().Assembly.GetName().Version;
				string VERSION_PRODUCT = "0.0.0.0";
				string VERSION_PRODUCTInstalacion = aplicacionActual.ToString();
				DataRow[] versionProductParam = param.Select("CODIGO_PARAMETRO = 'VERSION_WEB'");
				if (versionProductParam.Length != 0)
				{
					VERSION_PRODUCT = versionProductParam[0]["VALOR_PARAMETRO"].ToString();
				}
				DataRow[] versionInstalacionParam = param.Select("CODIGO_PARAMETRO = 'VERSION_INSTALACION'");
				if (versionInstalacionParam.Length != 0)
				{
					VERSION_PRODUCTInstalacion = versionInstalacionParam[0]["VALOR_PARAMETRO"].ToString();
				}
				if (VERSION_PRODUCT.Equals("0.0.0.0", StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
				// _productoVersion is set before the early return for missing connection settings,
				// so it is known even when no comparison happens.
				_productoVersion = VERSION_PRODUCTInstalacion;
				ConexionSettings conexionConf = _conexionSettings;
				if (conexionConf == null)
				{
					return true;
				}
				Version nuevaVersion = new Version(VERSION_PRODUCTInstalacion);
				Version actualVersion = null;
				// The installed version comes first from "<VERSION_WEB>.exe" beside the assembly.
				// Only if that file is absent is the version saved in the connection settings
				// used.
				string filePath = new DirectoryInfo(GetType().Assembly.Location).Parent.FullName;
				filePath = Path.Combine(filePath, VERSION_PRODUCT + ".exe");
				if (File.Exists(filePath))
				{
					FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(filePath);
					try
					{
						actualVersion = new Version(fileVersion.FileVersion);
					}
					catch (Exception ex)
					{
						throw new Exception("Error en la versión del fichero " + filePath + ": " + ex.Message);
					}
				}
				else
				{
					try
					{
						// With no saved version, the required version is recorded and accepted.
						// This is the state EjecutarPaqueteActualizacion leaves behind when it
						// clears VersionProducto.
						if (string.IsNullOrEmpty(conexionConf.VersionProducto))
						{
							conexionConf.VersionProducto = VERSION_PRODUCTInstalacion;
							return true;
						}
						actualVersion = new Version(conexionConf.VersionProducto);
					}
					catch (Exception ex2)
					{
						throw new Exception("Error en la versión de la conexiónConf." + ex2.Message);
					}
				}
				if (nuevaVersion.Equals(actualVersion))
				{
					return true;
				}
				if (nuevaVersion > actualVersion)
				{
					Interaction.MsgBox($"El {VERSION_PRODUCT} instalado ({actualVersion}) no coincide con la versión base ({nuevaVersion}) de la Web; la versión instalada es anterior.", VbMsgBoxStyle.vbInformation, "Actualización de la aplicación");
					EjecutarPaqueteActualizacion(nuevaVersion, solicitarContraseña: true);
					return false;
				}
				throw new Exception($"El {VERSION_PRODUCT} instalado ({actualVersion}) no coincide con la versión base ({nuevaVersion}). \r\nPóngase en contacto con el administrador del sistema.");
			}
			catch (Exception ex3)
			{
				bkj.Trace(TracerOrigen.TError, nameof(Conexion), "", 0, ex3.Message, formIgnorar: false);
				return false;
			}
		}

		internal void EjecutarPaqueteActualizacion(Version nuevaVersion, bool solicitarContraseña)
		{
			string carpetaConPaquetes;
			try
			{
				carpetaConPaquetes = (string)Sesion.ParametroValor("RUTA_PAQUETES");
				if (string.IsNullOrEmpty(carpetaConPaquetes))
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "VersionIncorrecta", 0, "La ruta de los paquetes no está especificado.", formIgnorar: false);
					return;
				}
				carpetaConPaquetes = Path.Combine(carpetaConPaquetes, "Actualizaciones");
				if (!Directory.Exists(carpetaConPaquetes))
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "VersionIncorrecta", 0, "No existe la ruta '" + carpetaConPaquetes + "'.", formIgnorar: false);
					return;
				}
				string strPaqueteMenosVersion = nuevaVersion.ToString().Replace("00", "0");
				DirectoryInfo directoryInfo = new DirectoryInfo(carpetaConPaquetes);
				FileInfo[] instaladores = directoryInfo.GetFiles("Update_" + strPaqueteMenosVersion + "*.exe");
				if (instaladores.Length == 0)
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "VersionIncorrecta", 0, "No se ha encontrado ningún paquete de instalación en '" + carpetaConPaquetes + "'.", formIgnorar: false);
				}
				else if (instaladores.Length > 1)
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "VersionIncorrecta", 0, "En la carpeta '" + carpetaConPaquetes + "' no puede haber más de un paquete de instalació.", formIgnorar: false);
				}
				else
				{
					// The saved product version is cleared and settings are saved before
					// launching. After the update, ComprobarVersionWeb without the executable file
					// takes the empty-version branch and records the new version.
					ConexionSettings conexionConf = _conexionSettings;
					if (conexionConf != null)
					{
						conexionConf.VersionProducto = "";
						_settingsErp.GuardaConfiguracion();
					}
					// The installer runs only when solicitarContraseña is true. The connection is
					// closed first, and the application exits right after starting the process.
					// The installer receives the application folder through the -DA argument.
					if (solicitarContraseña)
					{
						Desconecta();
						ProcessStartInfo info = new ProcessStartInfo
						{
							FileName = instaladores.First().FullName,
							WorkingDirectory = directoryInfo.FullName,
							UseShellExecute = true
						};
						string dirAplicacion = new DirectoryInfo(GetType().Assembly.Location.ToString()).Parent.FullName;
						info.Arguments = "-DA \"" + dirAplicacion + "\"";
						Process.Start(info);
						Application.Exit();
					}
				}
			}
			catch (Exception ex)
			{
				bkj.Trace(TracerOrigen.TError, nameof(Conexion), "EjecutarPaqueteActualizacion", 0, ex.Message, formIgnorar: false);
			}
		}

		/// <summary>
		/// Runs the licence validation in a fixed order, and each failed check traces a reason and
		/// returns false. An employee id of 0 is the exception: it ends the process instead of
		/// returning.
		/// </summary>
		private bool ConexionSSW()
		{
			try
			{
				// Reading Result blocks until the pending task bmf has finished. If that task
				// faulted, the exception is rethrown here and the outer catch turns it into false.
				Task<bool> task = bmf;
				if (task != null)
				{
					_ = task.Result;
				}
				// Only the row with the highest ID_LICENCIA is considered.
				DataTable tbLicencia = GetDataTable("SELECT TOP 1 ID_LICENCIA, LICENCIA FROM LICENCIAS WITH (NOLOCK) ORDER BY ID_LICENCIA DESC");
				int ID_BASE_DATOS = (int)Sesion.ParametroValor("ID_BASE_DATOS");
				int ID_EMPLEADO = (int)Sesion.ParametroValor("ID_EMPLEADO", IdEmpleado);
				if (tbLicencia.Rows.Count == 0 || tbLicencia.Rows[0]["LICENCIA"].ToString() == "")
				{
					// With no licence text, method g is marshalled onto the main form before
					// refusing the connection.
					bkk.MainForm.Invoca(new MethodInvoker(g));
					return false;
				}
				Dictionary<string, object> dictionary;
				try
				{
					// If the decoded licence text is not a JSON object, deserialization throws and
					// the connection is refused.
					dictionary = JsonSerializer.Deserialize<Dictionary<string, object>>(global::A.G.A(tbLicencia.Rows[0]["LICENCIA"].ToString()));
				}
				catch (Exception)
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, "Coherencia de la clave del producto.", formIgnorar: false);
					return false;
				}
				// Each required key must exist, be non-null and parse to its type. VersionProducto
				// is checked for presence only, and a null value becomes an empty string.
				int NumeroClaves = 0;
				if (!dictionary.ContainsKey("NumeroClaves") || dictionary["NumeroClaves"] == null || !int.TryParse(dictionary["NumeroClaves"].ToString(), out NumeroClaves))
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(25418, "Número de claves sea válido."), formIgnorar: false);
					return false;
				}
				// The limit is one above the stored count. For example, NumeroClaves 3 allows
				// ID_BASE_DATOS values up to 4, and 5 is refused further down.
				NumeroClaves++;
				DateTime FechaFinPrueba = DateTime.Now;
				if (!dictionary.ContainsKey("FechaFinPrueba") || dictionary["FechaFinPrueba"] == null || !DateTime.TryParse(dictionary["FechaFinPrueba"].ToString(), out FechaFinPrueba))
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(25419, "Fecha de fin de prueba sea válido."), formIgnorar: false);
					return false;
				}
				bool Suspendida = false;
				if (!dictionary.ContainsKey("Suspendida") || dictionary["Suspendida"] == null || !bool.TryParse(dictionary["Suspendida"].ToString(), out Suspendida))
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(25420, "Licencia suspendida sea válido."), formIgnorar: false);
					return false;
				}
				int TipoLicencia = -1;
				if (!dictionary.ContainsKey("TipoLicencia") || dictionary["TipoLicencia"] == null || !int.TryParse(dictionary["TipoLicencia"].ToString(), out TipoLicencia))
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "TipoLicencia sea válido."), formIgnorar: false);
					return false;
				}
				int IdProducto = -1;
				if (!dictionary.ContainsKey("IdProducto") || dictionary["IdProducto"] == null || !int.TryParse(dictionary["IdProducto"].ToString(), out IdProducto))
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "IdProducto sea válido."), formIgnorar: false);
					return false;
				}
				int Dias = -1;
				if (!dictionary.ContainsKey("Dias") || dictionary["Dias"] == null || !int.TryParse(dictionary["Dias"].ToString(), out Dias))
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "Dias sea válido."), formIgnorar: false);
					return false;
				}
				string ClaveLicencia = null;
				if (!dictionary.ContainsKey("ClaveLicencia") || dictionary["ClaveLicencia"] == null || string.IsNullOrEmpty(dictionary["ClaveLicencia"].ToString()))
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "ClaveLicencia sea válido."), formIgnorar: false);
					return false;
				}
				ClaveLicencia = dictionary["ClaveLicencia"].ToString();
				DateTime FechaFinLCMcertificar = DateTime.Now;
				if (!dictionary.ContainsKey("FechaFinLCMcertificar") || dictionary["FechaFinLCMcertificar"] == null || !DateTime.TryParse(dictionary["FechaFinLCMcertificar"].ToString(), out FechaFinLCMcertificar))
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "FechaFinLCMcertificar sea válido."), formIgnorar: false);
					return false;
				}
				string VersionProducto = null;
				if (!dictionary.ContainsKey("VersionProducto"))
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "VersionProducto sea válido."), formIgnorar: false);
					return false;
				}
				VersionProducto = ((dictionary["VersionProducto"] != null) ? dictionary["VersionProducto"].ToString() : "");
				string VersionDesde = null;
				if (!dictionary.ContainsKey("VersionDesde") || dictionary["VersionDesde"] == null || string.IsNullOrEmpty(dictionary["VersionDesde"].ToString()))
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "VersionDesde sea válido."), formIgnorar: false);
					return false;
				}
				VersionDesde = dictionary["VersionDesde"].ToString();
				if (Dias != 2)
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "La Licencia no pertenece al Producto."), formIgnorar: false);
					return false;
				}
				// With CONEXION_SENSEI set, only IdProducto 16 is accepted. Otherwise 15 maps to
				// eProductoLicenciaNoVerifactu and 16 to eProductoLicenciaVerifactu, and any other
				// value is refused.
				if (bkk.ParametroBool("CONEXION_SENSEI", null))
				{
					if (IdProducto != 16)
					{
						bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "La Licencia no pertenece al producto homologado Verifactu."), formIgnorar: false);
						return false;
					}
					blw = EProductoLicencia.eProductoLicenciaSensei;
				}
				else
				{
					if (IdProducto != 15 && IdProducto != 16)
					{
						bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "La Licencia no pertenece a la Base de Datos."), formIgnorar: false);
						return false;
					}
					blw = ((IdProducto != 15) ? EProductoLicencia.eProductoLicenciaVerifactu : EProductoLicencia.eProductoLicenciaNoVerifactu);
				}
				if (ID_BASE_DATOS > NumeroClaves)
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "El número de claves es inferior al manejado por la Licencia actual."), formIgnorar: false);
					return false;
				}
				if (Suspendida)
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "La licencia está suspendida."), formIgnorar: false);
					return false;
				}
				// The difference is in whole days between dates. A negative value means the trial
				// has expired. A value from 0 to 6 shows a warning but continues: an end date of
				// tomorrow gives 1.
				TimeSpan timeSpanPrueba = FechaFinPrueba.Date - DateTime.Today.Date;
				if (timeSpanPrueba.Days < 0)
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "La licencia de prueba ha caducado."), formIgnorar: false);
					return false;
				}
				if (timeSpanPrueba.Days < 7)
				{
					Interaction.MsgBox("La Prueba del programa terminará " + FechaFinPrueba.Date.ToString("dd/MM/yyyy") + "." + Environment.NewLine + "Por favor, póngase en contacto con nuestro Dpto. Comercial.", VbMsgBoxStyle.vbOKOnly);
				}
				// An employee id of 0 does not return false. The helper process is killed,
				// ignoring any error, and the whole application exits with -1.
				if (ID_EMPLEADO == 0)
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "El Empleado asignado al usuario no es correcto."), formIgnorar: false);
					try
					{
						if (ProcessTF != null)
						{
							ProcessTF.Kill();
						}
					}
					catch (Exception)
					{
					}
					Environment.Exit(-1);
				}
				// Both version comparisons ignore surrounding spaces and case.
				if (VersionProducto.Trim().ToLower() != this.VERSION_INSTALACION().Trim().ToLower())
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "La Versión de la Instalación no coincide."), formIgnorar: false);
					return false;
				}
				if (VersionDesde.Trim().ToLower() != this.VERSION_PRODUCTO().Trim().ToLower())
				{
					bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "La versión de " + VERSION_NOMBRE + " no coincide en el Servidor."), formIgnorar: false);
					return false;
				}
				string clientHash = this.ID_CLIENTE();
				bool HayCambioClientHash = false;
				// Only when the stored key differs from the client identity are both parsed as
				// JSON and compared field by field. Those fields are Server, DB and User, ignoring
				// case and spaces, plus HOSTID and HOSTKEA, compared exactly, when TipoLicencia is
				// 3.
				if (ClaveLicencia != clientHash)
				{
					Dictionary<string, object> dictLicenciaDB = JsonSerializer.Deserialize<Dictionary<string, object>>(ClaveLicencia);
					Dictionary<string, object> dictLicenciaClient = JsonSerializer.Deserialize<Dictionary<string, object>>(clientHash);
					if (dictLicenciaDB["Server"].ToString().Trim().ToLower() != dictLicenciaClient["Server"].ToString().Trim().ToLower())
					{
						// A server name differing from an empty stored one is accepted and marks
						// the identity as changed. Any other server mismatch is refused.
						if (string.IsNullOrEmpty(dictLicenciaDB["Server"].ToString()))
						{
							if (!string.IsNullOrEmpty(dictLicenciaClient["Server"].ToString()))
							{
								HayCambioClientHash = true;
							}
						}
						else
						{
							bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "El Nombre del Host no es correcto."), formIgnorar: false);
							return false;
						}
					}
					if (dictLicenciaDB["DB"].ToString().Trim().ToLower() != dictLicenciaClient["DB"].ToString().Trim().ToLower())
					{
						bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "El Nombre de la Base de Datos no es correcto."), formIgnorar: false);
						return false;
					}
					if (dictLicenciaDB["User"].ToString().Trim().ToLower() != dictLicenciaClient["User"].ToString().Trim().ToLower())
					{
						bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "El Nombre del Usuario no es correcto."), formIgnorar: false);
						return false;
					}
					if (TipoLicencia == 3)
					{
						if (dictLicenciaDB["HOSTID"].ToString() != dictLicenciaClient["HOSTID"].ToString())
						{
							bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "El Identificador único del Servidor no coincide."), formIgnorar: false);
							return false;
						}
						if (dictLicenciaDB["HOSTKEA"].ToString() != dictLicenciaClient["HOSTKEA"].ToString())
						{
							bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, Traducir(0, "El identificador del Usuario del sistema no coincide.\r\nPóngase en contacto con el Administrador del sistema."), formIgnorar: false);
							return false;
						}
					}
				}
				// Certificates are regenerated when the certification end date is today or
				// earlier, or when the server name was newly filled in.
				TimeSpan FechaFinLCM = FechaFinLCMcertificar.Date - DateTime.Today.Date;
				blv = (ETipoLicencia)TipoLicencia;
				blx = timeSpanPrueba.Days;
				// blv and blx are assigned just above this check, so the licence type and
				// remaining trial days are known only on the success path.
				if (FechaFinLCM.Days <= 0 || HayCambioClientHash)
				{
					GalmeTix.Current.GetService<ILicenseManager>().GenerarCertificados();
				}
				if (dictionary.ContainsKey("MensajeWeb") && !string.IsNullOrEmpty(dictionary["MensajeWeb"].ToString()))
				{
					Interaction.MsgBox(dictionary["MensajeWeb"].ToString(), VbMsgBoxStyle.vbInformation, "Mensaje proveedor " + PRODUCTO_NOMBRE);
				}
				RefrescarLicenciaModulos();
				return true;
			}
			catch (Exception ex3)
			{
				bkj.Trace(TracerOrigen.TError, nameof(Conexion), "LicenciaIncorrecta", 0, ex3.Message, formIgnorar: false);
				return false;
			}
		}

		/// <summary>
		/// Sets bmo when any certificate entry contains "4;" and bmp when any contains "3;".
		/// Neither flag is cleared here, so a previous true value stays. Failures are traced, not
		/// thrown.
		/// </summary>
		public void RefrescarLicenciaModulos()
		{
			try
			{
				GalmeTix serviceLocator = GalmeTix.Current;
				if (serviceLocator != null)
				{
					string modulos;
					IEnumerable<string> p = serviceLocator.GetService<ILicenseManager>().ConsultarCertificados("ID_BASE_DATOS", out modulos);
					if (p != null)
					{
						if (p.FirstOrDefault((string item) => item.Contains("4;")) != null)
						{
							bmo = true;
						}
						if (p.FirstOrDefault((string item) => item.Contains("3;")) != null)
						{
							bmp = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				bkj.Trace(TracerOrigen.TError, nameof(Conexion), "", 0, ex.Message, formIgnorar: false);
			}
		}

		/// <summary>
		/// Licence types other than eVeriFactu and eNOVerifactu are treated as licensed. An
		/// exception from either check gives false.
		/// </summary>
		public bool ComprobarLicenciaCertificacion(eTipoCertificacion aIdTipoCertificacion)
		{
			try
			{
				return aIdTipoCertificacion switch
				{
					eTipoCertificacion.eVeriFactu => Licen_Verifactu(),
					eTipoCertificacion.eNOVerifactu => Licen_NOVerifactu(),
					_ => true,
				};
			}
			catch (Exception ex)
			{
				bkj.Trace(TracerOrigen.TError, nameof(Conexion), "", 0, ex.Message, formIgnorar: false);
				return false;
			}
		}

		/// <summary>
		/// Timer handler that closes the application when SESIONES_USUARIOS holds any row for the
		/// stored id. Nothing runs while no session id is stored or after the timer has been
		/// disabled.
		/// </summary>
		private void Tm_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (_idSesionDatos == 0)
			{
				return;
			}
			if (!_timerDuplicidadSesion.Enabled)
			{
				return;
			}
			// The timer is stopped while the queries run, because System.Timers.Timer can raise
			// Elapsed again on another thread before this handler finishes. It restarts only when
			// no rows were found.
			_timerDuplicidadSesion.Stop();
			if ((int)ValorEnTablaConexion("SELECT COUNT(ID_USUARIO) FROM SESIONES_USUARIOS WHERE ID_USUARIO = @ID_USUARIO", new Valor[1] { _idSesionDatos }, null, false) > 0)
			{
				string NOMBRE_USUARIO = (string)ValorEnTablaConexion("SELECT NOMBRE_USUARIO FROM USUARIOS WHERE ID_USUARIO = @ID_USUARIO", new Valor[1] { _idSesionDatos }, null, false);
				// The session rows are deleted before the message box, so the rows are already
				// gone while the user reads the notice.
				ExecuteSql(ParametrosNumerados("DELETE SESIONES_USUARIOS WHERE ID_USUARIO = @ID_USUARIO", "@"), new Valor[1] { _idSesionDatos });
				if (bkk != null && bkk.MainForm != null)
				{
					// Minimizing goes through Invoca because this handler runs on a timer thread,
					// not the UI thread.
					bkk.MainForm.Invoca(new MethodInvoker(MinimizaMainForm));
				}
				Interaction.MsgBox(CUtil.Sprintf(Traducir(26172, "Se ha perdido la conexión de la sesión de BD para el usuario system: " + NOMBRE_USUARIO + "\r\nLa aplicación se va a cerrar."), Array.Empty<Valor>()), VbMsgBoxStyle.vbCritical, Traducir(18969, "Error de Conexión"));
				Desconecta();
				Environment.Exit(-1);
			}
			_timerDuplicidadSesion.Start();
		}

		/// <summary>
		/// DameValorCampo for a text that names its parameters (@ID_USUARIO): each name is passed as
		/// the parameter DameValorCampo binds for the value at its position.
		/// </summary>
		private Valor ValorEnTablaConexion(string sql, Valor[] parametros, string propiedad, bool log)
		{
			return DameValorCampo(ParametrosNumerados(sql, "@p"), parametros, propiedad, log);
		}

		/// <summary>
		/// Runs the bulk stored procedures on its own connection and splits the result into the
		/// table cache and the application cache. Errors are processed and traced, and the caches
		/// may be left partly rebuilt.
		/// </summary>
		private void ExecuteSqlQueryInBackground()
		{
			try
			{
				DateTime start = DateTime.Now;
				_logger.LogInformation("Comienzo consulta masiva por segundo plano. " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), Array.Empty<object>());
				DataSet ds = new DataSet();
				DataSet dsLog = new DataSet();
				_ultimoErrorSql = null;
				using (SqlConnection cnn = new SqlConnection(_cadenaConexion))
				{
					cnn.Open();
					// The transaction setup and the two OptionSetCore calls bracket both stored
					// procedures on the same open connection.
					TransaccionErp(cnn, null);
					OptionSetCore(cnn, null, false);
					using (SqlCommand cmd3 = new SqlCommand("WApk_ExecuteMultiTable", cnn))
					{
						cmd3.CommandType = CommandType.StoredProcedure;
						cmd3.ExecuteNonQuery();
					}
					using (SqlCommand cmd2 = new SqlCommand("WApk_CommitMultiTable", cnn))
					{
						cmd2.CommandType = CommandType.StoredProcedure;
						using SqlDataAdapter da = new SqlDataAdapter(cmd2);
						da.Fill(ds);
					}
					OptionSetCore(cnn, null, true);
				}
				// The table cache is emptied before refilling, so tables absent from this result
				// are dropped.
				_cacheTablas.Tables.Clear();
				// Results arrive in pairs: a table whose first row carries TABLENAME, then the
				// data table. Both references are taken before removal, because removing index 0
				// shifts the collection. An odd table count, or a first table with no rows, throws
				// and ends in the catch.
				while (ds.Tables.Count > 0)
				{
					DataTable dtAux = ds.Tables[0];
					string tableName = dtAux.Rows[0]["TABLENAME"].ToString();
					DataTable dtLog = ds.Tables[1];
					ds.Tables.Remove(dtAux);
					ds.Tables.Remove(dtLog);
					// A "TABLE_" prefix routes the data to the table cache without the prefix:
					// "TABLE_CLIENTES" becomes "CLIENTES". Any other name goes to the application
					// cache under its own name.
					if (tableName.StartsWith("TABLE_"))
					{
						dtLog.TableName = tableName.Substring(6);
						_cacheTablas.Tables.Add(dtLog);
					}
					else
					{
						dtLog.TableName = tableName;
						dsLog.Tables.Add(dtLog);
					}
				}
				_cacheAplicacion = dsLog;
				// The add-in lookup is started without waiting for it, after _cacheAplicacion has been
				// published.
				_ = Task.Run(new Action(ComprobarAddInAplicacion));
				TimeSpan interval = DateTime.Now - start;
				_logger.LogInformation($"Consulta masiva por segundo plano terminado en {interval}", Array.Empty<object>());
			}
			catch (Exception ex)
			{
				ProcesaError(ex);
				bkj.Trace(TracerOrigen.TAdoError, nameof(Conexion), "INCONSISTENCIA", ex);
			}
		}

		/// <summary>
		/// Reads the active add-ins from the application cache. Each row's AI_SQL code is given to
		/// a single script control, which is reset before every row. No active rows, or no table,
		/// means nothing is loaded.
		/// </summary>
		private void ComprobarAddInAplicacion()
		{
			try
			{
				DataTable dtAplicacion = CacheAplicacion("SELECT * FROM ADD_IN_APLICACION WHERE ACTIVO = 1");
				if (dtAplicacion == null || dtAplicacion.Rows.Count == 0)
				{
					return;
				}
				CntScriptControl sp = new CntScriptControl();
				foreach (DataRow dr in dtAplicacion.Rows)
				{
					string AI_SQL = dr["AI_SQL"].ToString();
					sp.Reset();
					sp.AddCodeApp(AI_SQL);
				}
			}
			catch (Exception excepcion)
			{
				ProcesaError(excepcion);
				bkj.Trace(TracerOrigen.TAdoError, nameof(Conexion), "INCONSISTENCIA", excepcion);
			}
		}

		public bool ConexionSSO => _conexionSSO;

		/// <summary>
		/// Runs synchronously. It looks up the SSO client row whose SETTINGS_NAME matches this
		/// application and the saved connection named by NAME_SERVER. When both exist, it updates
		/// that connection and saves the settings. Errors are traced and not thrown.
		/// </summary>
		private void comprobarConfiguracionSSOAsync()
		{
			try
			{
				SettingsErp sc = null;
				DataTable dt = CacheAplicacion("SELECT SSO_CLIENTS_ID, SETTINGS_NAME FROM SSO_CLIENTS WITH (NOLOCK) ORDER BY SSO_CLIENTS_ID DESC");
				if (dt != null && dt.Rows.Count != 0)
				{
					// The settings name is placed in the filter text inside quotes, and the first
					// matching row is used.
					DataRow[] rows = dt.Select("SETTINGS_NAME = '" + SETTINGS_NAME + "'");
					if (rows.Length != 0)
					{
						DataRow dr = rows[0];
						sc = GalmeTix.Current.GetService<SettingsErp>();
						ConexionSettings confConexion = sc.Conexiones.Where((ConexionSettings c) => c.NombreConexion == (string)Sesion.ParametroValor("NAME_SERVER")).FirstOrDefault();
						if (confConexion == null)
						{
							return;
						}
						// Both branches give the same result: after this step ApiUrl equals the
						// URL_API parameter, ignoring case.
						if (string.IsNullOrEmpty(confConexion.ApiUrl))
						{
							confConexion.ApiUrl = (string)bkk.ParametroValor("URL_API", null);
						}
						else if (!string.Equals(confConexion.ApiUrl, (string)bkk.ParametroValor("URL_API", null), StringComparison.OrdinalIgnoreCase))
						{
							confConexion.ApiUrl = (string)bkk.ParametroValor("URL_API", null);
						}
						// Any previous FenneNor settings are replaced by enabled settings built
						// from the row's CLIENT_ID and TENANT.
						confConexion.FenneNor = new FenneNorSettings
						{
							Enabled = true,
							ClientId = dr["CLIENT_ID"].ToString(),
							Tenant = dr["TENANT"].ToString()
						};
						sc.GuardaConfiguracion();
					}
				}
			}
			catch (Exception ex)
			{
				bkj.Trace(TracerOrigen.TAdoError, nameof(Conexion), "INCONSISTENCIA", 0, ProcesaError(ex), formIgnorar: false);
			}
		}

		/// <summary>
		/// Sends the command text on the given connection and transaction, and enlists in the
		/// transaction only when one is passed.
		/// </summary>
		private void TransaccionErp(SqlConnection cnn, SqlTransaction tr)
		{
			using SqlCommand cmd = new SqlCommand("WApk_Beg_TransactionScope", cnn, tr);
			cmd.CommandType = CommandType.Text;
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Does nothing when no audit text is configured. Otherwise it runs the text with the
		/// current session id bound as ID_SESION_DATOS, on the caller's connection and transaction.
		/// </summary>
		private void AuditarSesion(SqlConnection cnn, SqlTransaction tr)
		{
			if (_sqlAuditoriaSesion.Length == 0)
			{
				return;
			}
			using SqlCommand cmd = new SqlCommand(_sqlAuditoriaSesion, cnn, tr);
			cmd.CommandType = CommandType.Text;
			cmd.Parameters.AddWithValue("ID_SESION_DATOS", _idSesionDatos);
			cmd.ExecuteNonQuery();
		}
	}
}
