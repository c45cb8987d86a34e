/*
 * Creates and merges PDF files with PdfSharpCore. NuevoPdf saves a document with one blank page,
 * and AgregarPdf appends every page of a second file to a master file and saves the master in
 * place, optionally dropping its first page.
 */
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
namespace DraviVex
{
    /// <summary>
    /// Uso de lib: PdfSharpCore
    /// </summary>
    public class PDFSharp
    {
        public void NuevoPdf(string ruta)
        {
            var document = new PdfSharpCore.Pdf.PdfDocument();
            document.AddPage();
            document.Save(ruta);
        }

        public void AgregarPdf(string pathDocumentoMaestro, string ficheroAAgregar, bool borraPrimeraPagina = false)
        {
            try
            {
                PdfSharpCore.Pdf.PdfDocument outputDocument = PdfReader.Open(pathDocumentoMaestro);
                // Import mode lets the input's pages be copied into another document, while the
                // master opens for modification so it can be saved back to its own path.
                PdfDocument inputDocument = PdfReader.Open(ficheroAAgregar, PdfDocumentOpenMode.Import);
                var count = inputDocument.PageCount;
                for (int idx = 0; idx < count; idx++)
                {
                    PdfPage page = inputDocument.Pages[idx];
                    outputDocument.AddPage(page, PdfSharpCore.Pdf.AnnotationCopyingType.ShallowCopy);
                }
                if (borraPrimeraPagina)
                {
                    // Example: a one-page master from NuevoPdf plus a three-page file gives four
                    // pages, or three with borraPrimeraPagina.
                    outputDocument.Pages.RemoveAt(0);
                }
                outputDocument.Save(outputDocument.FullPath);
            }
            catch
            {
                throw;
            }
        }
    }
}
