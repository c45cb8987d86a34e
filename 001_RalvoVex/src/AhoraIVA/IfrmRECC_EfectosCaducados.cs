/*
 * Form opened through Carga with an optional owner and a modal flag, returning a bool.
 */
using DraviVex;

namespace AhoraIVA
{
    public interface IFrmRECC_EfectosCaducados : IForm
    {
        bool Carga(IForm aPropietario = null, bool modal = false);
    }
}
