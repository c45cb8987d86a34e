/*
 * Form loaded by object type, id and modal flag, which hands back the selected documents as
 * IColecciones.
 */
using TorvoDex;
using DraviVex;

namespace DrariNo
{
    public interface IFrmSelDocumentos : IForm
    {
        bool Carga(string aTipoObj, int aIdDocObj, bool aModal, string aDescrip = "");
        IColecciones GetDocsSeleccionados();
    }
}
