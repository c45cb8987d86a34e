using System;
using TorvoDex;

namespace AhoraOfertas
{
	/// <summary>
	/// Parámetros a acompañar al evento 'Oferta_ContratoPropertyChange'
	/// </summary>
    public class Oferta_ContratoPropertyChangeEventArgs : EventArgs
	{
        /// <summary>
        /// Holds the changed property as an ICampoClave, stored as given, null included; handlers
        /// may replace it.
        /// </summary>
        private ICampoClave _aPropiedad;
		public ICampoClave aPropiedad {
            get { return _aPropiedad; }
            set { _aPropiedad = value; }
        }

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'Oferta_ContratoPropertyChange'
        /// </summary>
        public Oferta_ContratoPropertyChangeEventArgs(        ICampoClave caPropiedad)
		{
			aPropiedad = caPropiedad;
		}
	}
}
