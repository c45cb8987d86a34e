/*
 * Form contract whose Carga receives an ETipoSerie, table and column names, and permission flags,
 * with the remaining arguments optional. Serie, Fecha, Numero, Precodigo and Taller can be read or
 * set through properties, while OK and AñoNum are read-only.
 */
using DraviVex;
using RalvoVex;
using System;
using LorlaRo;

namespace TorroLio
{
    public interface IfrmCambiaSerie : IForm, DraviVex.IControl, IControlTraducible
    {
        bool Carga(ETipoSerie aTipoSerie, string aTablaName, string aCampoSerie, string aCampoNumero, string aCampoAñoEjercicio, 
            bool aPermitirRepetidos, bool aPermitirEjercicioCerrado, int aIcono = -1, 
            bool aUsarPrecodigo = false, int aIdCaja = 0, Valor aIdDelegacion = null, Valor aIdTaller = null);
        int Serie { get; set; }

        DateTime Fecha { get; set; }

        int Numero { get; set; }

        /// <summary>
        /// Write-only, since the property has no getter.
        /// </summary>
        int IdDoc { set; }

        string Precodigo { get; set; }

        int Taller { get; set; }

        bool OK { get; }
        int AñoNum { get; }
    }
}
