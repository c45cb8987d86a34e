using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace RalvoVex
{
    /// <summary>
    /// Drag data from a mail client, whose attachments come as virtual files: the names in
    /// "FileGroupDescriptor" and the bytes in "FileContents", one medium per file, read through the
    /// COM data object with the file's index. GetData("FileContents") gives one MemoryStream per
    /// file; any other format is read as Windows Forms reads it.
    /// </summary>
    internal class OutlookDataObject
    {
        private readonly System.Windows.Forms.IDataObject datos;

        public OutlookDataObject(System.Windows.Forms.IDataObject datos)
        {
            this.datos = datos;
        }

        public object GetData(string formato)
        {
            if (formato != "FileContents" || !(datos is System.Runtime.InteropServices.ComTypes.IDataObject com))
            {
                return datos.GetData(formato);
            }
            // The descriptor starts with the number of files it describes.
            int cuenta = datos.GetData("FileGroupDescriptor") is MemoryStream descriptor ? new BinaryReader(descriptor).ReadInt32() : 0;
            MemoryStream[] contenidos = new MemoryStream[cuenta];
            for (int i = 0; i < cuenta; i++)
            {
                FORMATETC formatoCom = new FORMATETC
                {
                    cfFormat = (short)DataFormats.GetFormat(formato).Id,
                    dwAspect = DVASPECT.DVASPECT_CONTENT,
                    lindex = i,
                    ptd = IntPtr.Zero,
                    tymed = TYMED.TYMED_ISTREAM | TYMED.TYMED_HGLOBAL
                };
                com.GetData(ref formatoCom, out STGMEDIUM medio);
                try
                {
                    contenidos[i] = Leer(medio);
                }
                finally
                {
                    ReleaseStgMedium(ref medio);
                }
            }
            return contenidos;
        }

        private static MemoryStream Leer(STGMEDIUM medio)
        {
            if (medio.tymed == TYMED.TYMED_ISTREAM)
            {
                IStream flujo = (IStream)Marshal.GetObjectForIUnknown(medio.unionmember);
                flujo.Stat(out System.Runtime.InteropServices.ComTypes.STATSTG estado, 1);
                byte[] bytes = new byte[estado.cbSize];
                flujo.Read(bytes, bytes.Length, IntPtr.Zero);
                Marshal.ReleaseComObject(flujo);
                return new MemoryStream(bytes);
            }
            IntPtr puntero = GlobalLock(medio.unionmember);
            try
            {
                byte[] bytes = new byte[(int)GlobalSize(medio.unionmember)];
                Marshal.Copy(puntero, bytes, 0, bytes.Length);
                return new MemoryStream(bytes);
            }
            finally
            {
                GlobalUnlock(medio.unionmember);
            }
        }

        [DllImport("ole32.dll")]
        private static extern void ReleaseStgMedium(ref STGMEDIUM medio);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr memoria);

        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr memoria);

        [DllImport("kernel32.dll")]
        private static extern UIntPtr GlobalSize(IntPtr memoria);
    }
}
