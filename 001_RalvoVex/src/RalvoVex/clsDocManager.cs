using DraviVex;
using DrariNo;

namespace RalvoVex
{
    /// <summary>
    /// The files dropped on an object link (EnlaceObjetos) to be attached to the document object:
    /// Files lists the paths of the dropped files, one-based. Mail items that carry no paths give
    /// an empty list. The control and the document say where the drop is going; the files are
    /// attached by the caller.
    /// </summary>
    internal class clsDocManager
    {
        public clsDocManager(IDataObject datos, Control propietario, IDoc documento, bool recursivo)
        {
            if (datos.GetData(DataFormats.FileDrop) is string[] rutas)
            {
                foreach (string ruta in rutas)
                {
                    if (File.Exists(ruta))
                    {
                        Files.Add(ruta);
                    }
                    else if (recursivo && Directory.Exists(ruta))
                    {
                        foreach (string fichero in Directory.GetFiles(ruta, "*", SearchOption.AllDirectories))
                        {
                            Files.Add(fichero);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paths of the dropped files (a dropped folder counts only when recursivo was given).
        /// </summary>
        public VB6Collection<string> Files { get; } = new VB6Collection<string>();
    }
}
