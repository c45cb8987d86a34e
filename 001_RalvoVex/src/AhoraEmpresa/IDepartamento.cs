/*
 * Extends IItem with adding or removing a sub-department by its integer id, each reporting a bool.
 */
using TorvoDex;

namespace AhoraEmpresa
{
    /* Departamento */
    public interface IDepartamento : IItem
    {
        bool AñadeSubDepartamento(int IdDepartamentoHijo);
        bool EliminaSubDepartamento(int IdDepartamentoHijo);
    }
}
