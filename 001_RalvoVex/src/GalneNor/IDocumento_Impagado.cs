/*
 * Contract on IItem: Actualizar and Desactualizar take a verbose flag that defaults to true, and
 * Factura returns a string while taking aFecha by ref.
 */
using DraviVex;
using TorvoDex;

namespace GalneNor
{
    public interface IDocumento_Impagado : IItem
    {
        bool Actualizar(bool aVerbose = true);

        string Factura(int aIdFactura, ref Valor aFecha);

        bool Desactualizar(bool aVerbose = true);

        void VerApuntesDocumento();

        void VerFactura();
    }
}
