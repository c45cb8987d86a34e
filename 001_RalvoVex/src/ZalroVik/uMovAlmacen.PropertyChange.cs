/*
 * Event arguments carrying only the changed property name as a string, set by the constructor and
 * writable by handlers.
 */
using System;
using TorvoDex;
using DraviVex;

namespace ZalroVik
{
		public class DatosMovAlmPropertyChangeEventArgs : EventArgs {
            private string _aPropiedad;
            public string aPropiedad {
                get { return _aPropiedad; }
                set { _aPropiedad = value; }
            }

            public DatosMovAlmPropertyChangeEventArgs(        string caPropiedad) {
			aPropiedad = caPropiedad;
		}
	}
}
