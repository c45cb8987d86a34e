/*
 * Declares a configurable input dialog. Controls of a TipoCtl kind are added with AñadeControl and
 * shown through Carga, and are read back by index through Valores or Control.
 */
using DraviVex;
using JalsaVel;

namespace JalsaVel
{
    public enum TipoCtl
    {
        eTipo_Combo = 0,
        eTipo_Text = 1,
        eTipo_ComboMultiple = 2,
    }
    


    public interface IfrmDlg_Input : IForm
	{
		 
		public IControl AñadeControl(TipoCtl aTipo, string aCaption = "", string aValor = "", string aSql = "");

		public bool Carga(string aPrompt, string aTitulo, IForm aPropietario = null, Valor aResIcon = null);

		public Valor Valores(int aIndice);

        public IControl Control(TipoCtl aTipo, int aIndex);
    }
}
