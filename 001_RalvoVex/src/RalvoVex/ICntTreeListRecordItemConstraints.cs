/*
 * Declares an enumerable list of caption and data pairs with count, index access, Add and
 * DeleteAll.
 */
using System.Collections.Generic;

namespace RalvoVex;

public interface ICntTreeListRecordItemConstraints : IEnumerable<ICntTreeListRecordItemConstraint>
{
  int Count { get; }

  ICntTreeListRecordItemConstraint this[int index] { get; }

  void Add(string caption, int data);

  void DeleteAll();
}
