using System;

namespace Renravia.Excel
{
    /// <summary>
    /// Late-bound wrapper over the spreadsheet application: every member is resolved at run time on
    /// the COM object, and the workbooks and sheets it hands out are wrapped in turn. Built by the
    /// container it starts a new application; a workbook passes in the application it belongs to.
    /// </summary>
    public class ExcelApplication : IExcelApplication
    {
        private const string ProgId = "Excel.Application";

        protected dynamic objeto;

        public ExcelApplication()
        {
            // Passing true makes a missing ProgID throw here instead of handing a null type to
            // CreateInstance.
            objeto = Activator.CreateInstance(Type.GetTypeFromProgID(ProgId, true));
        }

        public ExcelApplication(object aplicacion)
        {
            objeto = aplicacion;
        }

        public bool Visible { get => objeto.Visible; set => objeto.Visible = value; }
        public int WindowState { get => objeto.WindowState; set => objeto.WindowState = value; }
        public bool DisplayAlerts { get => objeto.DisplayAlerts; set => objeto.DisplayAlerts = value; }

        public IExcelWorkbook ActiveWorkbook => new AhoraExcelWorkbook(objeto.ActiveWorkbook);
        public IExcelWorkbookCollection Workbooks => new DraviVex.Excel.ExcelWorkbookCollection(objeto.Workbooks);
        public IExcelSheets Worksheets => new DraviVex.Php.ExcelSheets(objeto.Worksheets);

        public void Quit() => objeto.Quit();

        /// <summary>
        /// Checks the registration only, without starting the application.
        /// </summary>
        public bool ExcelInstalado() => Type.GetTypeFromProgID(ProgId, false) != null;

        /// <summary>
        /// On a 64-bit system a 32-bit application is installed under the 32-bit program folder.
        /// </summary>
        public bool EsDe64Bits() =>
            Environment.Is64BitOperatingSystem &&
            !((string)objeto.Path).StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), StringComparison.OrdinalIgnoreCase);
    }
}
