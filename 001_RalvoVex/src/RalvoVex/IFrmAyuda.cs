/*
 * Form contract with a settable parent IForm and DameTipoApertura returning
 * EAperturaFormularioAyuda.
 */
using DraviVex;

namespace RalvoVex
{
    public interface IFrmAyuda
    {
        IForm FormularioPadre { get; set; }
        EAperturaFormularioAyuda DameTipoApertura();
    }
}
