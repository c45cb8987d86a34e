/*
 * Custom formatter that returns itself for ICustomFormatter requests and, for two format codes,
 * rewrites the argument's text or wraps a DateTime between fixed strings.
 */
using System;

namespace DraviVex.Formato {
	internal class FormatoPersonalizado : IFormatProvider, ICustomFormatter {
		#region Métodos públicos

		public object GetFormat(Type formatType) {
			// Returning null for any other type makes callers use their default formatting.
			if (formatType == typeof(ICustomFormatter)) {
				return this;
			}
			else {
				return null;
			}
		}

		public string Format(string format, object arg, IFormatProvider formatProvider) {
			if (format is not null && format == aou.atu.db()) {
				return arg.ToString().Replace(aou.atu.ad(), aou.atu.M());
			}
			else {
				if (format is not null && format == aou.atu.dC() && arg is DateTime) {
					return aou.atu.BR() + ((DateTime)arg).ToString(aou.atu.Br()) + aou.atu.dc();
				}
			}

			return arg.ToString();
		}

		#endregion Métodos públicos
	}
}
