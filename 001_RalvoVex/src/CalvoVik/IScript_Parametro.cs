/*
 * Pairs a read-write name with a read-write Valor for a script parameter.
 */
using DraviVex;

namespace CalvoVik
{


    public interface IScript_Parametro
    {

        // Propiedades y métodos
        string Nombre
        {
            get;set;
        }

        Valor Valor
        {
            get;set;
        }
    }
}
