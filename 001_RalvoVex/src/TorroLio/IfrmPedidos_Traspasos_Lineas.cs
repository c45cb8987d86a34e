/*
 * Form contract whose Carga takes an object name and a document id, with the owner and modal
 * arguments optional.
 */
using DraviVex;
using RalvoVex;


namespace TorroLio
{
    public interface IfrmPedidos_Traspasos_Lineas : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(string aObjeto, int aIdDocObjeto, IForm aPropietario = null, bool aModal = false);
    }
}
