/*
 * CApp reports the running program's folder, executable name, title and version numbers. The Type
 * constructor reads them once from that type's assembly into fields. The parameterless constructor
 * leaves the fields unset, so each getter then falls back to Assembly.GetCallingAssembly() at call
 * time, and the answer depends on which assembly makes the call. hInstance is unrelated to the
 * assembly and returns the current thread's managed id.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DraviVex.VB
{
    /// <summary>
    /// App global
    /// </summary>
    public class CApp : IApp
    {
        /// <summary>
        /// Stays null under the parameterless constructor, which sends the Path getter to its
        /// fallback.
        /// </summary>
        readonly string path;
        /// <summary>
        /// Protected and not readonly, so a derived class can change it; an empty value makes Title
        /// fall back to the calling assembly's name.
        /// </summary>
        protected string title;
        private readonly string exeName;
        /// <summary>
        /// The version parts are nullable so an unset part is told apart from a real version number
        /// 0.
        /// </summary>
        readonly int? major;
        readonly int? minor;
        readonly int? revision;

        #region Constructor
        /// <summary>
        /// Constructor de CApp
        /// </summary>
        /// <param name="t">Tipo de App</param>
        public CApp(Type t)
        {
            // Every value below comes from this one assembly, so later reads never touch the
            // assembly again.
            Assembly a = t.Assembly;

            path = System.IO.Path.GetDirectoryName(a.Location);
            string name = System.IO.Path.GetFileName(a.Location);
            // The executable name is the file name cut just before the first occurrence of
            // A.U.M().
            exeName = name.Substring(0, name.IndexOf(A.U.M()));
            title = a.GetName().Name;
            // GetName() is called once per part, but each call reads the same assembly, so the
            // three parts agree.
            major = a.GetName().Version.Major;
            minor = a.GetName().Version.Minor;
            revision = a.GetName().Version.Revision;
        }

        /// <summary>
        /// Constructor e CApp
        /// </summary>
        public CApp()
        {

        }
        #endregion

        #region Path
        /// <summary>
        /// Ruta de la aplicación
        /// </summary>
        public string Path
        {
            get
            {
                // Null and empty both count as unset here.
                if (string.IsNullOrEmpty(path))
                {
                    // The fallback returns a directory, the same form as the stored path.
                    return System.IO.Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
                }
                else
                {
                    return path;
                }
            }
        }
        #endregion

        #region ExeName
        /// <summary>
        /// Nombre del ejecutable
        /// </summary>
        public string ExeName
        {
            get
            {
                // Only null triggers the fallback, so an empty exeName is returned as it is.
                if (exeName != null)
                {
                    return exeName;
                }
                else
                {
                    // The fallback cuts the calling assembly's file name at the same A.U.M() mark
                    // the constructor uses.
                    string fileName = System.IO.Path.GetFileName(Assembly.GetCallingAssembly().Location);
                    return fileName.Substring(0, fileName.IndexOf(A.U.M()));
                }
            }
        }
        #endregion

        #region Title
        /// <summary>
        /// Título del ejecutable(Cuando no exista muestra el nombre del Assembly)
        /// </summary>
        public string Title
        {
            get
            {
                // Null or empty both count as unset, so a derived class that clears title gets the
                // assembly name.
                if (string.IsNullOrEmpty(title))
                {
                    return Assembly.GetCallingAssembly().GetName().Name;
                }
                else
                {
                    return title;
                }
            }
        }
        #endregion

        #region Major
        /// <summary>
        /// Propiedad Major
        /// </summary>
        public int Major
        {
            get
            {
                // Unset only under the parameterless constructor; a stored 0 is returned as 0.
                if (!major.HasValue)
                {
                    return Assembly.GetCallingAssembly().GetName().Version.Major;
                }
                else
                {
                    return major.Value;
                }
            }
        }
        #endregion

        #region Minor
        /// <summary>
        /// Propiedad Minor
        /// </summary>
        public int Minor
        {
            get
            {
                if (!minor.HasValue)
                {
                    return Assembly.GetCallingAssembly().GetName().Version.Minor;
                }
                else
                {
                    return minor.Value;
                }
            }
        }
        #endregion

        #region Revision
        /// <summary>
        /// Revisión(Devuelve el revisión del assembly si no existe)
        /// </summary>
        public int Revision
        {
            get
            {
                if (!revision.HasValue)
                {
                    // The version read here belongs to whichever assembly called the getter.
                    var assemblyName = Assembly.GetCallingAssembly().GetName();
                    return assemblyName.Version.Revision;
                }
                else
                {
                    return revision.Value;
                }
            }
        }
        #endregion


        #region hInstance
        public int hInstance
        {
            get
            {
                // The value is the current thread's managed id, so it differs between threads.
                return Thread.CurrentThread.ManagedThreadId;
            }
        }
        #endregion
    }
}
