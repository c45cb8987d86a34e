/*
 * Collects the application's diagnostics. Messages go to message boxes or a dated log file
 * depending on Modo. SQL trace entries are kept in an in-memory table that a tracer form can load.
 * Telemetry activities are emitted with machine, host, license and SQL server tags. The
 * constructor builds the five-column table and gathers machine identity first, which later calls
 * read. Telemetry runs on background tasks that fill pIdEmpleado and pLicenseId on first use and
 * reuse them afterwards.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;

using aou;
using DraviVex;
using DraviVex.VBA;
using DateTime = System.DateTime;
using AhoraObjLinks;
using RalvoVex;

using A;

using static aou.atu;


using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;

using System.Data;
using System.Management;
using System.Runtime.InteropServices;


namespace TorvoDex
{
	/// <summary>
	/// One SQL trace entry; AddSqlTraceItem writes its five values into the table's five columns,
	/// storing Tipo as an int.
	/// </summary>
	public class TracerSQLItem
	{
		private DateTime pFecha;
		public DateTime Fecha
		{
			get
			{
				return this.pFecha;
			}
			set
			{
				this.pFecha = value;
			}
		}
		
		private decimal pDuracion;
		public decimal Duracion
		{
			get
			{
				return pDuracion;
			}
			set
			{
				pDuracion = value;
			}
		}
		
		private TipoSqlTraceEnum pTipo;
		public TipoSqlTraceEnum Tipo
		{
			get
			{
				return pTipo;
			}
			set
			{
				pTipo = value;
			}
		}
		
		private string pDescrip;
		public string Descrip
		{
			get
			{
				return pDescrip;
			}
			set
			{
				pDescrip = value;
			}
		}
		
		private string pDetalles;
		public string Detalles
		{
			get
			{
				return this.pDetalles;
			}
			set
			{
				this.pDetalles = value;
			}
		}
	}
	
	/// <summary>
	/// One telemetry event; AddTelemetryTraceItem names the activity after Tipo's Description
	/// attribute.
	/// </summary>
	public class TracerTelemetryItem
	{
		private TipoTelemetryTrace pTipo;
		public TipoTelemetryTrace Tipo
		{
			get
			{
				return this.pTipo;
			}
			set
			{
				this.pTipo = value;
			}
		}
		
		private string pDescrip;
		public string Descrip
		{
			get
			{
				return pDescrip;
			}
			set
			{
				pDescrip = value;
			}
		}
	}
	
	/// <summary>
	/// Carries a TracerSQLItem to TraceReceived subscribers; its constructor is internal, so only
	/// code in this assembly can create it.
	/// </summary>
	public class TracerSqlEventArgs : EventArgs
	{
		private TracerSQLItem pItem;
		public TracerSQLItem Item
		{
			get
			{
				return this.pItem;
			}
			private set
			{
				this.pItem = value;
			}
		}
		
		internal TracerSqlEventArgs(TracerSQLItem item) {
			this.Item = item;
		}
	}
	
	public class Tracer : ITracer
	{
		
        /// <summary>
        /// Looks up the enum field whose name matches the value, so the value must be a named
        /// member; it returns the first DescriptionAttribute text, or the value's name when there
        /// is none.
        /// </summary>
        private string ObtenerDescripcion(Enum valor)
        {
            DescriptionAttribute[] f = valor.GetType().GetField(valor.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
            if (f != null && f.Any())
            {
                return f.First().Description;
            }

            return valor.ToString();
        }


        #region Eventos

        /// <summary>
        /// Raised by the SqlTraceActivo setter on every assignment, including one that keeps the
        /// same value.
        /// </summary>
        public event EventHandler SqlTraceActivoChanged;

        /// <summary>
        /// Raised for every item given to AddSqlTraceItem, before the empty-Detalles check, so
        /// subscribers also see items the table never stores.
        /// </summary>
        public event TracerSqlEventHandler TraceReceived;

        #endregion


        #region Atributos y propiedades

        /// <summary>
        /// Set by SQLTracer_Load and cleared by SQLTracer_Unload.
        /// </summary>
        protected AhoraObjLinks.IfrmSqlTracer pFrmSqlTracer;

        private TracerConst pModo;
        public TracerConst Modo
        {
            get
            {
                return pModo;
            }
            set
            {
                pModo = value;
            }
        }

        /// <summary>
        /// AddSqlTraceItem locks on this table while it adds a row.
        /// </summary>
        protected DataTable pSQLTrace;

        protected bool pSQLTraceActivo;
        public bool SqlTraceActivo
        {
            get
            {
                return pSQLTraceActivo;
            }
            set
            {
                pSQLTraceActivo = value;

                SqlTraceActivoChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected string pMachineId = aou.atu.c();
        protected string pHostName = aou.atu.c();
        protected string pUserName = aou.atu.c();
        /// <summary>
        /// Null until the first telemetry item copies the session's IdEmpleado; later items reuse
        /// that value.
        /// </summary>
        protected int? pIdEmpleado;
		protected string pVersion;
		protected string pLicenseId = aou.atu.c();
		protected ILogger pLogger;


        private readonly string pNombreActivitySource = aou.atu.nH();

        #endregion


        #region Constructor

        public Tracer()
        {
			string e = string.Empty;

			pVersion = GetType().Assembly.GetName().Version.ToString(4);
			// The catch and finally blocks below also use the logger, so it must resolve for
			// construction to finish.
			pLogger = GalmeTix.Current.GetService<ILogger>();

			try
			{
				pLogger.LogInformation(aou.atu.RW());

				// establece los valores
                Modo = TracerConst.TracerNorm;

                // AddSqlTraceItem writes cells by these same column keys, so both places must use
                // matching keys and types.
                pSQLTrace = new DataTable();
                pSQLTrace.Columns.Add(new DataColumn(aou.atu.Rw(), typeof(DateTime)));
                pSQLTrace.Columns.Add(new DataColumn(aou.atu.RX(), typeof(decimal)));
                pSQLTrace.Columns.Add(new DataColumn(aou.atu.Fn(), typeof(int)));
                pSQLTrace.Columns.Add(new DataColumn(aou.atu.cc(), typeof(string)));
                pSQLTrace.Columns.Add(new DataColumn(aou.atu.Rx(), typeof(string)));


				// Each identity lookup has its own try, so one failure doesn't skip the others;
				// their messages pile up in e.
				try
				{
					ManagementObjectCollection moc = null;
					moc = new ManagementObjectSearcher(aou.atu.RY()).Get();

					// An empty WMI result counts as a failure and sends the machine id to its
					// fallback.
					if (moc == null || moc.Count == 0)
					{
						throw new Exception(aou.atu.Ry());
					}

					// http://msdn.microsoft.com/en-us/library/system.management.managementbaseobject.properties.aspx
					foreach (ManagementObject mo in moc)
					{
						// Only the first object with a non-null property value is used; the loop
						// then stops.
						if (mo[aou.atu.RZ()] != null)
						{
							pMachineId = mo[aou.atu.Rz()].ToString();
							break;
						}
					}
				}
				catch (Exception exx)
				{
					pMachineId = aou.atu.c();
					e = e +
						"MachineID: " + exx.ToString() + Environment.NewLine;
				}

				
				try
				{
					pHostName = Dns.GetHostName();
				}
				catch (Exception exx)
				{
					pHostName = aou.atu.c();
					e += "HostName: " + exx.ToString() + Environment.NewLine;
				}

				
				try
				{
					pUserName = WindowsIdentity.GetCurrent().Name;
				}
				catch (Exception exx)
				{
					pUserName = aou.atu.c();
					e = e +
						"CurrentUser: " + exx.ToString() + Environment.NewLine;
				}

				
				// Rethrowing the combined text makes the outer catch log all lookup failures in
				// one LogError call.
				if (!string.IsNullOrEmpty(e))
				{
					throw new Exception(e);
				}       
			}
			catch (Exception ex)
			{
				pLogger.LogError(ex.ToString());
			}
			finally
			{
				// Runs even after failures, so each identity field ends up holding either a found
				// value or the fallback.
				pMachineId = string.IsNullOrEmpty(pMachineId) ? aou.atu.rb() : pMachineId;
				pHostName = string.IsNullOrEmpty(pHostName) ? aou.atu.rb() : pHostName;
				pUserName = string.IsNullOrEmpty(pUserName) ? aou.atu.rb() : pUserName;
				pLogger.LogInformation(aou.atu.rC());
			}
		}

		#endregion


		#region Traceo

		/// <summary>
		/// The session's DebugExtendido flag controls how detailed the processed exception message
		/// is, then both texts go to the private dispatcher.
		/// </summary>
		public void Trace(TracerOrigen origen, string objetoOrigen, string funcionOrigen, Exception ex)
		{
			var vInterno = GalmeTix.Current.GetService<ISesion>();

			// El DebugExtendido muestra un mensaje más detallado
			string vDebug = vInterno.DebugExtendido ?
				aou.atu.c() : ex.ProcesaMensaje(extendido: true);

			Trace(origen, objetoOrigen, funcionOrigen, ex.ProcesaMensaje(extendido: vInterno.DebugExtendido), vDebug);
		}
		
		/// <summary>
		/// Passes a null debug text, so a log entry written in TracerLog mode gets no second line.
		/// </summary>
		public void Trace(TracerOrigen origen, string objetoOrigen, string funcionOrigen, int num, string mensaje, bool formIgnorar = false)
		{
			Trace(origen, objetoOrigen, funcionOrigen, mensaje, (string)null);
		}
		
		/// <summary>
		/// Takes the debug detail from the inner exception when there is one, else from the
		/// exception itself.
		/// </summary>
		public void Trace(TracerOrigen origen, string objetoOrigen, string funcionOrigen, string mensaje, Exception ex)
		{
			var vInterno = GalmeTix.Current.GetService<ISesion>();
			
			string vDebug = ex.InnerException != null ?
				ex.InnerException.ProcesaMensaje(extendido: true) : ex.ProcesaMensaje(extendido: true);

			Trace(origen, objetoOrigen, funcionOrigen, mensaje, vDebug);
		}

		private void Trace(TracerOrigen origen, string objetoOrigen, string funcionOrigen, string mensaje, string debug)
		{
			// TracerNorm shows an information box for TMsg, nothing for TDebug, and a critical box
			// with debug text for any other origin. TracerMsg always shows the critical box,
			// TracerLog appends to a file, and other modes do nothing.
			switch (Modo)
			{
				case TracerConst.TracerNorm:
					switch (origen)
					{
						case TracerOrigen.TMsg:
							Interaction.MsgBox(mensaje, VbMsgBoxStyle.vbInformation, objetoOrigen + aou.atu.M() + funcionOrigen, null);
							break;
						case TracerOrigen.TDebug:
							break;
						default:
							Interaction.MsgBox(mensaje, VbMsgBoxStyle.vbCritical, objetoOrigen + aou.atu.M() + funcionOrigen, debug);
							break;
					}
					break;
				case TracerConst.TracerMsg:
					Interaction.MsgBox(mensaje, VbMsgBoxStyle.vbCritical, objetoOrigen + aou.atu.M() + funcionOrigen, debug);
					break;
				case TracerConst.TracerLog:
					
					// The file name embeds the current time formatted by the helper key, so
					// entries are grouped by that format's period.
					string logPath = aou.atu.rc() + DateTime.Now.ToString(aou.atu.hk()) + aou.atu.rD();

					// Up to five attempts 100 ms apart, for example while another writer holds the
					// file; after the fifth failure the entry is dropped without any report.
					int tiEnt = 5;

					while (tiEnt > 0)
					{
						try
						{
							using (StreamWriter w = File.AppendText(logPath))
							{
								// The debug text goes on its own line only when it isn't null.
								string X_sX = debug == null ?
									aou.atu.c() : Environment.NewLine + debug;
								w.WriteLine(DateTime.Now.ToString(aou.atu.rd()) + aou.atu.gC() + objetoOrigen + aou.atu.M() + funcionOrigen + aou.atu.gC() + mensaje + X_sX);
							}

							// A successful write ends the retry loop.
							tiEnt = 0;
						}
						catch (Exception)
						{
							System.Threading.Thread.Sleep(100);
							tiEnt--;
						}
					}

					break;
				case TracerConst.TracerDebug:
					break;
					
				default:
					return;
			}
		}	
		#endregion 
			
		#region SqlTrace
		public void SQLTracer_Load(IForm propietario)
		{
			try
			{
				// The cast below throws before assigning if the owner isn't an IfrmSqlTracer, so
				// the field stays null and the catch reports the error through Trace.
				pFrmSqlTracer = null;
				pFrmSqlTracer = (AhoraObjLinks.IfrmSqlTracer)propietario;

				if (!(pFrmSqlTracer == null))
				{
					// The form receives the table's rows through a scoped IXArrayDB rather than
					// the DataTable itself.
					var vSQLTrace = GalmeTix.Current.GetScopedService<IXArrayDB>();
					vSQLTrace.LoadFromDataTable(pSQLTrace);
					pFrmSqlTracer.Carga(vSQLTrace);
				}       
			} 
			catch
			(Exception ex)
			{
				Trace(TracerOrigen.TError, aou.atu.rE(), aou.atu.re(), 0, ex.Message, false);
			}
		}

		public void BorrarSqlTrace()
		{
			// AcceptChanges leaves the emptied table with no pending row changes.
			pSQLTrace.Rows.Clear();     
			pSQLTrace.AcceptChanges();
		}
	
		public void SQLTracer_Unload()
		{
			try
			{
				pFrmSqlTracer = null;
				// Setting false raises SqlTraceActivoChanged.
				SqlTraceActivo = false;
			}
			catch (Exception ex)
			{
				Trace(TracerOrigen.TError, aou.atu.rE(), aou.atu.rF(), 0, ex.Message, false);
			}
		}

		public void AddSqlTraceItem(TracerSQLItem item) {
			TraceReceived?.Invoke(this, new TracerSqlEventArgs(item));

            // Items with no Detalles only raise TraceReceived; they aren't stored or logged and
            // don't enable the button.
            if (string.IsNullOrEmpty(item.Detalles))
                return;

			lock (pSQLTrace) {
				DataRow oRow;
				oRow = pSQLTrace.NewRow();
				oRow[aou.atu.Rw()] = item.Fecha;
				oRow[aou.atu.RX()] = item.Duracion;
				oRow[aou.atu.Fn()] = (int)item.Tipo;

				// Empty Descrip or Detalles leaves that cell DBNull.
				if (!string.IsNullOrEmpty(item.Descrip))
					oRow[aou.atu.cc()] = item.Descrip;

				if (!string.IsNullOrEmpty(item.Detalles))
					oRow[aou.atu.Rx()] = item.Detalles;

				pSQLTrace.Rows.Add(oRow);
				pSQLTrace.AcceptChanges();
			}

			// Enables one button on every open tracer form, found by control and button keys.
			Action vHabilitar = () => {
				foreach(var openForm in Application.OpenForms) {
					if (openForm is AhoraObjLinks.IfrmSqlTracer) {
						((openForm as AhoraObjLinks.IfrmSqlTracer).Controls[aou.atu.rf()] as ICntBotonera).Boton(aou.atu.rG()).Enabled = true;
					}
				}
			};
			// The first open form marshals the update to the UI thread when the caller is on
			// another thread; with no forms open, the action runs directly and finds nothing to
			// enable.
			System.Windows.Forms.Form vPrincipal = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
			if (vPrincipal != null && vPrincipal.InvokeRequired)
				vPrincipal.BeginInvoke(vHabilitar);
			else
				vHabilitar();

			pLogger.LogInformation(item.Tipo.ToString() + aou.atu.gC() +
				item.Detalles);
		}

		#endregion


		
        /// <summary>
        /// Returns at once; the work runs on a thread-pool task that the caller doesn't await, so
        /// the caller never sees exceptions raised inside it.
        /// </summary>
        public void AddTelemetryTraceItem(TracerTelemetryItem item)
        {
            Task.Run(() =>
            {
                var sql = GalmeTix.Current.GetService<IConexion>();

                if (!pIdEmpleado.HasValue)
				{
					var sesion = GalmeTix.Current.GetService<ISesion>();
					pIdEmpleado = sesion.IdEmpleado;
				}

                // The license lookup is retried on each item while pLicenseId has no characters
                // and the lookup returns null.
                if (pLicenseId.Length == 0)
                {
					var licId = GalmeTix.Current.GetService<h>().A(aou.atu.PP(), out string _);
                    if (licId != null)
						pLicenseId = licId.ToString();
				}

                // A new ActivitySource is made and disposed for each item; StartActivity returns
                // null when no listener is attached, hence the null-conditional calls.
                using var activitySource = new ActivitySource(pNombreActivitySource, aou.atu.c());

                var desc = ObtenerDescripcion((Enum)item.Tipo);

                using var act = activitySource.StartActivity(desc, ActivityKind.Internal);

                string? descripcion = item.Descrip;

                // Añadir tags. Cada tag será una columna
                act?.SetTag(aou.atu.VL(), pIdEmpleado);

                act?.SetTag(aou.atu.Vl(), pVersion);
                act?.SetTag(aou.atu.VM(), sql.VersionSQL);
                act?.SetTag(aou.atu.Vm(), sql.EdicionSQL);
                act?.SetTag(aou.atu.VN(), sql.ProductoNombre);
                act?.SetTag(aou.atu.Vn(), sql.ProductoVersion);

                // FormLoad items always set their own tag key, even with empty Descrip; other
                // types set the other key only when Descrip has text.
                if (item.Tipo == TipoTelemetryTrace.FormLoad)
                    act?.SetTag(aou.atu.VO(), item.Descrip);
                else if (!string.IsNullOrEmpty(descripcion))
                    act?.SetTag(aou.atu.Vo(), item.Descrip);

                act?.SetTag(aou.atu.VP(), pLicenseId);
                act?.SetTag(aou.atu.Vp(), pMachineId);
                act?.SetTag(aou.atu.VQ(), pHostName);

                // Logged even when no activity was started, so the debug log shows every telemetry
                // item.
                pLogger.LogDebug(aou.atu.Vq() + item.Tipo + aou.atu.M()
                    + item.Descrip + aou.atu.M() + pIdEmpleado + aou.atu.M()
                    + pLicenseId + aou.atu.M() + pMachineId + aou.atu.M() + pHostName + aou.atu.M());
            });
        }
	}
}
