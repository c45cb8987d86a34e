/*
 * Wraps one late-bound Word variable, converting its value to and from Valor and letting Delete
 * ignore one specific COM error.
 */
using System.Runtime.InteropServices;
using DraviVex;
using Renravia.Word;
using Renravia;

namespace Renravia.Word
{
    class WordVariable : IWordVariable
    {
        protected dynamic wordVariable;

        internal WordVariable(dynamic wordVariable)
        {
            this.wordVariable = wordVariable;
        }

        public string Name { get => wordVariable.Name; set => wordVariable.Name = value; }
        /// <summary>
        /// A read wraps the raw COM value in a new Valor, and a write passes the COM object the
        /// result of ToObject.
        /// </summary>
        public Valor Value { get => new Valor(wordVariable.Value); set => wordVariable.Value = value.ToObject(); }

        public void Delete()
        {
            try
            {
                wordVariable.Delete();
            }
            catch (COMException ex)
            {
                // if the parameter doesnt exist any more, that means it has been deleted
                if (ex.ErrorCode == -2146822463)
                    return;
                // Any other COM error is rethrown with its original stack.
                throw;
            }
        }
    }
}
