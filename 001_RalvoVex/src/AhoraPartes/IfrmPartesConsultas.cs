/*
 * Declares a form contract extending IForm, IControl and IControlTraducible whose only added
 * member is a parameterless Carga returning bool.
 */
using TorroLio;
using DraviVex;
using TelmeTro;
using ZalroVik;
using RalvoVex;
using AhoraOfertas;
using AhoraProduccion;
using TorvoDex;
using DevExpress.Pdf.Native.BouncyCastle.Utilities.Encoders;
using DevExpress.Xpo;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace AhoraPartes;

public interface IfrmPartesConsultas : IForm, IControl, IControlTraducible 
{
    #region Functions
    bool Carga();
    #endregion 
}
