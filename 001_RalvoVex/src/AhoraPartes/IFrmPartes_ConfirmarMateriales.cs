/*
 * Declares a form contract whose Carga takes an int aIdParte and returns a nullable Valor instead
 * of a bool.
 */
using TorroLio;
using DraviVex;
using TelmeTro;
using RalvoVex;
using System.Security.Cryptography;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;

namespace AhoraPartes;

public interface IFrmPartes_ConfirmarMateriales : IForm, IControl, IControlTraducible 
{
    #region Functions
    Valor? Carga(int aIdParte);
    #endregion 
}
