/*
 * Wraps Microsoft.VisualBasic.FileSystem, mapping VbFileAttribute onto VB's FileAttribute by a
 * numeric cast. Dir adds a shortcut for existing directories and replaces a null result with
 * A.U.c(). FreeFile hands out file numbers that LOF, EOF and Input then use, so a file must be
 * opened under that number before those calls.
 */
using System.IO;

namespace DraviVex.VBA
{
    public class FileSystem
    {
		#region Dir
        /// <summary>
        /// Directory Method
        /// </summary>
        public static string Dir(Valor PathName = null, VbFileAttribute attribute = VbFileAttribute.vbNormal)
        {
            // With the directory flag set and an existing directory, the path itself is returned
            // and VB enumeration is skipped.
            if ((attribute & VbFileAttribute.vbDirectory) == VbFileAttribute.vbDirectory && Directory.Exists(PathName))
            {
                return (string)PathName;
            }
            // The cast assumes VbFileAttribute flags have the same values as FileAttribute.
            Microsoft.VisualBasic.FileAttribute fileAttribute = (Microsoft.VisualBasic.FileAttribute)attribute;
            if (PathName is null)
            {
                // VB Dir with no arguments continues the enumeration begun by an earlier call with
                // a pattern.
                string dir = Microsoft.VisualBasic.FileSystem.Dir();
                if (dir == null)
                {
                    return A.U.c();
                }

                return dir;
            }
            else
            {
                // A PathName equal to A.U.c() returns that value without calling VB Dir.
                if (PathName != A.U.c())
                {

                    return Microsoft.VisualBasic.FileSystem.Dir(PathName, fileAttribute);
                }

                return A.U.c();
            }
        }
        #endregion

        #region FreeFile

        public static int FreeFile()
        {
            return Microsoft.VisualBasic.FileSystem.FreeFile();
        }
        #endregion

        #region GetAttr

        public static VbFileAttribute GetAttr(string PathName)
        {
            return (VbFileAttribute)Microsoft.VisualBasic.FileSystem.GetAttr(PathName);
        }
        #endregion

        #region LOF
        public static int LOF(int FileNumber)
        {
            // The byte length comes back as long and is narrowed to int.
            return (int)Microsoft.VisualBasic.FileSystem.LOF(FileNumber);
        }
        #endregion

        #region FileLen

        public static int FileLen(string PathName)
        {
            return (int)Microsoft.VisualBasic.FileSystem.FileLen(PathName);
        }
        #endregion

        #region EOF
        public static bool EOF(int fileNumber)
        {
            return Microsoft.VisualBasic.FileSystem.EOF(fileNumber);
        }
        #endregion

        #region Input
        public static string Input(int fileNumber)
        {
            string data = null;
            // VB fills data through the ref argument with the next field read from the open file.
            Microsoft.VisualBasic.FileSystem.Input(fileNumber, ref data);
            return data;
        }
        #endregion

        #region MkDir
        /// <summary>
        /// Método MkDir
        /// </summary>
        public static void MkDir(string path)
        {
            Microsoft.VisualBasic.FileSystem.MkDir(path);
        }
        #endregion
    }
}
