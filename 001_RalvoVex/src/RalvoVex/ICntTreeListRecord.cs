/*
 * Declares a tree list record that holds items and links to its ParentRecord. It has Childs and
 * Records as two separate collections, Populate from a DataTable, an Expanded flag and a Valor
 * Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace RalvoVex;

public interface ICntTreeListRecord : IEnumerable<ICntTreeListRecordItem>
{
  void Populate(DataTable dt);

  ICntTreeListRecordItem AddItem(DraviVex.Valor value);

  ICntTreeListRecords Childs { get; }

  ICntTreeListRecords Records { get; }

  ICntTreeListRecordItem this[int index] { get; }

  bool Expanded { get; set; }

  int Index { get; }

  int ItemCount { get; }

  ICntTreeListRecord ParentRecord { get; }

  DraviVex.Valor Tag { get; set; }
}
