using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// Payment-method combo (CntFormaPago), as scripts receive it (FormaPago_AfterUpdate) and a
    /// generic script screen hands it out.
    /// </summary>
    public interface ICntFormaPago : IControlEnlazable, IControl, IControlTraducible, IControlScriptable
    {
    }
}
