/*
 * Declares a form loaded by form name, modal by default, with optional object parameters and a
 * read-only Parametros array.
 */
using DraviVex;
using RalvoVex;

namespace CalvoVik
{
    public interface IfrmGenerico : IForm, IControl, IControlTraducible, INombreForm
    {

        // Propiedades y métodos
       	bool Carga(string aNombreForm, IForm aPropietario = null, bool aModal = true, object[] parametros = null);
        object[] Parametros { get; }
    }
}
