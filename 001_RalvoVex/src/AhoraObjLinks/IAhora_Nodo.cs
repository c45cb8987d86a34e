/*
 * Item-and-link contract with five read-only Seg_ flags, two parameterless user actions and
 * VerSeguridad with an optional owner.
 */
using TorvoDex;

namespace AhoraObjLinks
{
    public interface IAhora_Nodo:IItem, IItem_Link
    {
        void AsignaAUsuarios();
        void CopiaAUsuarios();

        bool Seg_Admin { get; }

        bool Seg_Borrar { get; }

        bool Seg_Editar { get; }

        bool Seg_Insertar { get; }

        bool Seg_Ver { get; }

        void VerSeguridad(object Propietario = null);
    }
}
