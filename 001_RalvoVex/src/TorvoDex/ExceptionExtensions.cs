/*
 * Turns an exception into message text: non-SQL exceptions give their Message, and SQL exceptions
 * give one line per error, optionally preceded by procedure and line.
 */
using Microsoft.Data.SqlClient;
using System.Text;

namespace TorvoDex
{
	public static class ExceptionExtensions
	{
		/// <summary>
		/// Errors 3609, 266 and 8153 return false, so their messages are left out.
		/// </summary>
		static bool FilterErrors(int errorNumber) {
			switch (errorNumber)
			{
				case 3609:
				case 266:
				case 8153:
					return false;
			}
			return true;
		}

		public static string? ProcesaMensaje(this Exception ex, bool extendido)
		{
			if (ex is not SqlException)
				return ex.Message;

			var sb = new StringBuilder();
			foreach (SqlError err in (ex as SqlException)?.Errors!)
			{
				if (extendido)
					if (!string.IsNullOrEmpty(err.Procedure))
						sb.AppendLine($"SP:{err.Procedure}, Línea: {err.LineNumber}");

				if (FilterErrors(err.Number))
					sb.AppendLine(err.Message);
			}

			return sb.ToString();
		}
	}
}
