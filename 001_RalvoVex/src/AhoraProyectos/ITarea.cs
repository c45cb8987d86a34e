/*
 * Declares a task contract. It covers state changes such as cancel, lock, close, reopen and
 * verify, each with an optional refresh flag, plus revision and child-task generation and template
 * management.
 */
using DraviVex;
using TorvoDex;
using LorlaRo;

namespace AhoraProyectos
{
    public interface ITarea : IItem, IItemColeccion, ICapturador
    {

        // Métodos
        bool AnularTarea(bool aRefresh = true);
        bool BloquearTarea(bool aRefresh = true);
        bool CerrarTarea(bool aRefresh = true);
        ICapturador DameContainer();
        /// <summary>
        /// The new revision id comes back through the ref int, alongside the bool result.
        /// </summary>
        bool GenerarRevision(ref int aIdRevisionNueva, bool aRefresh = true);
        /// <summary>
        /// The child task id likewise comes back by ref.
        /// </summary>
        bool GenerarTareaHija(int aIdRelacionPadre, ref int aIdTareaHija, bool aRefresh = true);
        bool GestionPlantillas(IForm aParent = null);
        bool MarcarPendienteCierre(bool aRefresh = true);
        bool Plantilla_Añadir(IForm aParent);
        bool Plantilla_Editar(int aIdPlantilla, IForm aParent);
        bool Plantilla_Eliminar(int aIdPlantilla);
        bool Plantilla_LANZAR(ISeguimiento aObjeto, int aIdPlantilla, bool aTrans = true);
        bool ReabrirTarea(bool aRefresh = true);
        bool VerificarTarea(bool aRefresh = true);
    }
}
