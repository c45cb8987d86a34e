/*
 * Declares a form loaded from an IEsquema_Fase. It can optionally run in simulation mode, with an
 * offer document id and simulation values.
 */
using DraviVex;
using RalvoVex;

namespace AhoraProduccion
{
    public interface IfrmEsquemas_Fases : IForm, IControl, IControlTraducible
    {
        bool Carga(IEsquema_Fase elObjeto, bool aSimulacion = false, int aIdDocOferta = 0, IVB6Collection<Valor> aColSimulaciones = null);		
    }
}
