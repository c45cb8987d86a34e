using System;
using TorvoDex;

namespace GalneNor
{
    public class Prevision_TipoPropertyChangeEventArgs : EventArgs
	{
        /// <summary>
        /// Same one-member shape as the other ICampoClave change arguments but a separate type;
        /// stored as given, null included.
        /// </summary>
        private ICampoClave _aPropiedad;
		public ICampoClave aPropiedad {
            get { return _aPropiedad; }
            set { _aPropiedad = value; }
        }

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'Prevision_TipoPropertyChange'
        /// </summary>
        public Prevision_TipoPropertyChangeEventArgs(        ICampoClave caPropiedad)
		{
			aPropiedad = caPropiedad;
		}
	}
}
