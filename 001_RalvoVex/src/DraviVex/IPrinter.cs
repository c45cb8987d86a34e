/*
 * Printer names plus Print and EndDoc for text output; ISWbemServices returns query results as
 * Valor items.
 */
using System.Drawing.Printing;

namespace DraviVex
{
	// propiedades Printers
	public interface IPrinter
	{
		string DeviceName { get; }
		string DriverName { get; }
		string Port { get; }
		void Print(string text);
		void EndDoc();
	}
	public interface ISWbemServices
	{
		IVB6Collection<Valor> ExecQuery(string queryString);
	}
}
