/*
 * Event argument classes through which a raiser asks handlers for data and reads back what they
 * supply. They can carry a forms collection for a library, a new form instance for a given library
 * and name, or a Valor. One more class passes a Valor to handlers.
 */
using DraviVex;

namespace TorvoDex
{
	public class ObjDameFormsEventArgs : System.EventArgs
	{
		private IVB6Collection<DraviVex.IForm> _forms;
		private string _libreria;

		/// <summary>
		/// Both AForms and ALibreria have setters, so either the raiser or a handler may fill them.
		/// Each is null until set.
		/// </summary>
		public IVB6Collection<DraviVex.IForm> AForms
		{
			get
			{
				return this._forms;
			}
			set
			{
				this._forms = value;
			}
		}

		public string ALibreria
		{
			get
			{
				return _libreria;
			}
			set
			{
				_libreria = value;
			}
		}
	}

	public class ObjDameNuevoFormEventArgs : System.EventArgs
	{
		private DraviVex.IForm _instancia;

		/// <summary>
		/// Library and name are set only by the constructor. Instancia is the one member that can
		/// be assigned afterwards.
		/// </summary>
		private readonly string _libreria;
		private readonly string _nombre;

		public DraviVex.IForm Instancia
		{
			get
			{
				return this._instancia;
			}
			set
			{
				this._instancia = value;
			}
		}

		public string Libreria
		{
			get
			{
				return _libreria;
			}
		}

		public string Nombre
		{
			get
			{
				return this._nombre;
			}
		}

		public ObjDameNuevoFormEventArgs(string libreria, string nombre)
		{
			_libreria = libreria;
			this._nombre = nombre;
		}
	}

	public class ValueNeededEventArgs : System.EventArgs
	{
		private DraviVex.Valor _value;

		public DraviVex.Valor Value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
	}

	public class ValueSettedEventArgs : System.EventArgs
	{
		private DraviVex.Valor _value;

		public DraviVex.Valor Value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
	}
}
