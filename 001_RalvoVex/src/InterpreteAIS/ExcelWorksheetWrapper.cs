/*
 * Exposes a COM worksheet object as IExcelWorksheet by forwarding each member to the COM member of
 * the same name through dynamic late binding. Query tables, columns and ranges come back in fresh
 * wrapper objects, and Copy takes the raw COM object out of another ExcelWorksheetWrapper.
 */
using Renravia.Excel;
using DraviVex;
using System;

namespace InterpreteAIS
{
    class ExcelWorksheetWrapper : global::Renravia.Excel.IExcelWorksheet
    {
        internal object comWorksheet;
        public ExcelWorksheetWrapper(object worksheet)
        {
            comWorksheet = worksheet;
        }

        /// <summary>
        /// Every read builds a new wrapper, and nothing is cached.
        /// </summary>
        public IExcelQueryTableCollection QueryTables => new global::a.ExcelQueryTableCollection((comWorksheet as dynamic).QueryTables);

        public string Name { get => (comWorksheet as dynamic).Name; set => (comWorksheet as dynamic).Name = value; }

        public void Activate() => (comWorksheet as dynamic).Activate();

        public IExcelColumn Columns(int index) => new global::a.ExcelColumn((comWorksheet as dynamic).Columns[index]);

        public void Delete() => (comWorksheet as dynamic).Delete();

        public IExcelRange get_Cells(Valor cell1, Valor cell2 = null)
        {
            var c1 = cell1.ToObject();
            // Without a second Valor, the indexer still gets two arguments, the second being null.
            object? c2 = cell2 is null ? null : cell2.ToObject();
            return new ExcelRange((comWorksheet as dynamic).Cells[c1, c2]);
        }

        public IExcelRange get_Range(string cell1, string? cell2 = null)
        {
            // A null cell2 picks the one-argument Range, as with "A1". Otherwise both strings are
            // passed, as with "A1" and "C3".
            if (cell2 == null)
                return new ExcelRange((comWorksheet as dynamic).Range[cell1]);
            else
                return new ExcelRange((comWorksheet as dynamic).Range[cell1, cell2]);
        }

        public void SaveAs(string path) => (comWorksheet as dynamic).SaveAs(path);

        public void Copy(IExcelWorksheet? aDespuesDe=null)
        {
            if (aDespuesDe == null) ((dynamic)comWorksheet).Copy();
            else
                ((dynamic)comWorksheet).Copy( Type.Missing, (aDespuesDe as ExcelWorksheetWrapper).comWorksheet);
        }

        public void Clear()
        {
            ((dynamic)comWorksheet).Cells.Clear();
        }
    }
}
