using AhoraAPI;
using Microsoft.CodeAnalysis;

namespace RalvoVex
{
    public partial class CntScriptControl
    {
        /// <summary>
        /// Code of an application add-in: compiled and loaded into the default context, where its
        /// types stay for the life of the program (Reset does not unload them). Compile errors are
        /// kept in Error and thrown, as AddCode does.
        /// </summary>
        public void AddCodeApp(string code)
        {
            string errors = string.Empty;
            if (GenerarEnsamblado(code, ref errors) == null && !string.IsNullOrEmpty(errors))
            {
                pError = new CntScriptError(0, 0, errors, errors, PScript.codeFile, 0);
                throw new Exception(errors);
            }
        }

        /// <summary>
        /// Bracket processing for code that may carry bracketed references: it changes nothing, so the
        /// code is kept as given.
        /// </summary>
        private void ProcesarCorchetes(SyntaxNode raiz, ref string code)
        {
        }
    }
}
