/*
 * Name-keyed procedure collection, filled when a script assembly loads, emptied by Reset.
 */
using DraviVex;

namespace RalvoVex
{
    internal class CntScriptProcedures : VB6Collection<RalvoVex.ICntScriptProcedure>, RalvoVex.ICntScriptProcedures
    {
            public CntScriptProcedures()
            {

            }
    }
}
