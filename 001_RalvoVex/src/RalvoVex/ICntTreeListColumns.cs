/*
 * Declares an enumerable column list with one Add overload, count, index access and DeleteAll.
 */
using System.Collections.Generic;

namespace RalvoVex;

public interface ICntTreeListColumns : IEnumerable<ICntTreeListColumn>
{
  ICntTreeListColumn Add(int index, string caption, int width, bool resizable);

  int Count { get; }

  void DeleteAll();

  ICntTreeListColumn this[int index] { get; }
}
