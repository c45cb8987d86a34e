/*
 * Declares an enumerable list of record items, added from a Valor or as an existing item, with a
 * Valor Tag.
 */
using DraviVex;

using System;
using System.Collections.Generic;

namespace RalvoVex;

public interface ICntReportRecord : IEnumerable<ICntReportRecordItem>
{
  ICntReportRecordItem AddItem(Valor value);

  void AddItemEx(ICntReportRecordItem item);

  ICntReportRecordItem this[int index] { get; set; }

  int Index { get; }

  Valor Tag { get; set; }

  int ItemCount { get; }
}
