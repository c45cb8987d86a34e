/*
 * Declares an operations form that loads an item and configures itself. It builds a tree, loads
 * the operation for a chosen ICntTreeNode, checks for the first and last operation, and refreshes
 * the machine combos.
 */
using DraviVex;
using RalvoVex;
using TorvoDex;
using ZalroVik;

namespace AhoraProduccion
{
    public interface IfrmOperaciones : IForm, IControl, IControlTraducible
    {

        // Métodos
        bool Carga(IItem elObjeto, object aPropietario = null);
        void InicializarTab();
        void ConfigurarProd();
        void ConfiguraOperacion();
        bool EsUltimaOperacion();
        bool EsPrimeraOperacion();
        void GridLoad_Salidas();
        void CargarArbol();
        void CargarOperacion(ICntTreeNode aNodo);
        void ActualizarcombosMaquina();
        void ActualizarComboIdMaquina();
    }
}
