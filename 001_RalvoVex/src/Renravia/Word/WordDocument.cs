/*
 * Wraps a late-bound Word document and its variables collection behind the IWordDocument,
 * IWordTemplate and IWordVariables interfaces. Each member forwards directly to the dynamic object
 * held by its wrapper. Properties that return other wrappers, such as Variables and Application,
 * build a new wrapper on every access rather than caching one.
 */
using Microsoft.Win32;
using System.Collections;
using System.Collections.Generic;

namespace Renravia.Word
{
    /// <summary>
    /// These numeric values are passed unchanged to the underlying Protect call, with -1 meaning no
    /// protection.
    /// </summary>
    public enum WdProtectionType { wdNoProtection = -1, wdAllowOnlyRevisions = 0, wdAllowOnlyComments = 1, wdAllowOnlyFormFields = 2, wdAllowOnlyReading = 3 };

    public interface IWordContent
    {

    }

    /*---------------------------------------------------------------------------------------*/

    internal class WordDocument : IWordDocument
    {
        /// <summary>
        /// Member calls on this field are bound at run time, so a name the object lacks fails only
        /// when that call executes.
        /// </summary>
        protected dynamic document;

        internal WordDocument(dynamic wordDocument)
        {
            document = wordDocument;
        }

        public IWordVariables Variables => new WordVariables(document.Variables);

        public IWordApplication Application => new DraviVex.Interop.WordApplication(document.Application);

        /// <summary>
        /// Returns an empty string, not null, when no template is attached.
        /// </summary>
        public string AttachedTemplate => document.AttachedTemplate != null ? document.AttachedTemplate.Name : string.Empty;

        public string FullName => document.FullName;

        public void Close(bool saveChanges = false)
        {
            // With the default of false, unsaved changes are discarded on close.
            document.Close(saveChanges);
        }

        public void PrintOut()
        {
            document.PrintOut();
        }

        public void Protect(WdProtectionType type)
        {
            document.Protect(type);
        }

        public void Save()
        {
            document.Save();
        }

        public void SaveAs(string path)
        {
            document.SaveAs(path);
        }
    }

    /*---------------------------------------------------------------------------------------*/

    internal class WordTemplate : IWordTemplate
    {
        protected dynamic template;

        internal WordTemplate(dynamic wordTemplate)
        {
            template = wordTemplate;
        }

        public string Name => template.Name;
    }

    /*---------------------------------------------------------------------------------------*/

    internal class WordVariables : IWordVariables
    {
        protected dynamic variables;

        internal WordVariables(dynamic wordVariables)
        {
            variables = wordVariables;
        }

        public IWordVariable this[string key] => new WordVariable(variables[key]);

        public IEnumerator<IWordVariable> GetEnumerator()
        {
            return new WordVariableCollection(variables);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator delegates to the generic one so both walk the same
            // sequence.
            return GetEnumerator();
        }
    }
}
