/*
 * Declares a form that loads an IDatosMovAlm with an owner form, and exposes the loaded object and
 * a message-box result.
 */
namespace ZalroVik
{
    public interface IfrmDatosMovAlm : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
    {
        IDatosMovAlm Objeto { get; }

        bool Carga(IDatosMovAlm aObjeto, DraviVex.IForm aPropietario, bool aDestinoAlmacen = false);

        DraviVex.VbMsgBoxResult Respuesta { get; }

        void GridLoad_Lineas(IDatosMovAlm aObjeto);
    }
}
