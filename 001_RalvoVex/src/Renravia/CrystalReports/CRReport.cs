/*
 * Gives callers one Crystal-style report object over two engines, chosen by Origin from the report
 * file name. For ".rpt" files, Export, PrintOut and CambiarOrigenBD serialize a JSON request and
 * send it over a named pipe to a separate ControlListados process, then read its reply. For
 * ".repx" files, or listings described by an IGeneradorListados, an XtraReport is loaded or built
 * in-process and exported or printed with DevExpress. Callers first set properties (selection
 * formula, printer, paper, export options, parameters) and then call Export or PrintOut, and
 * PrintingStatus.Progress reports the outcome. Informe_DataSourceDemanded rewrites the SQL of the
 * main report and every subreport when each one first asks for data. Static fields share a cached
 * database schema and a one-shot retry flag across all instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DraviVex;
using BelroLor;
using TorvoDex;
using DevExpress.DataAccess.Sql;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using Renravia.CrystalReports.Internal;
using GestorOrigenDatos = DraviVex.Reporting.ReportDataSourceManager;

namespace Renravia.CrystalReports
{
    internal partial class CRReport:ICRReport
    {
        #region Campos

        internal ICRApplication cRApplication;
        /// <summary>
        /// Crystal-syntax selection formula. It is sent unchanged to the pipe process for .rpt
        /// reports. For DevExpress reports, its {Tabla.Campo} references are turned into
        /// [Tabla].[Campo] and appended to the main query.
        /// </summary>
        string recordSelectionFormula;
        string driverName;
        string printerName;
        string portName;
        /// <summary>
        /// Set only by the constructor. Its last path segment decides Origin, and it is the file
        /// loaded or sent to the pipe process.
        /// </summary>
        string reportFileName;
        string reportTitle;
        CRPaperOrientation paperOrientation;
        CRPaperSize paperSize;
        CRPaperSource paperSource;
        CROrigin origin;
        CRDatabase database;
        CRParameterFieldDefinitions parameterFields;
        CRExportOptions exportOptions;
        CRPrintingStatus printingStatus;
        CRSections sections;
        /// <summary>
        /// DevExpress report last built or loaded. ExportarDevExpress reuses it across calls unless
        /// the export format is crEFTUnknown. ImprimirDevExpress always replaces it.
        /// </summary>
        DevExpress.XtraReports.UI.XtraReport informe;
        /// <summary>
        /// Null means the main query of the currently loaded report has not been rewritten yet. It
        /// is reset to null every time the report is reloaded. After the first DataSourceDemanded
        /// call sets it, later calls for subreports take the other branch.
        /// </summary>
        string consultaSql;
        /// <summary>
        /// When set, ExportarDevExpress builds the layout from its SQL and its Campos table instead
        /// of loading ReportFileName.
        /// </summary>
        internal IGeneradorListados generador;
        /// <summary>
        /// Filled by ImprimirDevExpress before printing and read back in PrintingSystem_StartPrint,
        /// so it must be assigned before Print is called.
        /// </summary>
        System.Drawing.Printing.PrinterSettings printerSettings;
        protected IConexion conexion;
        /// <summary>
        /// Set to true by the pipe paths as well, whenever the listing process reports an
        /// unvalidated invoice or a cancelled request.
        /// </summary>
        bool cancelledByUser;
        /// <summary>
        /// Reports whose DataSourceDemanded handling has already run. This keeps a report reached
        /// through more than one subreport from being rewritten twice. It is cleared at the start
        /// of each DevExpress export.
        /// </summary>
        private List<DevExpress.XtraReports.UI.XtraReport> informesCargados = new List<DevExpress.XtraReports.UI.XtraReport>();
        #endregion

        /// <summary>
        /// Fetched once per process through DameEsquemaBD, then reused by every instance to turn
        /// SelectQuery objects into SQL text.
        /// </summary>
        static DevExpress.DataAccess.Sql.DBSchema dbSchema;
        /// <summary>
        /// Static, so it is shared by all instances. It is true only while the single retry after a
        /// "was cancelled" reply runs. While it is true, error replies that would otherwise throw
        /// are swallowed.
        /// </summary>
        static bool reintentandoConexion;
        #region Constructores 
        /// <summary>
        /// Gets the connection from the service locator and creates each helper collection with a
        /// back-reference to this report, then derives Origin from the file name.
        /// </summary>
        internal CRReport(ICRApplication appl, string reporte)
        {
            conexion = GalmeTix.Current.GetService<IConexion>();
            cRApplication = appl;
            reportFileName = reporte;
            database = new CRDatabase(this);
            parameterFields = new CRParameterFieldDefinitions(this);
            exportOptions = new CRExportOptions(this);
            printingStatus = new CRPrintingStatus(this);
            sections = new CRSections(this);
            // Takes the lowercase name from the last backslash on, keeping the backslash. Example:
            // "C:\Informes\Listado.repx" becomes "\listado.repx", which gives crDevExpress. A bare
            // "listado.rpt" with no backslash keeps no leading backslash, matches no case and
            // becomes crUnknown.
            string lower = reporte.ToLower();
            if (lower.IndexOf("\\") != -1)
            {
                lower = lower.Substring(lower.LastIndexOf("\\"));
            }
            switch (lower)
            {
                case "\\listado.rpt":
                    {
                        origin = CROrigin.crCrystalReports;
                        break;
                    }
                case "\\listado.repx":
                case "\\listado2.repx":
                    {
                        origin = CROrigin.crDevExpress;
                        break;
                    }
                default:
                    {
                        origin = CROrigin.crUnknown;
                        break;
                    }
            }
        }
        #endregion

        #region Propiedades 
        public ICRDatabase Database
        {
            get
            {
                return database;
            }
        }
        public ICRParameterFieldsDefinition ParameterFields
        {
            get
            {
                return parameterFields;
            }
        }
        public ICRExportOptions ExportOptions
        {
            get
            {
                return exportOptions;
            }
        }
        public ICRPrintingStatus PrintingStatus
        {
            get
            {
                return printingStatus;
            }
        }
        /// <summary>
        /// Callers can read this after Export or PrintOut to tell a cancelled job from a completed
        /// one, since Progress is also set to completed in the cancel paths.
        /// </summary>
        public bool CancelledByUser
        {
            get
            {
                return cancelledByUser;
            }
            set
            {
                cancelledByUser = value;
            }
        }
        public ICRSections Sections
        {
            get
            {
                return sections;
            }
        }
        public CRPaperOrientation PaperOrientation
        {
            get
            {
                return paperOrientation;
            }
            set
            {
                paperOrientation = value;
            }
        }
        public CRPaperSize PaperSize
        {
            get
            {
                return paperSize;
            }
            set
            {
                paperSize = value;
            }
        }
        public CRPaperSource PaperSource
        {
            get
            {
                return paperSource;
            }
            set
            {
                paperSource = value;
            }
        }
        /// <summary>
        /// Write-only. The value is wrapped in a throwaway SELECT so the parser can pull out its
        /// WHERE clause in Crystal syntax. Setting it overwrites RecordSelectionFormula, and
        /// reading it always throws.
        /// </summary>
        public string SQLQueryString
        {
            set
            {
                string whereCrystal = LorlaRo.CadenaSqlSelect.ParseSql("SELECT * FROM TABLE WHERE " + value).GetWhereCrystal();
                recordSelectionFormula = whereCrystal;
            }
            get
            {
                throw new InvalidOperationException("You cannot retrieve the SQLQueryString property of a CRReport class");
            }
        }
        public string RecordSelectionFormula
        {
            get
            {
                return recordSelectionFormula;
            }
            set
            {
                recordSelectionFormula = value;
            }
        }
        public string DriverName
        {
            get
            {
                return driverName;
            }
            set
            {
                driverName = value;
            }
        }
        public string PrinterName
        {
            get
            {
                return printerName;
            }
            set
            {
                printerName = value;
            }
        }
        public string PortName
        {
            get
            {
                return portName;
            }
            set
            {
                portName = value;
            }
        }
        public string ReportFileName
        {
            get
            {
                return reportFileName;
            }
        }
        public string ReportTitle
        {
            get
            {
                return reportTitle;
            }
            set
            {
                reportTitle = value;
            }
        }
        /// <summary>
        /// Settable, so a caller can send Export and PrintOut to the other engine whatever the file
        /// name was.
        /// </summary>
        public CROrigin Origin
        {
            get
            {
                return origin;
            }
            set
            {
                origin = value;
            }
        }
        /// <summary>
        /// Assigning a generator changes which branch ExportarDevExpress takes; it has no effect on
        /// printing.
        /// </summary>
        public IGeneradorListados Generador { get => generador; set => generador = value; }
        #endregion

        #region Metodos 

        /// <summary>
        /// These two Win32 imports, with the SW_RESTORE show command, are used by
        /// SeguirControlListados to restore the listing process's window and give it focus.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(HandleRef hWnd, int cmdShow);
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr WindowHandle);
        public const int SW_RESTORE = 9;

        /// <summary>
        /// Has no effect; a job already sent to the pipe process or to the printer is not stopped
        /// through this object.
        /// </summary>
        public void CancelPrinting()
        {
        }

        public void DiscardSavedData()
        {
        }

        /// <summary>
        /// Dispatches on Origin. For crUnknown it does nothing and raises no error, unlike
        /// PrintOut.
        /// </summary>
        public void Export(bool promptUser = false, IFrmVisorInforme frmVisorInforme = null)
        {
            switch (Origin)
            {
                case CROrigin.crCrystalReports:
                    {
                        ExportarCrystalReports(promptUser, frmVisorInforme);
                        break;
                    }
                case CROrigin.crDevExpress:
                    {
                        ExportarDevExpress(promptUser);
                        break;
                    }
            }
        }

        /// <summary>
        /// Loads the .repx file or builds a layout from the generator, creates the document (which
        /// fires DataSourceDemanded), then writes it to ExportOptions.DiskFileName in the chosen
        /// format. Progress moves to in-progress, then to completed or, on data retrieval errors,
        /// to failed.
        /// </summary>
        private void ExportarDevExpress(bool promptUser = false)
        {
            PrintingStatus.Progress = CRPrintingProgress.crPrintingInProgress;
            var gestorOrigenDatos = new GestorOrigenDatos();
            // Clearing the list lets DataSourceDemanded run again for the freshly loaded report
            // and its subreports.
            informesCargados.Clear();
            if (generador == null && !string.IsNullOrEmpty(ReportFileName))
            {
                // Reload happens only when there is no report yet or the format is crEFTUnknown.
                // Otherwise repeated exports reuse the already loaded report with its rewritten
                // query.
                if (informe == null || ExportOptions.FormatType == CRExportFormatType.crEFTUnknown)
                {
                    informe = DevExpress.XtraReports.UI.XtraReport.FromFile(ReportFileName, true);
                    // The new report instance still has its design-time query, so the marker is
                    // cleared to make the handler rewrite it.
                    consultaSql = null;
                    // The data source is replaced by the manager's only when the report has none
                    // or uses the manager's connection name. Other named connections are left as
                    // designed.
                    if ((informe.DataSource == null) || (informe.DataSource as SqlDataSource).ConnectionName == gestorOrigenDatos.GetConnectionName())
                        gestorOrigenDatos.SetReportDataSource(informe, true);
                    // The handler runs when CreateDocument asks for data, and it is attached
                    // before CreateDocument is called.
                    informe.DataSourceDemanded += Informe_DataSourceDemanded;
                }
            }
            else
            {
                if (informe == null || ExportOptions.FormatType == CRExportFormatType.crEFTUnknown)
                {
                    // The generated layout gets its data as a DataTable from Generador.Sql, so
                    // DataSourceDemanded is not attached here. ConfigurarPagina must run before
                    // CrearColumnas because the detail band refers to the style names it defines.
                    informe = new DevExpress.XtraReports.UI.XtraReport();
                    informe.DataSource = conexion.GetDataTable(Generador.Sql);
                    ConfigurarPagina();
                    CrearCabecera();
                    CrearColumnas();
                    CrearAgrupaciones();
                }
            }
            #region Exportando a XLSX o XLS, PDF,...
            try
            {
                informe.RequestParameters = true;
                ReportPrintTool printTool=new ReportPrintTool(informe, false);
                // Building the document is what fires DataSourceDemanded and runs the rewritten
                // SQL. Data errors therefore surface here as DataRetrievalException.
                informe.CreateDocument();
                if (informe.Pages.Count == 0)
                {
                    throw new Exception(conexion.Traducir(0, "El documento no contiene ninguna página."));
                }
                // Each case creates default options for its format and lets the user edit them
                // only when promptUser is true. The edited options are passed to the export call
                // only when the dialog was shown and not cancelled; otherwise null options are
                // passed. Example: promptUser false leaves dialogResult at OK, but the condition
                // is false, so null is used.
                switch (ExportOptions.FormatType)
                {
                    case CRExportFormatType.crEFTExcelXlsx:
                        {
                            XlsxExportOptions options = new XlsxExportOptions();
                            DialogResult dialogResult = DialogResult.OK;
                            if (promptUser) dialogResult = ExportOptionsTool.EditExportOptions(options, (informe as IReport).PrintingSystem);
                            if (promptUser && dialogResult != DialogResult.Cancel)
                            {
                            informe.ExportToXlsx(ExportOptions.DiskFileName, options);
                            }
                            else
                            {
                                informe.ExportToXlsx(ExportOptions.DiskFileName, null);
                            }

                            break;
                        }
                    case CRExportFormatType.crEFTExcel97:
                        {
                            XlsExportOptions options = new XlsExportOptions();
                            DialogResult dialogResult = DialogResult.OK;
                            if (promptUser) dialogResult = ExportOptionsTool.EditExportOptions(options, (informe as IReport).PrintingSystem);
                            if (promptUser && dialogResult != DialogResult.Cancel)
                            {
                                informe.ExportToXls(ExportOptions.DiskFileName, options);
                            }
                            else
                            {
                                informe.ExportToXls(ExportOptions.DiskFileName, null);
                            }

                            break;
                        }
                    case CRExportFormatType.crEFTCharSeparatedValues:
                        {
                            CsvExportOptions options = new CsvExportOptions();
                            DialogResult dialogResult = DialogResult.OK;
                            if (promptUser) dialogResult = ExportOptionsTool.EditExportOptions(options, (informe as IReport).PrintingSystem);
                            if (promptUser && dialogResult != DialogResult.Cancel)
                            {
                                informe.ExportToCsv(ExportOptions.DiskFileName, options);
                            }
                            else
                            {
                                informe.ExportToCsv(ExportOptions.DiskFileName, null);
                            }

                            break;
                        }
                    case CRExportFormatType.crEFTText:
                        {
                            TextExportOptions options = new TextExportOptions();
                            DialogResult dialogResult = DialogResult.OK;
                            if (promptUser) dialogResult = ExportOptionsTool.EditExportOptions(options, (informe as IReport).PrintingSystem);
                            if (promptUser && dialogResult != DialogResult.Cancel)
                            {
                                informe.ExportToText(ExportOptions.DiskFileName, options);
                            }
                            else
                            {
                                informe.ExportToText(ExportOptions.DiskFileName, null);
                            }

                            break;
                        }
                    case CRExportFormatType.crEFTRichText:
                        {
                            RtfExportOptions options = new RtfExportOptions();
                            DialogResult dialogResult = DialogResult.OK;
                            if (promptUser) dialogResult = ExportOptionsTool.EditExportOptions(options, (informe as IReport).PrintingSystem);
                            if (promptUser && dialogResult != DialogResult.Cancel)
                            {
                                informe.ExportToRtf(ExportOptions.DiskFileName, options);
                            }
                            else
                            {
                                informe.ExportToRtf(ExportOptions.DiskFileName, null);
                            }

                            break;
                        }
                    case CRExportFormatType.crEFTMht:
                        {
                            MhtExportOptions options = new MhtExportOptions();
                            DialogResult dialogResult = DialogResult.OK;
                            if (promptUser) dialogResult = ExportOptionsTool.EditExportOptions(options, (informe as IReport).PrintingSystem);
                            if (promptUser && dialogResult != DialogResult.Cancel)
                            {
                                informe.ExportToMht(ExportOptions.DiskFileName, options);
                            }
                            else
                            {
                                informe.ExportToMht(ExportOptions.DiskFileName, null);
                            }

                            break;
                        }
                    case CRExportFormatType.crEFTHTML40:
                        {
                            HtmlExportOptions options = new HtmlExportOptions();
                            DialogResult dialogResult = DialogResult.OK;
                            if (promptUser) dialogResult = ExportOptionsTool.EditExportOptions(options, (informe as IReport).PrintingSystem);
                            if (promptUser && dialogResult != DialogResult.Cancel)
                            {
                                informe.ExportToHtml(ExportOptions.DiskFileName, options);
                            }
                            else
                            {
                                informe.ExportToHtml(ExportOptions.DiskFileName, null);
                            }

                            break;
                        }
                    case CRExportFormatType.crEFTWordForWindows:
                        {
                            DocxExportOptions options = new DocxExportOptions();
                            DialogResult dialogResult = DialogResult.OK;
                            if (promptUser) dialogResult = ExportOptionsTool.EditExportOptions(options, (informe as IReport).PrintingSystem);
                            if (promptUser && dialogResult != DialogResult.Cancel)
                            {
                                informe.ExportToDocx(ExportOptions.DiskFileName, options);
                            }
                            else
                            {
                                informe.ExportToDocx(ExportOptions.DiskFileName, null);
                            }

                            break;
                        }
                    // PDF is also the fallback for every format not listed, including
                    // crEFTUnknown.
                    case CRExportFormatType.crEFTPortableDocFormat:
                    default:
                        {
                            PdfExportOptions options = new PdfExportOptions();
                            DialogResult dialogResult = DialogResult.OK;
                            if (promptUser) dialogResult = ExportOptionsTool.EditExportOptions(options, (informe as IReport).PrintingSystem);
                            if (promptUser && dialogResult != DialogResult.Cancel)
                            {
                                informe.ExportToPdf(ExportOptions.DiskFileName, options);
                            }
                            else
                            {
                                informe.ExportToPdf(ExportOptions.DiskFileName, null);
                            }

                            break;
                        }
                }
                // Completed is set only after the export call returns without throwing.
                PrintingStatus.Progress = CRPrintingProgress.crPrintingCompleted;
            }
            catch (DataRetrievalException dataRetrievalException)
            {
                string detalle = "";
                for (Exception exception = dataRetrievalException; exception != null; exception = exception.InnerException)
                {
                    detalle = detalle + exception.Message + "\r\n";
                }
                PrintingStatus.Progress = CRPrintingProgress.crPrintingFailed;
                throw new Exception(dataRetrievalException.Message, new Exception(detalle, dataRetrievalException));
            }
            catch (Exception)
            {
                throw;
            }

            #endregion

        }

        /// <summary>
        /// Builds a short error text for display. If any exception in the chain is a SqlException,
        /// its number, procedure, line and message are used. Otherwise every message line from the
        /// chain is trimmed, blank lines are dropped, and duplicates are removed ignoring case,
        /// keeping first occurrences. The last remaining line is returned. Example: outer "A\r\nB"
        /// with inner "b" gives A, B, b, then A, B, and returns "B". A null or message-less chain
        /// returns "Unknown Error".
        /// </summary>
        public static string ObtenerDetalleDeExcepcion(Exception ex)
        {
            var sqlNumbers = new List<string>();
            var sqlEx = BuscarSqlException(ex);
            if (sqlEx != null)
            {
                var data =
                    $"SQL Error Number {sqlEx.Number} in {sqlEx.Procedure} (line {sqlEx.LineNumber})";
                if (sqlEx.Message != null)
                {
                    data = data + ": " + sqlEx.Message;
                }
                return data;
            }

            var exception = ex;
            while (exception != null)
            {
                if (!string.IsNullOrWhiteSpace(exception.Message))
                {
                    var arr = exception.Message.Split(new[] { "\r\n", "\r\n" }, StringSplitOptions.None);
                    sqlNumbers.AddRange(arr.Select(it => it.Trim()));
                }

                exception = exception.InnerException;
            }

            var errors = sqlNumbers.Where(it => !string.IsNullOrWhiteSpace(it))
                .Select(it => it.Trim())
                .Distinct<string>(StringComparer.OrdinalIgnoreCase).ToList<string>();
            return errors.LastOrDefault<string>() ?? "Unknown Error";
        }

        /// <summary>
        /// Walks from the outermost exception inward and returns the first SqlException found, or
        /// null.
        /// </summary>
        private static SqlException BuscarSqlException(Exception ex)
        {
            for (var exception = ex; exception != null; exception = exception.InnerException)
            {
                var sqlEx = exception as SqlException;
                if (sqlEx != null)
                {
                    return sqlEx;
                }
            }
            return null;
        }

        /// <summary>
        /// Shared by the main report and every subreport, since it subscribes itself to each
        /// subreport's source. The first report handled after a reload gets the selection formula.
        /// The rest only have their SelectQuery objects turned into plain SQL.
        /// </summary>
        void Informe_DataSourceDemanded(object sender, EventArgs args)
        {
            // Evitamos repetir el proceso si ya se ha cargado este informe. 
            var report = sender as DevExpress.XtraReports.UI.XtraReport;
            if (informesCargados.Contains(report)) return;
            #region Cargar fuente de datos
            // A report with no data source at all is rejected before any rewriting.
            if (report.DataSource == null)
            {
                throw new Exception(conexion.Traducir(0, "El informe no tiene origen de datos."));
            }
            var gestorOrigenDatos = new GestorOrigenDatos();
            var sqlDataSource = report.DataSource as SqlDataSource;
            if (report.DataSource == null)
            {
                report.DataSource = gestorOrigenDatos.GetSqlDataSource(null);
            }
            else if ((report.DataSource as SqlDataSource).Connection.ConnectionString != conexion.ConnectionString)
            {
                (report.DataSource as SqlDataSource).Connection.ConnectionString = conexion.ConnectionString;
            }
            #endregion

            #region DataSourceDemanded 
            // Main-query branch. The first query is turned into SQL text, the selection formula is
            // appended, and the query is replaced by a custom SQL query.
            if (consultaSql == null)
            {
                var query = sqlDataSource.Queries.First();
                var selectQuery = (SelectQuery)query;
                // The data source's connection is opened before the SQL is generated. The schema
                // used to generate it comes from the application connection and is cached
                // statically.
                sqlDataSource.Connection.Open();
                if (dbSchema == null)
                {
                    dbSchema = conexion.DameEsquemaBD();
                }
                string sql = selectQuery.GetSql(dbSchema);
                string formula = RecordSelectionFormula ?? "";
                // Converts each {…} field reference to bracketed SQL, one reference per pass,
                // until no brace remains. Example: "{Clientes.Nombre}" becomes
                // "{Clientes].[Nombre}" and then "[Clientes].[Nombre]". The "[[" and "]]" collapse
                // handles references already bracketed: "{[T].[C]}" ends as "[T].[C]".
                while (formula.IndexOf("{") > -1)
                {
                    string campo = formula.Substring(formula.IndexOf("{"), formula.IndexOf("}") - formula.IndexOf("{") + 1);
                    string campoSql = campo.Replace(".", "].[").Replace("{", "[").Replace("}", "]").Replace("[[", "[").Replace("]]", "]");
                    formula = formula.Replace(campo, campoSql);
                }
                // With no formula, the SQL is kept as generated. With no designer filter, the
                // formula starts a WHERE clause. Otherwise it is ANDed in parentheses after the
                // existing WHERE, which relies on the generated SQL ending with its WHERE clause.
                // Example: "select … from T" plus "[T].[A] = 1" gives "select … from T WHERE
                // [T].[A] = 1".
                if (string.IsNullOrEmpty(formula))
                {
                    consultaSql = sql;
                }
                else if (string.IsNullOrEmpty((query as SelectQuery).FilterString))
                {
                    consultaSql = sql + " WHERE " + formula;
                }
                else
                {
                    consultaSql = sql + " AND (" + formula + ")";
                }
                // DevExpress validates custom SQL before running it. This handler accepts only
                // text starting with the marker comment, which is prepended below so the rewritten
                // query passes.
                sqlDataSource.ValidateCustomSqlQuery += (origen, e) =>
                {
                    if (e.CustomSqlQuery.Sql.StartsWith("/* CRReport */"))
                    {
                        e.Valid = true;
                    }
                };
                var customQuery = new CustomSqlQuery();
                customQuery.Name = query.Name;
                customQuery.Sql = "/* CRReport */ " + consultaSql;
                // The session's IdDocSesion value is supplied as a query parameter so SQL that
                // refers to it can run.
                customQuery.Parameters.Add(new QueryParameter("IdDocSesion", typeof(int), conexion.Sesion.IdDocSesion));
                // The custom query keeps the original name so bindings that refer to the query by
                // name still resolve. It is added at the end of the list rather than at position
                // 0.
                sqlDataSource.Queries.RemoveAt(0);
                sqlDataSource.Queries.Add(customQuery);
            }
            else
            {
                for (int i = 0; i < sqlDataSource.Queries.Count; i++)
                {
                    var query = sqlDataSource.Queries[i];
                    var selectQuery = query as SelectQuery;
                    if (selectQuery != null)
                    {
                        sqlDataSource.Connection.Open();
                        if (dbSchema == null)
                        {
                            dbSchema = conexion.DameEsquemaBD();
                        }
                        string sql = selectQuery.GetSql(dbSchema);
                        if (!sql.Contains("IdDocSesion"))
                        {
                            consultaSql = sql;
                            var customQuery = new CustomSqlQuery
                            {
                                Name = query.Name,
                                Sql = consultaSql
                            };
                            sqlDataSource.Queries.RemoveAt(i);
                            sqlDataSource.Queries.Insert(i, customQuery);
                        }
                    }
                }
            }
            // The list is copied before subscribing. Each subreport then gets the same handling
            // when it demands its data, and informesCargados stops repeats.
            foreach (var subreport in report.AllControls<XRSubreport>().ToList())
            {
                if (subreport.ReportSource != null)
                {
                    subreport.ReportSource.DataSourceDemanded += Informe_DataSourceDemanded;
                }
            }
            informesCargados.Add(report);
            #endregion
        }

        /// <summary>
        /// Sets A4, 96 dpi and pixel units, so IANCHO widths from Campos map directly to pixels.
        /// Margins are left 17, right 19, top 18 and bottom 20. It adds the two row styles that
        /// CrearColumnas refers to by name.
        /// </summary>
        private void ConfigurarPagina()
        {
            informe.Dpi = 96f;
            informe.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
            informe.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.Pixels;
            informe.Landscape = generador.PaperOrientation == CRPaperOrientation.crLandscape;
            informe.Margins = new System.Drawing.Printing.Margins(17, 19, 18, 20);
            var controlStyle = new DevExpress.XtraReports.UI.XRControlStyle
            {
                Font = new System.Drawing.Font("Arial", 8),
                ForeColor = System.Drawing.Color.Black,
                Name = "StyleRowPar",
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft
            };
            // The alternate style has a light grey background, giving banded detail rows.
            var style = new DevExpress.XtraReports.UI.XRControlStyle
            {
                BackColor = System.Drawing.Color.FromArgb(248, 248, 248),
                Font = new System.Drawing.Font("Arial", 8),
                ForeColor = System.Drawing.Color.Black,
                Name = "StyleRowImpar",
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft
            };
            informe.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] { controlStyle, style });
        }

        /// <summary>
        /// Adds a 49-pixel page header band holding the generator's title in 17-point bold Arial.
        /// </summary>
        private void CrearCabecera()
        {
            var band = new DevExpress.XtraReports.UI.PageHeaderBand
            {
                Name = "PageHeader",
                HeightF = 49f
            };
            informe.Bands.Add(band);
            var label = new DevExpress.XtraReports.UI.XRLabel
            {
                Name = "TituloInforme",
                LeftF = 24f,
                TopF = 8f,
                SizeF = new System.Drawing.SizeF(1056f, 32f),
                Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96f),
                Font = new System.Drawing.Font("Arial", 17f, System.Drawing.FontStyle.Bold),
                Text = generador.TituloReport
            };
            band.Controls.Add(label);
        }

        /// <summary>
        /// Adds a level-0 group header holding a one-row table of column titles, and a detail band
        /// holding a one-row table of bound cells. Both tables start 16 pixels from the left and
        /// get one cell per shown field.
        /// </summary>
        private void CrearColumnas()
        {
            var band = new DevExpress.XtraReports.UI.GroupHeaderBand
            {
                Name = "GroupHeader0",
                Level = 0,
                Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold),
                HeightF = 26f
            };
            informe.Bands.Add(band);
            var xrTable = new DevExpress.XtraReports.UI.XRTable
            {
                LocationFloat = new DevExpress.Utils.PointFloat(16f, 0f),
                Name = "Table1",
                SizeF = new System.Drawing.SizeF(1071f, 20f)
            };
            xrTable.BeginInit();
            var row = new DevExpress.XtraReports.UI.XRTableRow
            {
                Name = "TableRow3",
                SizeF = new System.Drawing.SizeF(1071f, 20f)
            };
            xrTable.Rows.Add(row);
            band.Controls.Add(xrTable);
            var band2 = new DevExpress.XtraReports.UI.DetailBand
            {
                Name = "Detail",
                HeightF = 20f,
                OddStyleName = "StyleRowPar",
                StyleName = "StyleRowImpar"
            };
            informe.Bands.Add(band2);
            var xrTable2 = new DevExpress.XtraReports.UI.XRTable
            {
                Font = new System.Drawing.Font("Arial", 10f),
                LocationFloat = new DevExpress.Utils.PointFloat(16f, 0f),
                Name = "xrTable3",
                SizeF = new System.Drawing.SizeF(1071f, 20f)
            };
            xrTable2.BeginInit();
            band2.Controls.Add(xrTable2);
            var row2 = new DevExpress.XtraReports.UI.XRTableRow
            {
                Name = "xrTableRow3",
                SizeF = new System.Drawing.SizeF(1071f, 20f)
            };
            xrTable2.Rows.Add(row2);
            // Fields with IES true, ordered by IPOSICION. When no field is marked IPREDETERMINADO,
            // z makes every such field shown whatever its IMOSTRAR value.
            DataRow[] cols = generador.Campos.Select("IES = True", "IPOSICION");
            bool z = generador.Campos.Select("IPREDETERMINADO = True").Length == 0;
            // num3 is the running left offset of the next cell. Example: widths 80 and 120 place
            // cells at 0 and 80, and num3 ends at 200.
            int num3 = 0;
            for (int i = 0; i < cols.Length; i++)
            {
                DataRow dataRow = cols[i];
                string text = dataRow["ICAMPO"].ToString();
                if ((bool)dataRow["IMOSTRAR"] || z)
                {
                    int num4 = Convert.ToInt32(dataRow["IANCHO"]);
                    var xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell
                    {
                        Name = "HeaderCell" + dataRow["ICAMPO"].ToString(),
                        Text = dataRow["ITITULO"].ToString(),
                        LeftF = num3,
                        HeightF = 16f,
                        Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96f),
                        TextAlignment = this.ObtenerAlineacionColumna(dataRow["ITIPO"])
                    };
                    row.Controls.Add(xrTableCell2);
                    xrTableCell2.WidthF = num4;
                    var xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell
                    {
                        CanGrow = false,
                        Font = new System.Drawing.Font("Arial", 8f),
                        Name = "Cell" + dataRow["ICAMPO"].ToString(),
                        LeftF = num3,
                        HeightF = 16f,
                        Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96f),
                        TextFormatString = this.ObtenerFormatoColumna(dataRow["ITIPO"]),
                        TextAlignment = this.ObtenerAlineacionColumna(dataRow["ITIPO"])
                    };
                    // The data cell's text is bound to the data column whose name is the ICAMPO
                    // value, evaluated at BeforePrint.
                    xrTableCell3.ExpressionBindings.Add(new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[" + text + "]"));
                    row2.Controls.Add(xrTableCell3);
                    xrTableCell3.WidthF = num4;
                    num3 += num4;
                }
            }
            // Ends the BeginInit blocks opened on both tables, after all cells and widths are in
            // place.
            xrTable.EndInit();
            xrTable2.EndInit();
        }

        /// <summary>
        /// Null or DBNull type codes align left. Any other ITIPO value, even an empty string,
        /// aligns right.
        /// </summary>
        private DevExpress.XtraPrinting.TextAlignment ObtenerAlineacionColumna(object col)
        {
            if (col == null)
            {
                return DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            }
            if (col.Equals(System.DBNull.Value))
            {
                return DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            }
            return DevExpress.XtraPrinting.TextAlignment.MiddleRight;
        }

        /// <summary>
        /// Returns 16, the tables' left offset, plus the widths of shown fields that come before
        /// col in IPOSICION order. It uses the same visibility rule as CrearColumnas. Example:
        /// A(80), B(120), then C gives 216 for "C". A name not found returns the position after the
        /// last shown field.
        /// </summary>
        private int ObtenerPosicionColumna(string col)
        {
            int result = 16;
            var array = generador.Campos.Select("IPREDETERMINADO = True");
            bool flag = array.Length == 0;
            foreach (DataRow dataRow in generador.Campos.Select("IES = True", "IPOSICION"))
            {
                if (dataRow["ICAMPO"].ToString() == col)
                {
                    return result;
                }
                if (((bool)dataRow["IMOSTRAR"] || flag))
                {
                    result += Convert.ToInt32(dataRow["IANCHO"]);
                }
            }
            return result;
        }

        /// <summary>
        /// Case-insensitive one-letter type codes: "i" gives currency, "d" gives short date, and
        /// "n" gives a number with no decimals. Anything else, or an empty value, gets no format.
        /// </summary>
        private string ObtenerFormatoColumna(object col)
        {
            if (col == null || col.Equals(System.DBNull.Value) || col.ToString().Length == 0)
            {
                return "";
            }
            string text = col.ToString().ToLower();
            if (text == "i")
            {
                return "{0:c}";
            }
            if (text == "d")
            {
                return "{0:d}";
            }
            if (text == "n")
            {
                return "{0:n0}";
            }
            return "";
        }

        /// <summary>
        /// Adds one group header band per field with IAGRUPACION true, in IPOSICION order. Each
        /// band sorts ascending on that field and shows its title, its value and a rule line.
        /// Nothing is added unless ArrayAgrupaciones is set, Agrupaciones has rows and some field
        /// is a grouping field.
        /// </summary>
        private void CrearAgrupaciones()
        {
          
            System.Data.DataTable dataTable = null;
            try
            {
                if (generador.ArrayAgrupaciones != null)
                {
                    dataTable = generador.Agrupaciones;
                }
                if (dataTable == null || dataTable.Rows.Count == 0)
                {
                    return;
                }
                if (generador.Campos.Select("IAGRUPACION = True").Length == 0)
                {
                    return;
                }
                DataRow[] cols = generador.Campos.Select("IAGRUPACION = True", "IPOSICION");
                int num = 0;
                for (int i = 0; i < cols.Length; i++)
                {
                    // Levels start at 1, because level 0 is already taken by the column header
                    // band from CrearColumnas.
                    num++;
                    DataRow dataRow = cols[i];
                    string text = dataRow["ICAMPO"].ToString();
                    int num2 = Convert.ToInt32(dataRow["IANCHO"]);
                    var groupHeaderBand = new DevExpress.XtraReports.UI.GroupHeaderBand
                    {
                        Name = "GroupHeader" + text,
                        Level = num,
                        HeightF = 26f
                    };
                    groupHeaderBand.GroupFields.Add(new DevExpress.XtraReports.UI.GroupField(text, DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending));
                    var xrLabel = new DevExpress.XtraReports.UI.XRLabel
                    {
                        Font = new System.Drawing.Font("Arial", 10f, System.Drawing.FontStyle.Bold),
                        LeftF = 16f,
                        TopF = 1f,
                        Name = "lbGroup" + text,
                        Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96f),
                        SizeF = new System.Drawing.SizeF(93f, 20f),
                        Text = dataRow["ITITULO"]?.ToString() + ":"
                    };
                    var xrLabel2 = new DevExpress.XtraReports.UI.XRLabel
                    {
                        CanGrow = false,
                        Font = new System.Drawing.Font("Arial", 10f),
                        LocationFloat = new DevExpress.Utils.PointFloat(130f, 2f),
                        Name = "Group" + text,
                        Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96f),
                        SizeF = new System.Drawing.SizeF((float)num2, 20f),
                        TextFormatString = this.ObtenerFormatoColumna(dataRow["ITIPO"])
                    };
                    xrLabel2.ExpressionBindings.Add(new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[" + text + "]"));
                    var line = new DevExpress.XtraReports.UI.XRLine
                    {
                        LocationFloat = new DevExpress.Utils.PointFloat(18f, 22.00004f),
                        SizeF = new System.Drawing.SizeF(1061f, 2f)
                    };
                    groupHeaderBand.Controls.Add(xrLabel);
                    groupHeaderBand.Controls.Add(xrLabel2);
                    groupHeaderBand.Controls.Add(line);
                    // Totals go only on the band whose ICAMPOSUMA equals its own ICAMPO, ignoring
                    // case. One group-scoped Sum label is then added per field with ISUMA true.
                    if (string.Equals(dataRow["ICAMPOSUMA"].ToString(), dataRow["ICAMPO"].ToString(), System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        DataRow[] cols2 = generador.Campos.Select("ISUMA = True", "IPOSICION");
                        int num3 = 0;
                        for (var j = 0; j < cols2.Length; j++)
                        {
                            DataRow dataRow2 = cols2[j];
                            if (num3 == 0)
                            {
                                // Positions and widths are divided by 1.28 and rounded. Example:
                                // column position 216 gives 168.75, so 169. A width of 120 gives
                                // 93.75, so 94. The first label starts under its column, and later
                                // labels follow on contiguously.
                                num3 = Convert.ToInt32((double)this.ObtenerPosicionColumna(dataRow2["ICAMPO"].ToString()) / 1.28);
                            }
                            num2 = Convert.ToInt32((double)Convert.ToInt32(dataRow2["IANCHO"]) / 1.28);
                            var xrLabel3 = new DevExpress.XtraReports.UI.XRLabel
                            {
                                CanGrow = false,
                                Font = new System.Drawing.Font("Arial", 8f),
                                LeftF = num3,
                                HeightF = 16f,
                                Name = "Group" + text + "Suma" + dataRow2["ICAMPO"].ToString(),
                                Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96f),
                                Summary = new DevExpress.XtraReports.UI.XRSummary(DevExpress.XtraReports.UI.SummaryRunning.Group),
                                TextAlignment = this.ObtenerAlineacionColumna(dataRow2["ITIPO"]),
                                TextFormatString = this.ObtenerFormatoColumna(dataRow2["ITIPO"])
                            };
                            xrLabel3.ExpressionBindings.Add(new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Sum([" + dataRow2["ICAMPO"] + "])"));
                            groupHeaderBand.Controls.Add(xrLabel3);
                            xrLabel3.WidthF = num2;
                            num3 += num2;
                        }
                    }
                    informe.Bands.Add(groupHeaderBand);
                }
            }
            catch (System.Exception ex)
            {
                conexion.Tr.Trace(TracerOrigen.TError, "DraviVex.CRReport", "coloca_grupos () ", 0, ex.Message, false);
            }
        }

        /// <summary>
        /// Sends an export request to the listing process. Protocol: connect within 2000 ms, read
        /// the server's pipe name as a handshake, write the JSON, then read "OK" or a failure line
        /// followed by the error text. Without a prompt, the server then sends the file bytes.
        /// Every error is caught, traced and reported only through Progress; nothing is rethrown to
        /// the caller.
        /// </summary>
        private void ExportarCrystalReports(bool promptUser = false, IFrmVisorInforme frmVisorInforme = null)
        {
            bool mantenerVentana = false;
            try
            {
                // These values travel inside ExportOptions, which is serialized into the request,
                // so they must be set before building it. The viewer's window handle goes along
                // when a viewer is given.
                ExportOptions.PromptUser = promptUser;
                if (frmVisorInforme != null)
                    ExportOptions.hWnd = frmVisorInforme.Handle.ToInt32();

                var JSONCrystalReport = new JSONCrystalReport();
                JSONCrystalReport.Accion = JSONCrystalReportAction.CRExportar;
                JSONCrystalReport.Fichero = reportFileName;
                JSONCrystalReport.ConnectionString = conexion.ConnectionString;
                JSONCrystalReport.ReportDocument = new JSONCrystalReportDocument();
                JSONCrystalReport.ReportDocument.PaperOrientation = (int)PaperOrientation;
                JSONCrystalReport.ReportDocument.PaperSize = (int)PaperSize;
                JSONCrystalReport.ReportDocument.PaperSource = (int)PaperSource;

                JSONCrystalReport.ReportDocument.Parametros = new List<JSONCrystalReportParametro>();
                JSONCrystalReport.ReportDocument.PrinterName = PrinterName;
                JSONCrystalReport.ReportDocument.RecordSelectionFormula = RecordSelectionFormula;
                JSONCrystalReport.ReportDocument.ExportOptions = (CRExportOptions)ExportOptions;
                JSONCrystalReport.ReportDocument.ReportFileName = reportFileName;

                // Only parameters with an empty ReportName are sent, and each value travels as a
                // string. Null is sent as "".
                foreach (ICRParameterFieldDefinition paramerfield in ParameterFields)
                {
                    if (String.IsNullOrEmpty(paramerfield.ReportName))
                    {
                        var JSONCrystalReportParametro = new JSONCrystalReportParametro();
                        JSONCrystalReportParametro.Nombre = paramerfield.Name;
                        JSONCrystalReportParametro.Valor = (paramerfield.Value == null) ? "" : paramerfield.Value.ToString();
                        JSONCrystalReport.ReportDocument.Parametros.Add(JSONCrystalReportParametro);
                    }
                }

                // The pipe name carries the main thread id, so the request reaches the server tied
                // to this application session.
                string nombrePipe = "ControlListados" + conexion.MainThreadId.ToString();
                var cliente = new NamedPipeClientStream(".", nombrePipe, PipeDirection.InOut, PipeOptions.None, System.Security.Principal.TokenImpersonationLevel.None);

                try
                {
                    cliente.Connect(2000);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error al conectar con c:\\" + nombrePipe + ".", ex);
                }

                var x = new StreamString(cliente);
                if (x.ReadString().ToLower() != nombrePipe.ToLower())
                {
                    throw new Exception("Error al conectar con el ControlListados.");
                }
                var json = System.Text.Json.JsonSerializer.Serialize(JSONCrystalReport);
                x.WriteString(json);
                // Starts looking for the listing window while this thread blocks waiting for the
                // reply.
                Task.Run(IniciarSeguimientoExportacion);
                if (x.ReadString() == "OK")
                {
                    // Without a prompt, the server streams the exported file back and it is
                    // written to DiskFileName, replacing any existing file. With a prompt, the
                    // other process has saved it and only a confirmation is shown.
                    if (promptUser == false)
                    {
                        var y = new StreamByteArray(cliente);
                        byte[] fileBuffer = y.ReadByteArray();
                        using (var stream = File.Create(ExportOptions.DiskFileName))
                        {
                            stream.Write(fileBuffer, 0, fileBuffer.Length);
                        }
                    }
                    else
                        DraviVex.VBA.Interaction.MsgBox((Valor)conexion.Traducir(0, "Informe guardado satisfactoriamente."), VbMsgBoxStyle.vbInformation, (Valor)conexion.Traducir(0, "Guardar"), null);
                }
                else
                {
                    // On failure the server sends a second string with the error text. An error
                    // throws unless it is the translated draft-not-validated message, contains
                    // "was cancelled", or arrives during the retry.
                    string r = x.ReadString();
                    if (r.ToLower().Contains(conexion.Traducir(0, "El borrador aún no ha sido validado por Hacienda").ToLower()) == false &&
                        r.ToLower().Contains("was cancelled") == false && reintentandoConexion == false)
                    {
                        throw new Exception("Error al generar este informe: " + r);
                    }
                    else
                    {
                        // An unvalidated invoice is not treated as an error. A warning is shown,
                        // and the job is marked completed and cancelled.
                        if (r.ToLower().Contains(conexion.Traducir(0, "El borrador aún no ha sido validado por Hacienda").ToLower()) == true)
                        {
                            DraviVex.VBA.Interaction.MsgBox((Valor)conexion.Traducir(0, "La factura no era válida y se ha cancelado la impresión."), VbMsgBoxStyle.vbExclamation, (Valor)conexion.Traducir(0, "La Factura no se ha impreso"), null);
                            PrintingStatus.Progress = CRPrintingProgress.crPrintingCompleted;
                            CancelledByUser = true;
                        }

                        // On the first "was cancelled", the main form restarts its pipe server and
                        // the export runs once more with the static flag set. The job is then
                        // marked completed and cancelled whatever the retry did. A second "was
                        // cancelled" during the retry only shows a warning.
                        if (r.ToLower().Contains("was cancelled") == true)
                        {
                            if (reintentandoConexion == false)
                            {
                                reintentandoConexion = true;
                                conexion.Sesion.MainForm.ReiniciaServidorPipe();
                                ExportarCrystalReports(promptUser, frmVisorInforme);
                                PrintingStatus.Progress = CRPrintingProgress.crPrintingCompleted;
                                CancelledByUser = true;
                                reintentandoConexion = false;
                            }
                            else
                            {
                                DraviVex.VBA.Interaction.MsgBox((Valor)conexion.Traducir(0, "La Factura no se ha impreso, no se ha podido conectar con el servidor de pipes"), VbMsgBoxStyle.vbExclamation, (Valor)conexion.Traducir(0, "Error al conectar con el servidor de pipes"), null);
                                PrintingStatus.Progress = CRPrintingProgress.crPrintingCompleted;
                                CancelledByUser = true;
                            }
                        }
                    }
                }
                cliente.Close();
                PrintingStatus.Progress = CRPrintingProgress.crPrintingCompleted;
                // After a prompted export, the main form is maximized again and the viewer, if
                // given, is brought back to the front.
                if (promptUser)
                {
                    if (mantenerVentana == false)
                    {
                        conexion.Sesion.MainForm.WindowState = FormWindowState.Maximized;
                    }
                    if (frmVisorInforme != null)
                    {
                        (frmVisorInforme as System.Windows.Forms.Form).BringToFront();
                    }
                }
            }
            catch (Exception ex)
            {
                PrintingStatus.Progress = CRPrintingProgress.crPrintingFailed;
                conexion.Tr.Trace(TracerOrigen.TError, "DraviVex.CRReport", "Export() CRUICRport", 0, "Error: " + ex.Message, false);

                if (promptUser)
                {
                    if (mantenerVentana == false)
                    {
                        conexion.Sesion.MainForm.WindowState = FormWindowState.Maximized;
                    }
                    if (frmVisorInforme != null)
                    {
                        (frmVisorInforme as System.Windows.Forms.Form).BringToFront();
                    }
                }
            }
        }

        #region ReferenciasNoSoportadasPorC#
        /// <summary>
        /// Subreports cannot be opened through this object.
        /// </summary>
        public ICRReport OpenSubreport(string name)
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// Dispatches on Origin. Unlike Export, an unknown origin throws.
        /// </summary>
        public void PrintOut(bool promptUser, int numberOfCopy, bool collated, int startPage = 0, int endPage = 0)
        {
            switch (Origin)
            {
                case CROrigin.crCrystalReports:
                    {
                        ImprimirCrystalReports(promptUser, numberOfCopy, collated, startPage, endPage);
                        break;
                    }
                case CROrigin.crDevExpress:
                    {
                        ImprimirDevExpress(promptUser, numberOfCopy, collated, startPage, endPage);
                        break;
                    }
                case CROrigin.crUnknown:
                    {
                        throw new Exception("No se ha podido imprimir porque el origen del informe es desconocido.");
                    }
            }
        }

        /// <summary>
        /// Same pipe protocol as ExportarCrystalReports, with a print action, copy count, collation
        /// and page range, and without export options. On "OK" nothing more is read. Errors are
        /// rethrown after Progress is set to failed.
        /// </summary>
        private void ImprimirCrystalReports(bool promptUser, int numberOfCopy, bool collated, int startPage = 0, int endPage = 0)
        {
            try
            {
                var JSONCrystalReport = new JSONCrystalReport();
                JSONCrystalReport.Accion = JSONCrystalReportAction.CRImprimir;
                JSONCrystalReport.NumeroCopias = numberOfCopy;
                JSONCrystalReport.IntercalarCopias = collated;
                JSONCrystalReport.Fichero = reportFileName;
                JSONCrystalReport.PaginaInicial = startPage;
                JSONCrystalReport.PaginaFinal = endPage;

                JSONCrystalReport.ConnectionString = conexion.ConnectionString;
                JSONCrystalReport.ReportDocument = new JSONCrystalReportDocument();
                JSONCrystalReport.ReportDocument.PaperOrientation = (int)PaperOrientation;
                JSONCrystalReport.ReportDocument.PaperSize = (int)PaperSize;
                JSONCrystalReport.ReportDocument.PaperSource = (int)PaperSource;

                JSONCrystalReport.ReportDocument.Parametros = new List<JSONCrystalReportParametro>();
                JSONCrystalReport.ReportDocument.PrinterName = PrinterName;
                JSONCrystalReport.ReportDocument.RecordSelectionFormula = RecordSelectionFormula;
                JSONCrystalReport.ReportDocument.ReportFileName = reportFileName;

                foreach (ICRParameterFieldDefinition paramerfield in ParameterFields)
                {
                    if (String.IsNullOrEmpty(paramerfield.ReportName))
                    {
                        var JSONCrystalReportParametro = new JSONCrystalReportParametro();
                        JSONCrystalReportParametro.Nombre = paramerfield.Name;
                        JSONCrystalReportParametro.Valor = (paramerfield.Value == null) ? "" : paramerfield.Value.ToString();
                        JSONCrystalReport.ReportDocument.Parametros.Add(JSONCrystalReportParametro);
                    }
                }

                string nombrePipe = "ControlListados" + conexion.MainThreadId.ToString();
                var cliente = new NamedPipeClientStream(".", nombrePipe, PipeDirection.InOut, PipeOptions.None, System.Security.Principal.TokenImpersonationLevel.None);
                try
                {
                    cliente.Connect(2000);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error al conectar con c:\\" + nombrePipe + ".", ex);
                }

                var x = new StreamString(cliente);
                if (x.ReadString().ToLower() != nombrePipe.ToLower())
                {
                    throw new Exception("Error al conectar con el ControlListados.");
                }
                var json = System.Text.Json.JsonSerializer.Serialize(JSONCrystalReport);
                x.WriteString(json);
                // The window watcher runs while this thread waits, so a print dialog from the
                // listing process can come to the front.
                Task.Run(IniciarSeguimientoImpresion);
                if (x.ReadString() != "OK")
                {
                    string r = x.ReadString();
                    if (r.ToLower().Contains(conexion.Traducir(0, "El borrador aún no ha sido validado por Hacienda").ToLower()) == false &&
                        r.ToLower().Contains("was cancelled") == false && reintentandoConexion == false)
                    {
                        throw new Exception("Error al generar este informe: " + r);
                    }
                    else
                    {
                        if (r.ToLower().Contains(conexion.Traducir(0, "El borrador aún no ha sido validado por Hacienda").ToLower()) == true)
                        {
                            DraviVex.VBA.Interaction.MsgBox((Valor)conexion.Traducir(0, "La factura no era válida y se ha cancelado la impresión."), VbMsgBoxStyle.vbExclamation, (Valor)conexion.Traducir(0, "La Factura no se ha impreso"), null);
                            PrintingStatus.Progress = CRPrintingProgress.crPrintingCompleted;
                            CancelledByUser = true;
                        }

                        if (r.ToLower().Contains("was cancelled") == true)
                        {
                            if (reintentandoConexion == false)
                            {
                                // Here the retry sits in try/finally, so the shared flag is
                                // cleared even when the retried call throws.
                                reintentandoConexion = true;
                                try
                                {
                                    conexion.Sesion.MainForm.ReiniciaServidorPipe();
                                    ImprimirCrystalReports(promptUser, numberOfCopy, collated, startPage, endPage);
                                }
                                finally
                                {
                                    reintentandoConexion = false;
                                }
                                PrintingStatus.Progress = CRPrintingProgress.crPrintingCompleted;
                                CancelledByUser = true;
                            }
                            else
                            {
                                DraviVex.VBA.Interaction.MsgBox((Valor)conexion.Traducir(0, "La Factura no se ha impreso, no se ha podido conectar con el servidor de pipes"), VbMsgBoxStyle.vbExclamation, (Valor)conexion.Traducir(0, "Error al conectar con el servidor de pipes"), null);
                                PrintingStatus.Progress = CRPrintingProgress.crPrintingCompleted;
                                CancelledByUser = true;
                            }
                        }
                    }
                }
                cliente.Close();
                PrintingStatus.Progress = CRPrintingProgress.crPrintingCompleted;
            }
            catch (Exception)
            {
                PrintingStatus.Progress = CRPrintingProgress.crPrintingFailed;
                throw;
            }
        }

        /// <summary>
        /// Always reloads the .repx file, with no generator path, then prints to PrinterName
        /// through PrintingSystem_StartPrint. ReportFileName must be set; otherwise it throws
        /// before loading.
        /// </summary>
        private void ImprimirDevExpress(bool promptUser, int numberOfCopy, bool collated, int startPage = 0, int endPage = 0)
        {
            try
            {
                if (String.IsNullOrEmpty(ReportFileName))
                {
                    throw new Exception("La propiedad ReportFileName debe tener asignado un valor antes de imprimir.");
                }
                informe = DevExpress.XtraReports.UI.XtraReport.FromFile(ReportFileName, true);
                consultaSql = null;
                informe.DataSourceDemanded += Informe_DataSourceDemanded;
                var gestorOrigenDatos = new GestorOrigenDatos();
                if ((informe.DataSource == null) || (informe.DataSource as SqlDataSource).ConnectionName == gestorOrigenDatos.GetConnectionName())
                    gestorOrigenDatos.SetReportDataSource(informe, true);
                // Holds the copy count, collation and page range until StartPrint copies them onto
                // the real print document. A start or end page of -1 leaves that bound at the
                // default, while the default 0 is assigned as given.
                printerSettings = new System.Drawing.Printing.PrinterSettings()
                {
                    Copies = (Int16)numberOfCopy,
                    Collate = collated
                };
                if (startPage != -1)
                {
                    printerSettings.FromPage = startPage;
                }
                if (endPage != -1)
                {
                    printerSettings.ToPage = endPage;
                }

                informe.RequestParameters = true;
                informe.DisplayName = ReportTitle;
                DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(informe, false);
                // Creating the document fires DataSourceDemanded, which rewrites the query with
                // the selection formula before the page count is checked.
                informe.CreateDocument();
                if (informe.Pages.Count == 0)
                {
                    throw new Exception(conexion.Traducir(0, "El documento no contiene ninguna página."));
                }
                // The handler is attached before Print so the printer, copies, paper and
                // orientation are applied to the document actually printed.
                printTool.PrintingSystem.StartPrint += PrintingSystem_StartPrint;
                printTool.Print();

                PrintingStatus.Progress = CRPrintingProgress.crPrintingCompleted;
            }
            catch (Exception)
            {
                PrintingStatus.Progress = CRPrintingProgress.crPrintingFailed;
                throw;
            }

        }

        /// <summary>
        /// Copies the stored settings onto the outgoing print document. Paper source and size are
        /// matched by RawKind against the numeric value of the CR enums, taking the first match;
        /// with no match, the printer default stays. Landscape is only ever switched on here.
        /// </summary>
        private void PrintingSystem_StartPrint(object sender, PrintDocumentEventArgs e)
        {
            e.PrintDocument.PrinterSettings.PrinterName = PrinterName;
            e.PrintDocument.PrinterSettings.Copies = printerSettings.Copies;
            e.PrintDocument.PrinterSettings.Collate = printerSettings.Collate;
            e.PrintDocument.PrinterSettings.FromPage = printerSettings.FromPage;
            e.PrintDocument.PrinterSettings.ToPage = printerSettings.ToPage;
            for (int i = 0; i < e.PrintDocument.PrinterSettings.PaperSources.Count; i++)
            {
                if (e.PrintDocument.PrinterSettings.PaperSources[i].RawKind == (int)PaperSource)
                {
                    e.PrintDocument.DefaultPageSettings.PaperSource = e.PrintDocument.PrinterSettings.PaperSources[i];
                    break;
                }
            }
            for (int i = 0; i < e.PrintDocument.PrinterSettings.PaperSizes.Count; i++)
            {
                if (e.PrintDocument.PrinterSettings.PaperSizes[i].RawKind == (int)PaperSize)
                {
                    e.PrintDocument.DefaultPageSettings.PaperSize = e.PrintDocument.PrinterSettings.PaperSizes[i];
                    break;
                }
            }
            if (PaperOrientation == CRPaperOrientation.crLandscape)
            {
                e.PrintDocument.DefaultPageSettings.Landscape = true;
            }
        }

        #endregion

        #region SinImplementar
        /// <summary>
        /// Saving to another report file format is not available.
        /// </summary>
        public void SaveAs(string fileName, CRReportFileFormat format)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only stores the three values. The print paths read printerName.
        /// </summary>
        public void SelectPrinter(string driverName, string printerName, string portName)
        {
            this.driverName = driverName;
            this.printerName = printerName;
            this.portName = portName;
        }

        /// <summary>
        /// Parameters are passed through ParameterFields instead.
        /// </summary>
        public void SetParameterValue(string parameterName, object value)
        {
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// Asks the listing process to point the .rpt file at the current connection string. It
        /// uses the same handshake as printing, throws with the server's text on any non-OK reply,
        /// and has no retry.
        /// </summary>
        public void CambiarOrigenBD()
        {
           
            try
            {
                var JSONCrystalReport = new JSONCrystalReport();
                JSONCrystalReport.Accion = JSONCrystalReportAction.CRCambiarOrigen;
                JSONCrystalReport.Fichero = reportFileName;
                JSONCrystalReport.ConnectionString = conexion.ConnectionString;
                string nombrePipe = "ControlListados" + conexion.MainThreadId.ToString();
                var cliente = new NamedPipeClientStream(".", nombrePipe, PipeDirection.InOut, PipeOptions.None, System.Security.Principal.TokenImpersonationLevel.None);
                try
                {
                    cliente.Connect(2000);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error al conectar con c:\\" + nombrePipe + ".", ex);
                }

                var x = new StreamString(cliente);
                if (x.ReadString().ToLower() != nombrePipe.ToLower())
                {
                    throw new Exception("Error al conectar con el ControlListados.");
                }
                var json = System.Text.Json.JsonSerializer.Serialize(JSONCrystalReport);
                x.WriteString(json);
                if (x.ReadString() != "OK")
                {

                    string r = x.ReadString();
                    throw new Exception("Error al generar este informe:" + r);
                }
                cliente.Close();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Run on the thread pool while an export waits for its reply.
        /// </summary>
        void IniciarSeguimientoExportacion()
        {
            SeguirControlListados();
        }

        /// <summary>
        /// Run on the thread pool while a print waits for its reply.
        /// </summary>
        void IniciarSeguimientoImpresion()
        {
            SeguirControlListados();
        }

        /// <summary>
        /// Brings the listing process's window to the front once it has one, so a dialog it opens
        /// for this job is not left behind the main window. It looks for about as long as the pipe
        /// connection waits (2000 ms).
        /// </summary>
        void SeguirControlListados()
        {
            // Up to ten checks, 200 ms apart. It stops at the first process named ControlListados
            // that has a main window, and otherwise returns silently after the last check.
            for (int intento = 0; intento < 10; intento++)
            {
                foreach (var proceso in System.Diagnostics.Process.GetProcessesByName("ControlListados"))
                {
                    if (proceso.MainWindowHandle != IntPtr.Zero)
                    {
                        ShowWindowAsync(new HandleRef(proceso, proceso.MainWindowHandle), SW_RESTORE);
                        SetForegroundWindow(proceso.MainWindowHandle);
                        return;
                    }
                }
                System.Threading.Thread.Sleep(200);
            }
        }
    }
}
