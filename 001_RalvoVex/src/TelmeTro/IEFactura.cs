/*
 * Two forms opened with Carga on an owner; the assistant form adds a bool Verificar.
 */
using RalvoVex;
using DraviVex;
using TorvoDex;

namespace TelmeTro
{
    public interface IfrmMantenimientoEFactura : IForm
    {
        void Carga(IForm aPropietario);
    }
    public interface IfrmMantenimientoEFacturaAsistente : IForm
    {
        void Carga(IForm aPropietario);
        bool Verificar();
    }
}
