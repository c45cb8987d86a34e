/*
 * Form contract on IForm, IControl and IControlTraducible, with a Carga that takes a string and
 * the aSoloAdvertencias flag.
 */
using DraviVex;
using RalvoVex;

namespace TelleTor
{
    public interface IfrmImportacion_Errores : IForm, DraviVex.IControl, IControlTraducible
    {
        void Carga(string aObjetoImportacion, bool aSoloAdvertencias);
    }
}
