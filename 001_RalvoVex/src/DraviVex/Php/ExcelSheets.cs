/*
 * Wraps a late-bound worksheets collection so callers get IExcelWorksheet objects. The indexer and
 * Add wrap each native sheet in an ExcelWorksheetWrapper. Enumeration goes through
 * ExcelWorksheetsEnumerator, which walks the same dynamic collection by position. Every call on
 * the dynamic object is resolved at run time, so member names are not checked when compiling.
 */
using System.Collections.Generic;
using System.Reflection;
using Renravia.Excel;

namespace DraviVex.Php
{
    internal class ExcelSheets : IExcelSheets
    {
        protected dynamic worksheets;

        public ExcelSheets(dynamic worksheets)
        {
            this.worksheets = worksheets;
        }

        public IEnumerator<IExcelWorksheet> GetEnumerator()
        {
            return new ExcelWorksheetsEnumerator(this.worksheets);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public IExcelWorksheet this[DraviVex.Valor index]
        {
            get
            {
                // Numeric values index by position; anything else is converted to a string and
                // used as the sheet name.
                if (index.IsTrueNumeric())
                {
                    int num = (int)index;
                    return new InterpreteAIS.ExcelWorksheetWrapper(this.worksheets[num]);
                }
                else
                {
                    string name = (string)index;
                    return new InterpreteAIS.ExcelWorksheetWrapper(this.worksheets[name]);
                }
            }
        }

        public int Count
        {
            get { return this.worksheets.Count; }
        }

        public IExcelWorksheet Add(IExcelWorksheet sheet = null, IExcelWorksheet after = null)
        {
            // With no arguments the collection creates the sheet itself; when both arguments are
            // given, only sheet is used.
            if (sheet == null && after == null)
            {
                dynamic sheetsReference = this.worksheets.Add();
                return new InterpreteAIS.ExcelWorksheetWrapper(sheetsReference);
            }
            else if (sheet != null)
            {
                // Reads the wrapper's comWorksheet so the native object, not the wrapper, is
                // handed back to the collection.
                var native = (sheet as InterpreteAIS.ExcelWorksheetWrapper).comWorksheet;
                this.worksheets.Add(native);
                return sheet;
            }
            else if (after != null)
            {
                var native = (after as InterpreteAIS.ExcelWorksheetWrapper).comWorksheet;
                // Missing.Value fills the other optional positions so that the native sheet goes
                // in as the second argument.
                var sheetsReference = this.worksheets.Add(Missing.Value, native, Missing.Value, Missing.Value);
                return new InterpreteAIS.ExcelWorksheetWrapper(sheetsReference);
            }
            return null;
        }
    }

    internal class ExcelWorksheetsEnumerator : IEnumerator<IExcelWorksheet>
    {
        protected dynamic excelWorksheets;
        /// <summary>
        /// Starts at 0 because MoveNext increments before it tests, so the positions visited run
        /// from 1 to Count.
        /// </summary>
        private int position;

        internal ExcelWorksheetsEnumerator(dynamic excelWorksheets)
        {
            this.excelWorksheets = excelWorksheets;
            this.position = 0;
        }

        #region IEnumerator implementations

        public IExcelWorksheet Current
        {
            get
            {
                // Each read builds a new wrapper around the element at the current position.
                return new InterpreteAIS.ExcelWorksheetWrapper(this.excelWorksheets[position]);
            }
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return new InterpreteAIS.ExcelWorksheetWrapper(this.excelWorksheets[position]);
            }
        }

        public void Dispose()
        {
        }

        public bool MoveNext()
        {
            this.position++;
            // With a Count of 3, this returns true for positions 1, 2 and 3, and false at 4.
            if (this.position <= this.excelWorksheets.Count)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void Reset()
        {
            this.position = 0;
        }

        #endregion
    }
}
