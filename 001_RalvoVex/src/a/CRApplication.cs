/*
 * Opens and imports report files by asking another process, over a named pipe whose name ends with
 * the connection's main thread id, to read or generate them. OpenReport checks that the file
 * exists, builds a read request carrying the file and connection string, and, for Crystal-origin
 * reports, LoadReportDocument fills the new report from a description taken from the static cache
 * or fetched over the pipe. ImportReport sends a generate request carrying the listings path and
 * hands back the produced file name through its ref argument. Both pipe exchanges run the same
 * way: connect, check a greeting, send JSON, then read a status string and either a payload or an
 * error message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Security.Principal;
using System.Text.Json;
using Renravia.CrystalReports;

namespace a
{
	internal class CRApplication : ICRApplication
	{
		/// <summary>
		/// Supplies the connection string for read requests, the main thread id that names the
		/// pipe, and the session that holds the listings path.
		/// </summary>
		internal TorvoDex.IConexion conexion;

		private string reportFileName;

		private int openMethod;

		/// <summary>
		/// Static, so every instance shares it; keys ignore case, so "A.rpt" and "a.rpt" resolve to
		/// one entry and only the first open of a file uses the pipe.
		/// </summary>
		internal static Dictionary<string, JSONCrystalReportDocument> reportCache = new Dictionary<string, JSONCrystalReportDocument>(StringComparer.OrdinalIgnoreCase);

		public CRApplication(TorvoDex.IConexion conexion)
		{
			this.conexion = conexion;
		}

		public ICRReport NewReport()
		{
			throw new NotSupportedException();
		}

		public ICRReport OpenReport(string filename, int openmethod = 0)
		{
			reportFileName = filename;
			openMethod = openmethod;
			// Checked first, so a missing file throws before any pipe is opened.
			if (!File.Exists(filename))
			{
				throw new Exception(aou.atu.Jd() + filename + aou.atu.JE());
			}
			JSONCrystalReport jSONCrystalReport = new JSONCrystalReport
			{
				Fichero = filename,
				ConnectionString = conexion.ConnectionString,
				Accion = JSONCrystalReportAction.CRObtenerDatos
			};
			ICRReport iCRReport = new CRReport(this, filename);
			// Reports of any other origin are returned without paper, formula, printer or
			// parameter data.
			if (iCRReport.Origin == CROrigin.crCrystalReports)
			{
				LoadReportDocument(jSONCrystalReport, iCRReport);
			}
			return iCRReport;
		}

		private void LoadReportDocument(JSONCrystalReport jSONCrystalReport, ICRReport iCRReport)
		{
			JSONCrystalReportDocument jSONCrystalReportDocument = null;
			if (reportCache.ContainsKey(iCRReport.ReportFileName))
			{
				jSONCrystalReportDocument = reportCache[iCRReport.ReportFileName];
			}
			else
			{
				string text = aou.atu.Hx() + conexion.MainThreadId;
				NamedPipeClientStream namedPipeClientStream = new NamedPipeClientStream(aou.atu.M(), text, PipeDirection.InOut, PipeOptions.None, TokenImpersonationLevel.None);
				try
				{
					// Waits at most 2000 ms; a timeout or refusal is rethrown with the pipe name
					// in the message and the cause kept as inner exception.
					namedPipeClientStream.Connect(2000);
				}
				catch (Exception innerException)
				{
					throw new Exception(aou.atu.HY() + text + aou.atu.Hy(), innerException);
				}
				DraviVex.StreamString streamString = new DraviVex.StreamString(namedPipeClientStream);
				// Handshake: the server's first string must equal the pipe name ignoring case,
				// otherwise the request is never sent.
				if (streamString.ReadString().ToLower() != text.ToLower())
				{
					throw new Exception(aou.atu.Je());
				}
				string text2 = JsonSerializer.Serialize(jSONCrystalReport);
				streamString.WriteString(text2);
				string text3 = streamString.ReadString();
				// On the expected status the next string is the JSON document; on any other status
				// the next string is an error message appended to the thrown exception.
				if (text3 == aou.atu.Hz())
				{
					text3 = streamString.ReadString();
				}
				else
				{
					string message = streamString.ReadString();
					throw new Exception(aou.atu.JF() + message);
				}
				namedPipeClientStream.Close();
				jSONCrystalReportDocument = JsonSerializer.Deserialize<JSONCrystalReportDocument>(text3);
				// Only a successfully read and deserialized document reaches the cache.
				reportCache.Add(iCRReport.ReportFileName, jSONCrystalReportDocument);
			}
			// Integer values are cast straight to the enums, with no range check.
			iCRReport.PaperSize = (CRPaperSize)jSONCrystalReportDocument.PaperSize;
			iCRReport.PaperOrientation = (CRPaperOrientation)jSONCrystalReportDocument.PaperOrientation;
			iCRReport.PaperSource = (CRPaperSource)jSONCrystalReportDocument.PaperSource;
			iCRReport.RecordSelectionFormula = jSONCrystalReportDocument.RecordSelectionFormula;
			iCRReport.PrinterName = jSONCrystalReportDocument.PrinterName;
			// A null parameter list leaves the report with no parameter definitions.
			if (jSONCrystalReportDocument.Parametros != null)
			{
				foreach (JSONCrystalReportParametro parametro in jSONCrystalReportDocument.Parametros)
				{
					ICRParameterFieldDefinition parameterDefinition = new Renravia.CrystalReports.Internal.CRParameterFieldDefinition(iCRReport);
					parameterDefinition.Name = parametro.Nombre;
					parameterDefinition.ValueType = (CRFieldValueType)parametro.TipoValor;
					parameterDefinition.ReportName = parametro.SubInforme;
					parameterDefinition.DefaultValue = parametro.ValorDefecto;
				}
			}
		}

		public ICRReport CreateReport(BelroLor.IGeneradorListados generador)
		{
			try
			{
				// The generator argument is not used; errors in building the report are rethrown
				// with their message appended and the original kept as inner exception.
				return new CRReport(this, aou.atu.c());
			}
			catch (Exception ex)
			{
				throw new Exception(aou.atu.Jf() + ex.Message, ex);
			}
		}

		public bool ImportReport(string sourceFilename, ref string resultFilename)
		{
			if (!File.Exists(sourceFilename))
			{
				throw new Exception(aou.atu.Jd() + sourceFilename + aou.atu.JE());
			}
			// Looked up with a null default.
			string pathListados = (string)conexion.Sesion.ParametroValor(aou.atu.Gs(), null);
			JSONCrystalReport jSONCrystalReport = new JSONCrystalReport
			{
				Fichero = sourceFilename,
				PathListados = pathListados,
				Accion = JSONCrystalReportAction.CRGenerar
			};
			return SendImportRequest(jSONCrystalReport, ref resultFilename);
		}

		/// <summary>
		/// Returns true when it returns at all; an unexpected status throws, so false is never
		/// produced.
		/// </summary>
		private bool SendImportRequest(JSONCrystalReport jSONCrystalReport, ref string text)
		{
			string text2 = aou.atu.Hx() + conexion.MainThreadId;
			NamedPipeClientStream namedPipeClientStream = new NamedPipeClientStream(aou.atu.M(), text2, PipeDirection.InOut, PipeOptions.None, TokenImpersonationLevel.None);
			try
			{
				namedPipeClientStream.Connect(2000);
			}
			catch (Exception innerException)
			{
				throw new Exception(aou.atu.HY() + text2 + aou.atu.Hy(), innerException);
			}
			DraviVex.StreamString streamString = new DraviVex.StreamString(namedPipeClientStream);
			if (streamString.ReadString().ToLower() != text2.ToLower())
			{
				throw new Exception(aou.atu.Je());
			}
			string text3 = JsonSerializer.Serialize(jSONCrystalReport);
			streamString.WriteString(text3);
			if (streamString.ReadString() == aou.atu.Hz())
			{
				text = streamString.ReadString();
			}
			else
			{
				string message = streamString.ReadString();
				throw new Exception(aou.atu.JG() + message);
			}
			namedPipeClientStream.Close();
			return true;
		}
	}
}
