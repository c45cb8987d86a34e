/*
 * Joins IItem with four further interfaces, and Renumerar takes aPadre and passes aErrStr by ref.
 */
using DraviVex;
using TorvoDex;

namespace TorroLio
{
    public interface IPlanta : IItem, IClientePlanta, IComerciales, IEconomicos, INotas
    {
        bool EsperarCierrePantalla { get; }
        bool Renumerando { get; }

        bool Renumerar(string aPadre, ref string aErrStr);
    }
}
