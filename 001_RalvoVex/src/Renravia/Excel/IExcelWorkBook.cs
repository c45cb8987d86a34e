namespace Renravia.Excel
{
    /// <summary>
    /// Representa un libro de excel
    /// </summary>
    public interface IExcelWorkbook
    {
        /// <summary>
        /// Hojas de cálculo
        /// </summary>
        IExcelSheets Worksheets { get; }
        /// <summary>
        /// Hojas del libro
        /// </summary>
        IExcelSheets Sheets { get; }
        /// <summary>
        /// Hoja actual
        /// </summary>
        IExcelWorksheet ActiveSheet { get;  }
        /// <summary>
        /// Aplicación
        /// </summary>
        IExcelApplication Application { get; }
        /// <summary>
        /// Activa el libro
        /// </summary>
        void Activate();
        /// <summary>
        /// Cierra el libro
        /// </summary>
        /// <param name="saveChanges">Indica si las modificacionar hechas deben ser guardadas</param>
        void Close(bool saveChanges = false);
        /// <summary>
        /// Protege el libro
        /// </summary>
        void Protect();
        /// <summary>
        /// Guarda con un nuevo nombre o formato
        /// </summary>
        /// <param name="name">Nuevo nombre</param>
        /// <param name="options">Opcionesde guardado</param>
        void SaveAs(string name, int options = 0);
    }
}
