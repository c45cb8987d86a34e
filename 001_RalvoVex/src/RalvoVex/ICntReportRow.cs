/*
 * Declares a displayed row that points to its record, with Selected, Index and EnsureVisible.
 */
using System;

namespace RalvoVex;

public interface ICntReportRow
{
  void EnsureVisible();

  ICntReportRecord Record { get; }

  bool Selected { get; set; }

  int Index { get; }
}
