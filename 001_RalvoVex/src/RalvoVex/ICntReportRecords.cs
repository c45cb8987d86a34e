/*
 * Declares an enumerable record list. Add takes no arguments and returns the record, while
 * InsertAt and RemoveAt work by index.
 */
using System.Collections.Generic;

namespace RalvoVex;

public interface ICntReportRecords : IEnumerable<ICntReportRecord>
{
  ICntReportRecord Add();

  void InsertAt(int index, ICntReportRecord record);

  int Count { get; }

  void DeleteAll();

  void RemoveAt(int index);

  ICntReportRecord this[int index] { get; }
}
