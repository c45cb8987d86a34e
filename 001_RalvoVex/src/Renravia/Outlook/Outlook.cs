/*
 * Describes the Outlook automation model. The application creates items and exposes namespaces,
 * and a namespace yields default folders and accounts. Folders expose their items. Mail items
 * carry addresses, body text, attachments, user properties and the sending account.
 */
using System.Windows.Forms;
using DraviVex;
using TorroLio;

namespace Renravia.Outlook
{
	/// <summary>
	/// The values are explicit and not consecutive, and GetDefaultFolder takes them, so members
	/// should not be renumbered.
	/// </summary>
	public enum OlDefaultFolders
	{
		olFolderDeletedItems = 3,
		olFolderOutbox = 4,
		olFolderSentMail = 5,
		olFolderInbox = 6,
		olFolderCalendar = 9,
		olFolderContacts = 10,
		olFolderJournal = 11,
		olFolderNotes = 12,
		olFolderTasks = 13,
		olFolderDrafts = 16,
		olPublicFoldersAllPublicFolders = 18,
		olFolderConflicts = 19,
		olFolderSyncIssues = 20,
		olFolderLocalFailures = 21,
		olFolderServerFailures = 22,
		olFolderJunk = 23,
	}

	public enum OlItemType
	{
		olMailItem = 0,
		olAppointmentItem = 1,
		olContactItem = 2,
		olTaskItem = 3,
		olJournalItem = 4,
		olNoteItem = 5,
		olPostItem = 6,
		olDistributionListItem = 7,
	}

	/// <summary>
	/// olMSG is the only member, and it is the default for SaveAs.
	/// </summary>
	public enum OlSaveAsType
	{
		olMSG = 3,
	}

	public enum OlUserPropertyType
	{
		olOutlookInternal = 0,
		olText = 1,
		olNumber = 3,
		olDateTime = 5,
		olYesNo = 6,
		olDuration = 7,
		olKeywords = 11,
		olPercent = 12,
		olCurrency = 14,
		olFormula = 18,
		olCombination = 19,
	}

	public interface IOutlookAccountCollection
	{
		public IOutlookAccount Item(int index);
	}


	 
	public interface IOutlookApplication
	{
		/// <summary>
		/// CreateItem accepts any OlItemType, but its return type is always IOutlookMailItem.
		/// </summary>
		public IOutlookMailItem CreateItem(OlItemType type);

		public IOutlookNameSpace Session
		{
			get;
		}

		 
		/// <summary>
		/// GetNameSpace and GetNamespace differ only in the case of one letter; both take a name
		/// and return IOutlookNameSpace.
		/// </summary>
		public IOutlookNameSpace GetNameSpace(string name);

		public IOutlookNameSpace GetNamespace(string name);

		public bool OutlookInstalado();
	}

	 
	public interface IOutlookAttachmentCollection
	{
		public void Add(string attachement);
	}

	 
	public interface IOutlookMAPIFolder
	{
		 
		public IOutlookMapiFolderItems Items
		{
			get;
		}
	}

	 
	public interface IOutlookMailItem
	{
		 
		public string To
		{
			get;
			set;
		}

		 
		public string CC
		{
			get;
			set;
		}

		 
		public string BCC
		{
			get;
			set;
		}

		 
		public string Subject
		{
			get;
			set;
		}

		 
		public string Body
		{
			get;
			set;
		}

		 
		public string HTMLBody
		{
			get;
			set;
		}

		 
		public bool Saved
		{
			get;
			set;
		}

		/// <summary>
		/// Display is non-modal by default.
		/// </summary>
		public void Display(bool modal = false);

		 
		/// <summary>
		/// GetInspector is a property, despite its verb-style name.
		/// </summary>
		public IOutlookInspector GetInspector
		{
			get;
		}

		 
		public IOutlookAttachmentCollection Attachments
		{
			get;
		}

		 
		public IOutlookUserPropertiesCollection UserProperties
		{
			get;
		}

		 
		public IOutlookAccount SendUsingAccount
		{
			get;
			set;
		}

		 
		public void Save();

		public void SaveAs(string path, OlSaveAsType type = OlSaveAsType.olMSG);
	}

	 
	public interface IOutlookMapiFolderItems
	{
		 
		/// <summary>
		/// The last item of the folder comes back typed as a mail item.
		/// </summary>
		public IOutlookMailItem GetLast();
	}

	 
	public interface IOutlookNameSpace
	{
		 
		public IOutlookMAPIFolder GetDefaultFolder(OlDefaultFolders folder);

		public IOutlookAccountCollection Accounts
		{
			get;
		}
	}

	 
	public interface IOutlookUserPropertiesCollection
	{
		 
		public void Add(string property, OlUserPropertyType type);

		public int Count
		{
			get;
		}

		/// <summary>
		/// User properties are counted through Count and read through an int indexer; Add takes a
		/// name and an OlUserPropertyType.
		/// </summary>
		public IOutlookUserProperty this[int index]
		{
			get;
		}
	}

	 
	public interface IOutlookUserProperty
	{
		public string Name
		{
			get;
		}
	}
}
