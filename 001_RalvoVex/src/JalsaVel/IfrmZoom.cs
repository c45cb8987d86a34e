/*
 * Declares a zoom text form with several entry points. Ver is tied to a control, and Ver2 shows a
 * given string. Carga and CargaNotasClientesProveedores each return a string.
 */
using JalsaVel;
using DraviVex;
using RalvoVex;
using System.Drawing;

using static JalsaVel.IFrmZoom;


namespace JalsaVel
{
	 
	public interface IFrmZoom : IForm
	{
		public void Ver(IControl Control, bool ReadOnly = false, int MaxLen = 0, IForm aParent = null);

		/// <summary>
		/// Ver2 defaults to read-only, while Ver and Carga default to editable.
		/// </summary>
		public void Ver2(string texto, int maxLen = 0, bool readOnly = true, IForm parent = null);

		public string Carga(string aCaption, string aTexto = "", IForm aParent = null, bool readOnly = false);

		/// <summary>
		/// The cancel outcome comes back through ref aCancelar, and aModal defaults to true.
		/// </summary>
		public string CargaNotasClientesProveedores(string aCaption, ref bool aCancelar, bool aLocked = false, IForm aParent = null, bool aModal = true);

		public bool pReadOnly
		{
			get;
			set;
		}

		public string Texto
		{
			get;
			set;
		}

		public Font TextFont
		{
			get;
			set;
		}

		public EBotonesMant BotonPulsado
		{
			get;
		}
	}
}
