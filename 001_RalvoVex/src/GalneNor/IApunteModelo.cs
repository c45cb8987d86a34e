/*
 * Contract on IItem that ties an IConta_Apunte to its IAsientoModelo and ILibroIVAModelo, with an
 * Editado flag that callers can set.
 */
using TorvoDex;
using DraviVex;

namespace GalneNor
{
    public interface IApunteModelo : IItem
    {
        IConta_Apunte Apunte { get; }
        IAsientoModelo AsientoModelo { get; }

        bool Asistente_Comprobar(string aCampo);
        void AsistenteGrid(string aCampo);
        bool Editado { get; set; }
        ILibroIVAModelo LibroIVAModelo { get; }
        /// <summary>
        /// Receives a source item together with a collection of IConta_Apunte and returns a single
        /// IConta_Apunte.
        /// </summary>
        IConta_Apunte PreparaApunte(IItem aObjeto, IVB6Collection<IConta_Apunte> aColApun);
        void ClearObject();
    }
}
