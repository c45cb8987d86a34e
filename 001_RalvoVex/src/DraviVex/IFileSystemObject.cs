/*
 * File system facade: existence checks, path splitting, creating, copying, moving and deleting,
 * and opening or creating text files as ITextStream, with an optional explicit Encoding.
 */
using System.Text;
using System.IO.Compression;

namespace DraviVex
{
	public interface IFileSystemObject
	{
		bool FolderExists(string path);
		bool FileExists(string path);
		string GetExtensionName(string path);
		bool CreateFolder(string path);
		IFile GetFile(string path);
		IFolder GetFolder(string path);
		void DeleteFile(string path);
		/// <summary>
		/// Copy and move default overwrite to false, while CreateTextFile below defaults it to
		/// true, so check which default applies before leaving the flag out.
		/// </summary>
		void CopyFile(string source, string destination, bool overwrite = false);
		void MoveFile(string source, string destination, bool overwrite = false);
		string GetParentFolderName(string path);
		string GetBaseName(string path);
		string GetFileName(string path);
		ITextStream OpenTextFile(string path, IOMode mode, bool create = false);
		ITextStream OpenTextFile(string path, IOMode mode, System.Text.Encoding code, bool create = false);
		ITextStream CreateTextFile(string path, bool overwrite  = true);
        ITextStream CreateTextFile(string path, System.Text.Encoding code, bool overwrite = true);
		string GetAbsolutePathName(string filePath);
	}
}
