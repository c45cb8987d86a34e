/*
 * Declares an RTF text dialog; both Ver and VerSoloRTF take an optional Valor and return a Valor.
 */
using DraviVex;

namespace JalsaVel
{
	 
	public interface IfrmDlg_TextoRTF : IForm
	{
		 
		public Valor Ver(Valor aTextoRTF = null, bool aTop = true);

		public Valor VerSoloRTF(Valor aTextoRTF = null);
	}
}
