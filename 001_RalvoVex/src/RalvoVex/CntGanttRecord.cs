/*
 * Models one Gantt record as a list of column values, with a separate list of chart items added
 * through AddItemEx. The record's index is fixed when it is created and is never renumbered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraviVex;

namespace RalvoVex
{
	public class CntGanttRecord : List<CntGanttRecordItem>, ICntGanttRecord
	{
		private CntGantt parentControl;

		private Valor recordValue;

		private int index;

		private string tag;

		internal List<CntGanttItem> items = new List<CntGanttItem>();

		public ICntGanttItem this[int index] => throw new InvalidOperationException(aou.atu.ri());

		public string Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

		internal int GetIndex()
		{
			return index;
		}

		internal void SetIndex(int newIndex)
		{
			index = newIndex;
		}

		public CntGanttRecord(CntGantt controlPadre)
		{
			parentControl = controlPadre;
			// The index is the parent's record count before this record is appended, so records
			// added in turn get 0, 1, 2 and so on.
			SetIndex(controlPadre.Records.Count());
		}

		internal CntGanttRecordItem GetRecordItem(int itemIndex)
		{
			// Returns null instead of throwing when itemIndex is at or past the end.
			if (itemIndex < ToArray().Length)
			{
				return base[itemIndex];
			}
			return null;
		}

		public ICntGanttRecordItem AddItem(Valor value)
		{
			CntGanttRecordItem cntGanttRecordItem = new CntGanttRecordItem(parentControl);
			cntGanttRecordItem.Value = value;
			Add(cntGanttRecordItem);
			return cntGanttRecordItem;
		}

		public void AddItemEx(ICntGanttItem item)
		{
			// The cast throws InvalidCastException for any item that is not a CntGanttItem.
			items.Add((CntGanttItem)item);
		}
	}
}
