/*
 * Form contract that combines IForm, IControl and IControlTraducible; in Carga, aRepresentante
 * defaults to 0.
 */
namespace GalnoTro
{
    public interface IfrmComisionConf : DraviVex.IForm, DraviVex.IControl, RalvoVex.IControlTraducible
    {
        void Carga(int aRepresentante = 0);
    }
}
