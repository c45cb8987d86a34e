using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// The procedures of a script host (ICntScriptControl.Procedures), keyed by procedure name.
    /// </summary>
    public interface ICntScriptProcedures : IVB6Collection<ICntScriptProcedure>
    {
    }
}
