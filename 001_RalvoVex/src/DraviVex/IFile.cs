/*
 * Read-only views of a file (path, name, modified time, parent folder) and of a folder's path and
 * files.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace DraviVex
{
	public interface IFile
	{
		string Path { get; }
		string Name { get; }
		DateTime DateLastModified { get; }
		IFolder ParentFolder { get; }
	}
	public interface IFolder
	{
		IVB6Collection<IFile> Files { get; }
		string Path { get; }
	}
}
