/*
 * Declares the AgTributaria model contract and the child forms that show it. Each form's Carga
 * takes an IItem together with the ICapturador that owns it.
 */
using DraviVex;
using TorvoDex;

namespace AhoraAgTributaria
{
	/// <summary>
	/// Each of Anular, Calcular, Presentar and Validar has a matching Deshacer method, and all of
	/// them return a bool.
	/// </summary>
	public interface IAgTributaria_Modelo : IItem, IItemColeccion, ICapturador
	{
		public bool Anular();

		public bool AnularDeshacer();

		public bool Calcular();

		public bool CalcularDeshacer();

		public bool Presentar();

		public bool PresentarDeshacer();

		public bool Validar();

		public bool ValidarDeshacer();
	}

	public interface IFrmModeloDefHijo : IForm
	{
		public void Carga(IItem objeto, ICapturador propietario);

		public bool EObjetoActualiza();
	}

	public interface IFrmModeloHijo : IForm
	{
		public IItem ObjItem
		{
			get;
		}

		public void ActualizaForm();

		public void Carga(IItem objeto, ICapturador propietario);

		public bool EObjetoActualiza();

		public bool EObjetoModificado
		{
			get;
			set;
		}

		public void Imprimir();

		public void ImprimirGenerico();
	}

	public interface IfrmAgTributaria349 : IForm
	{
		public void Validar349();

		public void Carga(IItem aModelo, ICapturador aPadre);
	}
}
