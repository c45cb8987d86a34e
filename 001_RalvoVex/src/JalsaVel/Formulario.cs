/*
 * Declares delegates for before-close and get-form events, and IIFormulario, which exposes the
 * hosted IForm, the AfterClose and GetForm events, and methods that raise the close notifications.
 */
using System;
using JalsaVel;
using DraviVex;
using LorlaRo;

namespace JalsaVel
{ 
  public delegate void IFormularioBeforeCloseEventHandler(object sender, IFormularioBeforeCloseEventArgs args);

  public delegate void IFormularioGetFormEventHandler(object sender, IFormularioGetFormEventArgs args);

	 
	public interface IIFormulario
	{
		public event EventHandler AfterClose;

		public event IFormularioGetFormEventHandler GetForm;

		public IForm Form
		{
			get;
		}

		public void OnAfterClose();
		public void OnBeforeClose(bool Cancel);
	}
}
