/*
 * Read lines until AtEndOfStream or write text, then Close; IOMode selects 1, 2 or 8.
 */
using System.IO.Compression;

namespace DraviVex
{
	public enum IOMode
	{
		ForReading = 1,
		ForWriting = 2,
		ForAppending = 8
	}

	public interface ITextStream
	{
		bool AtEndOfStream { get; }
		string ReadLine();
		void Close();
		void Write(string text);
		void WriteLine(string text);
	}
}
