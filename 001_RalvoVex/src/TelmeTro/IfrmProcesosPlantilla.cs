/*
 * Form loaded with an IInforme and a collection of Valor parameters.
 */
using DraviVex;

namespace TelmeTro
{
    public interface IfrmProcesosPlantilla : IForm
    {
        void Carga(IInforme informe, IVB6Collection<Valor> parametros);
    }
}
