/*
 * Declares a form loaded with an owner and optional library, form and grid names. It opens modally
 * unless aModal is false.
 */
using DraviVex;
using RalvoVex;

namespace AhoraSWIN
{
    public interface IfrmSWIN_Parametrizacion : IForm, IControl, IControlTraducible
    {

        // Métodos
		bool Carga(IForm aPropietario, string aLibreria = "AhoraSWIN", string aFormulario = "", string aNombreGrid = "", bool aModal = true);
    }
}
