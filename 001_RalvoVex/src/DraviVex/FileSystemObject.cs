/*
 * Implements IFileSystemObject over System.IO. File and folder operations delegate to File,
 * Directory and Path, while text files go through the nested FileStreamWrapper, which maps IOMode
 * to a FileMode and keeps either a reader or a writer over one FileStream. GetFile and GetFolder
 * copy file metadata into read-only File objects, and Folder wraps them in a VB6-style collection.
 * Callers must Close a text stream to flush it and release the file.
 */
using System;
using System.IO;
using System.Text;
namespace DraviVex
{
    public class FileSystemObject : IFileSystemObject
    {
        /// <summary>
        /// With overwrite true an existing destination is replaced; with false, File.Copy throws
        /// IOException if the destination exists.
        /// </summary>
        public void CopyFile(string source, string destination, bool overwrite = true)
        {
            System.IO.File.Copy(source, destination, overwrite);
        }

        public bool CreateFolder(string path)
        {
            try
            {
                // CreateDirectory also creates missing parent folders and succeeds when the folder
                // already exists, so both cases return true.
                Directory.CreateDirectory(path);
                return true;
            }
            catch (Exception e2)
            {
                // Failures are traced through the connection's tracer and reported as false
                // instead of being thrown.
                GalmeTix.Current.GetService<TorvoDex.IConexion>().Tr.Trace(TorvoDex.TracerOrigen.TError, aou.atu.ug(), aou.atu.uH(), 0, e2.Message, false);
                return false;
            }
        }

        /// <summary>
        /// Both CreateTextFile overloads open in ForWriting mode, which Inicializa maps to
        /// FileMode.CreateNew.
        /// </summary>
        public ITextStream CreateTextFile(string path, bool overwrite = true)
        {
            return OpenTextFile(path, IOMode.ForWriting, true);
        }

        public ITextStream CreateTextFile(string path, Encoding code, bool overwrite = true)
        {
            return OpenTextFile(path, IOMode.ForWriting, code, true);
        }

        public void DeleteFile(string path)
        {
            System.IO.File.Delete(path);
        }

        public bool FileExists(string path)
        {
            return System.IO.File.Exists(path);
        }

        public bool FolderExists(string path)
        {
            return Directory.Exists(path);
        }

        public string GetAbsolutePathName(string filePath)
        {
            return System.IO.Path.GetFullPath(filePath);
        }

        public string GetBaseName(string path)
        {
            return System.IO.Path.GetFileNameWithoutExtension(path);
        }

        public string GetExtensionName(string path)
        {
            string extension = System.IO.Path.GetExtension(path);
            // Example: "C:\a\b.txt" gives ".txt", returned as "txt"; "b" has no extension and
            // returns an empty string.
            return string.IsNullOrEmpty(extension) ? string.Empty : extension.Substring(1);
        }

        public IFile GetFile(string path)
        {
            FileInfo fileInfo = new FileInfo(path);
            // The file's last write time is passed into DateLastModified.
            return new File(fileInfo.FullName, fileInfo.Name, fileInfo.LastWriteTime);
        }

        public string GetFileName(string path)
        {
            return System.IO.Path.GetFileName(path);
        }

        public IFolder GetFolder(string path)
        {
            IVB6Collection<IFile> archivos = new VB6Collection<IFile>();

            // Directory.GetFiles lists only the files directly in path; subfolders and their
            // contents are not included.
            foreach (var item in Directory.GetFiles(path))
            {
                var fileInfo = new FileInfo(item);
                File archivo = new File(fileInfo.FullName, fileInfo.Name, fileInfo.LastWriteTime);
                archivos.Add(archivo);
            }
            return new Folder(archivos);
        }

        public string GetParentFolderName(string path)
        {
            return Directory.GetParent(path).FullName;
        }

        public void MoveFile(string source, string destination, bool overwrite = false)
        {
            // The two-argument File.Move throws if the destination exists, so overwrite deletes it
            // first; with overwrite false, an existing destination makes the move throw.
            if (overwrite && System.IO.File.Exists(destination)) System.IO.File.Delete(destination);
            System.IO.File.Move(source, destination);
        }

        /// <summary>
        /// Without an encoding, Inicializa falls back to Encoding.Default.
        /// </summary>
        public ITextStream OpenTextFile(string path, IOMode mode, bool create = false)
        {
            return new FileStreamWrapper(path, mode);
        }

        public ITextStream OpenTextFile(string path, IOMode mode, Encoding code, bool create = false)
        {
            return new FileStreamWrapper(path, mode, code);
        }

        /// <summary>
        /// Wraps one FileStream plus exactly one of a StreamReader or StreamWriter, chosen by the
        /// mode.
        /// </summary>
        class FileStreamWrapper : ITextStream
        {
            string _path = null;
            IOMode _mode;
            FileStream _fs = null;
            StreamReader _sr = null;
            StreamWriter _sw = null;
            internal FileStreamWrapper(string path, IOMode mode)
            {
                this.Inicializa(path, mode, null);
            }
            internal FileStreamWrapper(string path, IOMode mode, Encoding encoding)
            {
                this.Inicializa(path, mode, encoding);
            }
            private void Inicializa(string path, IOMode mode, Encoding encoding = null!)
            {
                _path = path;
                _mode = mode;
                if (encoding == null)
                {
                    // When no encoding is given, the system's default code page is used for both
                    // reading and writing.
                    encoding = Encoding.Default;
                }
                FileMode fm;
                switch (mode)
                {
                    case IOMode.ForReading:
                        fm = FileMode.Open;
                        break;
                    case IOMode.ForWriting:
                        // CreateNew throws IOException if the file already exists, so writing mode
                        // never truncates an existing file.
                        fm = FileMode.CreateNew;
                        break;
                    case IOMode.ForAppending:
                        // Append creates the file if it is missing and positions at its end; a
                        // stream opened this way is write-only.
                        fm = FileMode.Append;
                        break;
                    // Any other mode value is treated as reading.
                    default:
                        fm = FileMode.Open;
                        break;
                }
                _fs = new FileStream(path, fm);
                // Only FileMode.Open gets a reader; both writing modes get a writer.
                if (fm == FileMode.Open)
                {
                    _sr = new StreamReader(_fs, encoding);
                }
                else
                {
                    _sw = new StreamWriter(_fs, encoding);
                }
            }
            /// <summary>
            /// Always true in the writing modes, since they have no reader.
            /// </summary>
            public bool AtEndOfStream => _sr == null || _sr.EndOfStream;

            /// <summary>
            /// The writer is closed before the FileStream, so its buffered text is flushed while
            /// the stream is still open.
            /// </summary>
            public void Close()
            {
                if (_sr != null)
                {
                    _sr.Close();
                }
                if (_sw != null)
                {
                    _sw.Close();
                }
                _fs.Close();
                _fs.Dispose();
            }

            public string ReadLine()
            {
                // Only valid on a stream opened for reading; at end of file StreamReader.ReadLine
                // returns null.
                return _sr.ReadLine()!;
            }

            public void Write(string text)
            {
                // Write and WriteLine are only valid in the writing modes, where _sw exists.
                _sw.Write(text);
            }

            public void WriteLine(string text)
            {
                _sw.WriteLine(text);
            }
        }

        /// <summary>
        /// Exposes only the file list; Path throws NotSupportedException.
        /// </summary>
        class Folder : IFolder
        {
            private IVB6Collection<IFile> _files;
            internal Folder(IVB6Collection<IFile> files)
            {
                _files = files;
            }
            public IVB6Collection<IFile> Files => _files;

            public string Path => throw new NotSupportedException();
        }
        /// <summary>
        /// Immutable snapshot of one file's path, name and last write time; ParentFolder throws
        /// NotSupportedException.
        /// </summary>
        class File : IFile
        {
            public File(string path, string name, DateTime dateLastModofied)
            {
                Path = path;
                Name = name;
                DateLastModified = dateLastModofied;
            }
            public string Path { get; private set; }

            public string Name { get; private set; }

            public DateTime DateLastModified { get; private set; }

            public IFolder ParentFolder => throw new NotSupportedException();
        }
    }
}
