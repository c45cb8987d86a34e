/*
 * Declares an enumerable record list. Add takes no arguments and returns the record, while
 * InsertAt and RemoveAt work by index.
 */
using System.Collections.Generic;

namespace RalvoVex;

public interface ICntTreeListRecords : IEnumerable<ICntTreeListRecord>
{
  ICntTreeListRecord Add();

  void InsertAt(int index, ICntTreeListRecord record);

  int Count { get; }

  void DeleteAll();

  void RemoveAt(int index);

  ICntTreeListRecord this[int index] { get; }
}
