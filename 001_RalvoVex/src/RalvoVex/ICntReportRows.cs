/*
 * Declares an enumerable row list in which FindRow maps a record to the row that shows it.
 */
using System.Collections.Generic;

namespace RalvoVex;

public interface ICntReportRows : IEnumerable<ICntReportRow>
{
  int Count { get; }

  void DeleteAll();

  ICntReportRow this[int index] { get; }

  ICntReportRow FindRow(ICntReportRecord record);
}
