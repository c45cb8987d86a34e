/*
 * Event argument types for model entry changes. One carries only the changed key field. The other
 * also carries a type string and the IAsientoModelo object involved. Each constructor copies its
 * parameters into public read-write properties, so handlers can read or replace them.
 */
using System;
using TorvoDex;

namespace GalneNor
{
    public class AsientoModeloPropertyChangeEventArgs : EventArgs
	{
        private ICampoClave _aPropiedad;
		public ICampoClave aPropiedad {
            get { return _aPropiedad; }
            set { _aPropiedad = value; }
        }

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'AsientoModeloPropertyChange'
        /// </summary>
        public AsientoModeloPropertyChangeEventArgs(        ICampoClave caPropiedad)
		{
			aPropiedad = caPropiedad;
		}
	}

    public class AsientoModeloPropertyObjectChangeEventArgs : EventArgs
	{
		private string _aType;
		public string aType {
			get { return _aType; }
			set { _aType = value; }
		}

		private IAsientoModelo _aObject;
		public IAsientoModelo aObject {
			get { return _aObject; }
			set { _aObject = value; }
		}

		private ICampoClave _aPropiedad;
		public ICampoClave aPropiedad {
			get { return _aPropiedad; }
			set { _aPropiedad = value; }
		}

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'AsientoModeloPropertyObjectChange'
        /// </summary>
        public AsientoModeloPropertyObjectChangeEventArgs(        string caType,        IAsientoModelo caObject,        ICampoClave caPropiedad)
		{
			// All three values are stored as given with no validation, so a null for any of them
			// is kept.
			aType = caType;
			aObject = caObject;
			aPropiedad = caPropiedad;
		}
	}
}
