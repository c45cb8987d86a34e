/*
 * Extends IItem with the item for one date and the holidays between two dates.
 */
using System;
using DraviVex;
using TorvoDex;

namespace TelmeTro
{
    public interface ICalendario : IItem
    {
        IItem Fecha(DateTime aFecha);

        IVB6Collection<Valor> FestivosRango(DateTime aDesde, DateTime aHasta);
    }
}
