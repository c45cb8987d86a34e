/*
 * Two contracts: IDDA opens, copies, creates and lists documents by name, taking optional item
 * objects and owner forms, and returns an int from ModificaPantallaDDA; IfrmDDA_Pantalla is a form
 * that finds controls by name and tab panels by index.
 */
using TorvoDex;
using DraviVex;
using RalvoVex;
using System.Windows.Forms;

namespace BridaLor
{
    public interface IDDA
    {
        void AbreDoc(string aDocumento, bool aCerrado, IItemColeccion aObj = null, IForm aPropietario = null);
        void CopiaDoc(string aDocumento, int aIdPantalla, int aId, IItem aObj = null);
        int ModificaPantallaDDA(int aIdDDA, IForm aPropietario);
        void NuevoDoc(string aDocumento, IItemColeccion aObj = null, int aIdPantalla = 0);
        void ArbolDocsDDA(bool aModoAdministrativo = false, string aUser = "", string aPass = "");
    }
    public interface IfrmDDA_Pantalla : IForm, INombreForm
    {
        IControl ControlesDDA(string nombre);
        bool Carga(IItem aObjeto = null, IForm aPropietario = null, bool aModal = false);

        ICntPanel PnlTab(int index);
    }
}
