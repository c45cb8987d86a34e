/*
 * Form contract whose Carga takes an object name and a document id, with the owner optional.
 */
using DraviVex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmConsultaTarifasPortes : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(string aObjeto, int aIdDoc, IForm aPropietario = null);
    }
}
