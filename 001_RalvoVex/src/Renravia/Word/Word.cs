/*
 * Describes the Word automation model. The application exposes documents, templates and the active
 * document, and both documents and templates can be enumerated and indexed by int. Each document
 * exposes its variables, attached template and full name, along with print, save, close and
 * protect actions.
 */
using TorroLio;
using DraviVex;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renravia.Word
{
	public interface IWordApplication
	{
		public IWordDocuments Documents
		{
			get;
		}

        public IWordTemplates Templates
        {
            get;
        }

        public IWordDocument ActiveDocument
		{
			get;
		}

		/// <summary>
		/// ActiveWindow is typed as IWordApplication, so it offers the application's own members.
		/// </summary>
		public IWordApplication ActiveWindow
		{
			get;
		}

		public WdWindowState WindowState
		{
			get;
			set;
		}

		public bool Visible
		{
			get;
			set;
		}

		public void Activate();

        /// <summary>
        /// Run calls a macro by name, with at most one optional argument, and returns a Valor.
        /// </summary>
        public Valor Run(string macro, object arg1 = null);
	}

    public interface IWordDocument
    {
        public IWordVariables Variables { get; }

        public IWordApplication Application { get; }

        public string AttachedTemplate { get; }

        public string FullName { get; }

        public void PrintOut();

        public void Save();

		public void SaveAs(string path);

		/// <summary>
		/// Close does not save changes unless saveChanges is true.
		/// </summary>
		public void Close(bool saveChanges = false);
        
		public void Protect(WdProtectionType type);
    }

	public interface IWordDocuments : IEnumerable<IWordDocument>, System.Collections.IEnumerable
    {
		public IWordDocument Open(string fileName, bool confirmConversions = false, bool readOnly = false);

        public void Add();

        public int Count { get; }

		public IWordDocument this[int index]
		{
			get;
		}
	}

	public interface IWordTemplate
	{
		public string Name { get; }
	}

	public interface IWordTemplates : IEnumerable<IWordTemplate>, System.Collections.IEnumerable
	{
		public int Count { get; }

		public IWordTemplate this[int index]
		{
			get;
		}
	}

	 
	public interface IWordVariable
	{
		 
		public string Name
		{
			get;
			set;
		}

		 
		public Valor Value
		{
			get;
			set;
		}

		 
		public void Delete();
	}

	 
	public interface IWordVariables : IEnumerable<IWordVariable>, System.Collections.IEnumerable
	{
		 
		/// <summary>
		/// Variables are looked up by a string key, unlike documents and templates, which use int
		/// indexes.
		/// </summary>
		public IWordVariable this[string key]
		{
			get;
		}
	}

    /// <summary>
    /// Window states run from 0 to 2, and normal is the default.
    /// </summary>
    public enum WdWindowState
    {
        wdWindowStateNormal = 0,
        wdWindowStateMaximize = 1,
        wdWindowStateMinimize = 2,
    }
}
