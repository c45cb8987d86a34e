/*
 * Declares an enumerable row list in which FindRowInTree maps a record to its row.
 */
using System.Collections.Generic;

namespace RalvoVex;

public interface ICntTreeListRows : IEnumerable<ICntTreeListRow>
{
  int Count { get; }

  ICntTreeListRow this[int index] { get; }

  ICntTreeListRow FindRowInTree(ICntTreeListRecord record);
}
