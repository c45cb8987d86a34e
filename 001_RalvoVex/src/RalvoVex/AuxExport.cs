/*
 * Lets the user save a DevExpress grid's contents to a file chosen in a save dialog, then opens
 * that file. The lower-cased extension of the chosen path picks one of the grid control's export
 * calls. The written file is then launched through the shell so that the program associated with
 * it shows it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace RalvoVex
{
    public class AuxExport
    {
        /// <summary>
        /// Blocks on a modal dialog. Nothing is exported if the user cancels or leaves the name
        /// empty.
        /// </summary>
        public void ExportaGrid(GridView gridView, GridControl gridControl)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = "Excel (*.xlsx)|*.xlsx|Excel 97-2003 (*.xls)|*.xls|CSV (*.csv)|*.csv|txt (*.txt)|*.txt|rtf (*.rtf)|*.rtf|pdf (*.pdf)|*.pdf|mht (*.mht)|*.mht|html (*.html)|*.html|Word (*.docx)|*.docx";
            // Clearing the name makes a cancelled dialog leave FileName empty, which the check
            // below treats as no export.
            fileDialog.FileName = "";
            fileDialog.DefaultExt = ".xlsx";
            fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            fileDialog.ShowDialog();

            if (fileDialog.FileName != "")
            {

                // The user may type any extension. One outside these nine cases, such as
                // "data.json", writes nothing.
                switch (Path.GetExtension(fileDialog.FileName).ToLower())
                {
                    case ".xlsx": gridControl.ExportToXlsx(fileDialog.FileName);
                        break;
                    case ".xls": gridControl.ExportToXls(fileDialog.FileName);
                        break;
                    case ".csv": gridControl.ExportToCsv(fileDialog.FileName);
                        break;
                    case ".txt": gridControl.ExportToText(fileDialog.FileName);
                        break;
                    case ".rtf": gridControl.ExportToRtf(fileDialog.FileName);
                        break;
                    case ".pdf": gridControl.ExportToPdf(fileDialog.FileName);
                        break;
                    case ".mht": gridControl.ExportToMht(fileDialog.FileName);
                        break;
                    case ".html": gridControl.ExportToHtml(fileDialog.FileName);
                        break;
                    case ".docx": gridControl.ExportToDocx(fileDialog.FileName);
                        break;
                }

                var pi = new ProcessStartInfo();
                pi.FileName = fileDialog.FileName;
                pi.WorkingDirectory = Path.GetDirectoryName(fileDialog.FileName);
                // Shell execution opens the file with the program associated to its extension
                // rather than starting it as an executable.
                pi.UseShellExecute = true;
                // Launching happens only when a file exists at the chosen path afterwards.
                if (File.Exists(fileDialog.FileName)) Process.Start(pi);
            }
        }
    }
}
