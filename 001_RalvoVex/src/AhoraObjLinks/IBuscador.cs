/*
 * Item-and-link contract exposing an IAhora_Consulta, a ModoEjecucion flag, and DameObjeto
 * returning IColecciones.
 */
using TorvoDex;

namespace AhoraObjLinks
{
    public interface IBuscador: IItem, IItem_Link
    {
        IAhora_Consulta Consulta { get; }
        IColecciones DameObjeto(object Propietario = null);
        bool ModoEjecucion { get; }
    }
}
