/*
 * Exposes a decimal percentage through DamePorcentaje and a read-only DamePorcentajeOK flag.
 */
using DraviVex;
using TorvoDex;

namespace AhoraSWIN
{
    public interface ISWIN_FormasPago : IItem, IItemColeccion, ICapturador
    {
        // Propiedades y métodos
        decimal DamePorcentaje();
        bool DamePorcentajeOK
        {
            get;
        }
    }
}
