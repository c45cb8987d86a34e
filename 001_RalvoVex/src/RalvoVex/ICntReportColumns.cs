/*
 * Declares an enumerable column list with count, index access and bulk delete. It has two Add
 * overloads, and the second also takes a column Type.
 */
using System;
using System.Collections.Generic;

namespace RalvoVex;

public interface ICntReportColumns : IEnumerable<ICntReportColumn>
{
  ICntReportColumn Add(int index, string caption, int width, bool resizable);

  ICntReportColumn Add(int index, string caption, int width, bool resizable, Type type);

  int Count { get; }

  void DeleteAll();

  ICntReportColumn this[int index] { get; }
}
