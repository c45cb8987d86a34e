/*
 * Adapts a late-bound COM QueryTables collection to IExcelQueryTableCollection by calling its Add,
 * Count and Item members through reflection InvokeMember. Each query table that comes back is
 * wrapped in a new ExcelQueryTableWrapper, and Dispose passes the held reference to
 * ComUtils.Release.
 */
using System;
using Ahora.Automation.Excel;
using Renravia.Excel;

namespace InterpreteAIS
{
  //Envoltura de QueryTables
  class ExcelQueryTableCollectionWrapper : IExcelQueryTableCollection, IDisposable
  {
    internal object queryTables;

    public ExcelQueryTableCollectionWrapper(object queryTables)
    {
      this.queryTables = queryTables;
    }

    public IExcelQueryTable Add(Renravia.Excel.Connection Connection, IExcelRange Destination)
    {
      // A destination that is null or not an ExcelRangeWrapper leaves Dest null, so the literal
      // "$A" is sent as the destination argument instead of a COM range.
      var Dest = Destination as ExcelRangeWrapper;
      return new ExcelQueryTableWrapper(
        queryTables.GetType().InvokeMember("Add",
                      global::System.Reflection.BindingFlags.InvokeMethod,
                      null, queryTables, new object[] { Connection, Dest?.GetComObject() ?? "$A",
                      }));
    }

    #region IDisposable Support
    public void Dispose()
    {
      ComUtils.Release(queryTables);
    }
    #endregion

    public int Count => (int)queryTables.GetType().InvokeMember("Count",
                       global::System.Reflection.BindingFlags.GetProperty,
                       null, queryTables, null);

    public IExcelQueryTable Item(int Index) => new ExcelQueryTableWrapper(
        queryTables.GetType().InvokeMember("Item",
                      global::System.Reflection.BindingFlags.GetProperty,
                      null, queryTables, new object[] { Index }));
  }
}
