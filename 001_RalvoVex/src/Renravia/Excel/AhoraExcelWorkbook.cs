namespace Renravia.Excel
{
    internal class AhoraExcelWorkbook : IExcelWorkbook
    {
        /// <summary>
        /// Obtiene un objeto que representa el libro de ecxel
        /// </summary>
        protected dynamic _workbook;
        /// <summary>
        /// Crea un libro
        /// </summary>
        /// <param name="woorkbook"></param>
        public AhoraExcelWorkbook(object woorkbook)
        {
            // The object is stored untyped and every member is resolved at run time, so a wrong
            // object fails only when a member is first used.
            _workbook = woorkbook;
        }
        /// <summary>
        /// Obtiene las hojas
        /// </summary>
        public IExcelSheets Worksheets
        {
            get
            {
                // Each read builds a new wrapper around the current collection.
                return new DraviVex.Php.ExcelSheets(_workbook.Worksheets);
            }
        }
        /// <summary>
        /// Obtiene las hojas
        /// </summary>
        public IExcelSheets Sheets
        {
            get
            {
                // Sheets wraps the same Worksheets collection as the Worksheets property, so both
                // return equal contents.
                return new DraviVex.Php.ExcelSheets(_workbook.Worksheets);
            }
        }

        /// <summary>
        /// OBtienes  la hoja activa
        /// </summary>
        public IExcelWorksheet ActiveSheet
        {
            get
            {
                return new InterpreteAIS.ExcelWorksheetWrapper(_workbook.ActiveSheet);
            }
        }
        /// <summary>
        /// Obtiene la aplicación 
        /// </summary>
        public IExcelApplication Application
        {
            get
            {
                return new ExcelApplication(_workbook.Application);
            }
        }
        /// <summary>
        /// Activa la ventana del libro
        /// </summary>
        public void Activate()
        {
            _workbook.Activate();
        }
        /// <summary>
        /// Cierra el libro
        /// </summary>
        /// <param name="saveChanges">Indica si se guardan los cambios o no</param>
        public void Close(bool saveChanges = false)
        {
            // With the default false, unsaved changes are discarded on close.
            _workbook.Close(saveChanges);
        }
        /// <summary>
        /// Protege el libro
        /// </summary>
        public void Protect()
        {
            _workbook.Protect();
        }
        /// <summary>
        /// Guarda el archivo con otro nombre y formato
        /// </summary>
        /// <param name="options">Opciones de guardado</param>
        /// <param name="name">Nuevo nombre</param>
        public void SaveAs(string name, int options)
        {
            // options 0 is the interface default, so SaveAs is called with only the Filename named
            // argument and the host picks the file format; any other value is passed positionally
            // as the second argument, which the host reads as the file format.
            if (options == 0)
                _workbook.SaveAs(Filename: name);
            else
                _workbook.SaveAs(name, options);
        }
    }
}
