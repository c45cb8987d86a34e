/*
 * Looks up an IMantenimiento form by its name.
 */
using DraviVex;
using JalsaVel;

namespace CalvoVik
{
    public interface IScript_Apoyo
    {
        IMantenimiento GetFormByName(string name);
    }
}
