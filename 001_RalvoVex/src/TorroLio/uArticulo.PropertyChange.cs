/*
 * Three event argument types with the same shape: each holds the key field that changed, a Valor
 * and a boolean flag. Their constructors copy the three parameters unchanged into read-write
 * properties. The types share no base beyond EventArgs, so a handler written for one does not
 * accept the others.
 */
using TorvoDex;
using System;
using System.Windows.Forms;
using DraviVex;

namespace TorroLio {
	public class ArticuloPropertyChangeEventArgs : EventArgs {
        private ICampoClave _aPropiedad;
		public ICampoClave aPropiedad {
			get { return _aPropiedad; }
			set { _aPropiedad = value; }
		}

        private Valor _aValor;
		public Valor aValor {
			get { return _aValor; }
			set { _aValor = value; }
		}

        /// <summary>
        /// Because this is a reference type with a public setter, a handler that changes the flag
        /// is seen by whoever raised the event and kept the instance.
        /// </summary>
        private bool _aChange;
		public bool aChange {
			get { return _aChange; }
			set { _aChange = value; }
		}

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'ArticuloPropertyChange'
        /// </summary>
        public ArticuloPropertyChangeEventArgs(        ICampoClave caPropiedad,        Valor caValor,        bool caChange)
		{
			aPropiedad = caPropiedad;
			aValor = caValor;
			aChange = caChange;
		}
	}
	
	/// <summary>
	/// Same members and constructor as ArticuloPropertyChangeEventArgs. Code that builds or reads
	/// one must be written separately for the other.
	/// </summary>
	public class Articulo_MaquinaPropertyChangeEventArgs : EventArgs {
        private ICampoClave _aPropiedad;
		public ICampoClave aPropiedad {
			get { return _aPropiedad; }
			set { _aPropiedad = value; }
		}

        private Valor _aValor;
		public Valor aValor {
			get { return _aValor; }
			set { _aValor = value; }
		}

        private bool _aChange;
		public bool aChange {
			get { return _aChange; }
			set { _aChange = value; }
		}

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'Articulo_MaquinaPropertyChange'
        /// </summary>
        public Articulo_MaquinaPropertyChangeEventArgs(        ICampoClave caPropiedad,        Valor caValor,        bool caChange)
		{
			aPropiedad = caPropiedad;
			aValor = caValor;
			aChange = caChange;
		}
	}
	
    /// <summary>
    /// Same shape again. The constructor order is key field, value, then flag, matching the other
    /// two types.
    /// </summary>
    public class CopiadoraPropertyChangeEventArgs : EventArgs
	{
        
        private ICampoClave _aPropiedad;
		public ICampoClave aPropiedad {
            get { return _aPropiedad; }
            set { _aPropiedad = value; }
        }

        private Valor _aValor;
		public Valor aValor {
            get { return _aValor; }
            set { _aValor = value; }
        }

        private bool _aChange;
		public bool aChange {
            get { return _aChange; }
            set { _aChange = value; }
        }

        /// <summary>
        /// Constructor de los Parámetros a acompañar al evento 'CopiadoraPropertyChange'
        /// </summary>
        public CopiadoraPropertyChangeEventArgs(        ICampoClave caPropiedad,        Valor caValor,        bool caChange)
		{
			// Stored without checks, so a null key field or value reaches handlers as null.
			aPropiedad = caPropiedad;
			aValor = caValor;
			aChange = caChange;
		}
	}
}
