/*
 * Declares a formula editor. Funciones, Campos and TextoLike are write-only inputs, Texto can be
 * both set and read, and Aceptar is read-only. Carga is non-modal by default.
 */
using JalsaVel;
using DraviVex;

namespace JalsaVel
{
	 
	public interface IfrmEditorFormulas : IForm
	{
		 
		public IVB6Collection<Valor> Funciones
		{
			set;
		}

		 
		public IVB6Collection<Valor> Campos
		{
			set;
		}

		 
		public string Texto
		{
			get;
			set;
		}

		 
		public bool Aceptar
		{
			get;
		}

		 
		public bool InsercionCampos
		{
			get;
			set;
		}

		 
		public bool InsercionCamposObj
		{
			get;
			set;
		}

		 
		public string TextoLike
		{
			set;
		}

		public bool Carga(IForm aPropietario, bool aModal = false);
	}
}
