/*
 * Common-dialog contract exposing file, colour, font and printer settings as properties, plus five
 * Show methods. Only ShowColor returns a DialogResult; the other four return void.
 */
using DraviVex;
using System.Drawing;
using System.Windows.Forms;

namespace RalvoVex
{

    public interface ICommonDialogUsuario:IControl,IControlFont
    {
        EAccionCD Action { get; set; }
        bool CancelError { get; set; }
        Color Color { get; set; }
        int Copies { get; set; }
        string DefaultExt { get; set; }
        string DialogTitle { get; set; }
        string FileName { get; set; }
        string FileTitle { get; set; }
        string Filter { get; set; }
        int FilterIndex { get; set; }
        FileOpenConstants Flags { get; set; }
        int FromPage { get; set; }
        string InitDir { get; set; }
        int Max { get; set; }
        int MaxFileSize { get; set; }
        int Min { get; set; }
        EPrinterOrientationConstants Orientation { get; set; }
        int ToPage { get; set; }

        DialogResult ShowColor();
        void ShowFont();
        void ShowOpen();
        void ShowPrinter();
        void ShowSave();
    }
}
