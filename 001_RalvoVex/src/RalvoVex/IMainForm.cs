/*
 * Extends IForm and IControlTraducible with two string-passing methods and ReiniciaServidorPipe.
 */
using DraviVex;

namespace RalvoVex
{
    public interface IMainForm:IForm,IControlTraducible
    {
        void EnvioSimpleTF(string aEnviar);
        void RecepcionSimpleTF(string aRecibir);
        void ReiniciaServidorPipe();
    }
}
