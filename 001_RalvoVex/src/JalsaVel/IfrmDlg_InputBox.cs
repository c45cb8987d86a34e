/*
 * Declares an input box whose CargaDevuelve passes the entered value back through ref
 * aVarDEVUELVE. An eTiposDlgInputBox value sets the accepted type, and it defaults to eVariant.
 */
using JalsaVel;
using DraviVex;
using static JalsaVel.IfrmDlg_InputBox;

namespace JalsaVel
{
	public enum eTiposDlgInputBox
	{
		eInteger = 2,
		eLong = 3,
		eDouble = 5,
		eDate = 7,
		eString = 8,
		eBoolean = 11,
		eVariant = 12,
	}

	 
	public interface IfrmDlg_InputBox : IForm
	{
		 
		public bool CargaDevuelve(ref Valor aVarDEVUELVE, string aPrompt, Valor aTitulo = null, eTiposDlgInputBox aTipoPermitido = eTiposDlgInputBox.eVariant, int aResIcon = 123, int aAncho = 333);
	}
}
