/*
 * Lazily splits a TextReader into records ended by a separator character; characters after the
 * last separator produce no record.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DraviVex.Formato {
	internal static class LectorExtensiones {
		#region Métodos públicos

		public static IEnumerable<string> LeerRegistros(this TextReader lector, char separador) {
			List<char> buffer = new List<char>();
			while (lector.Peek() >= 0) {
				char caracter = (char)lector.Read();
				if (caracter == separador) {
					yield return new string(buffer.ToArray());
					buffer.Clear();
				}
				else {
					// Line breaks are dropped only while the buffer is empty, so leading CR/LF of
					// a record are skipped but inner ones are kept.
					if (buffer.Any() || (caracter != '\r' && caracter != '\n')) {
						buffer.Add(caracter);
					}
				}
			}
		}

		#endregion Métodos públicos
	}
}
