/*
 * Form contract whose Carga requires an object type and id, with revision 0, no owner and verbose
 * true by default.
 */
using DraviVex;
using RalvoVex;

namespace TorroLio
{
    public interface IfrmPedidos_Lineas_Renumerar : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(string aTipoObjeto, int aIdObjeto, int aIdRevision = 0, IForm aFormPropietario = null, bool aVerbose = true);
    }
}
