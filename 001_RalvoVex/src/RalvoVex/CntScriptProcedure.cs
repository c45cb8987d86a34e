/*
 * Immutable description of one script method, with its name, whether it returns a value and its
 * parameter count, as registered by CntScriptControl when a compiled script loads.
 */
namespace RalvoVex
{
    internal class CntScriptProcedure : RalvoVex.ICntScriptProcedure
    {
        private string pName;
        private bool pHasResult;
        private int pNumArgs;

        #region ICntScriptProcedure Members
        internal CntScriptProcedure(string name, bool hasResult, int argCount)
        {
            this.pName = name;
            this.pHasResult = hasResult;
            this.pNumArgs = argCount;
        }
        public string Name { get { return this.pName; } }
        public bool HasReturnValue { get { return this.pHasResult; } }
        public int NumArgs { get { return this.pNumArgs; } }
        #endregion
    }
}
