/*
 * Represents one resource row of the Gantt chart and creates time blocks on it. AddBlock turns a
 * position and a length into start and end times counted from the parent's startDate. It tags each
 * block with this item's index as OwnerId and registers it in the parent's block list.
 */
using System;
using System.Data;
using DraviVex;

namespace RalvoVex
{
	public class CntGanttItem : ICntGanttItem
	{
		private CntGantt parentControl;

		internal DataRow dataRow;

		private string tag;

		private Valor itemValue;

		private int index;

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

		public Valor Value
		{
			get
			{
				return itemValue;
			}
			set
			{
				itemValue = value;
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

		public CntGanttItem(CntGantt controlPadre, int index)
		{
			parentControl = controlPadre;
			SetIndex(index);
		}

		public ICntGanttRecord Record
		{
			get
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
		}

		public ICntGanttBlock AddBlock(bool isKey, int position, int length)
		{
			DateTime dateTime = parentControl.startDate;
			CntGanttBlock cntGanttBlock = new CntGanttBlock(parentControl);
			// In calendar mode the units are hours from startDate: position 3 with length 2 runs
			// from startDate+3h to startDate+5h.
			if (parentControl.CalendarMode)
			{
				cntGanttBlock.StartTime = dateTime.AddHours(position);
				cntGanttBlock.EndTime = cntGanttBlock.StartTime.AddHours(length);
				cntGanttBlock.OwnerId = GetIndex().ToString();
				// Setting Color goes through the block's setter, so each new block triggers a
				// layout refresh unless the parent's layout is suspended.
				cntGanttBlock.Color = System.Drawing.Color.Transparent;
				cntGanttBlock.Position = position;
			}
			else
			{
				// Otherwise the units are days and position is one-based: position 1 with length 2
				// runs from startDate itself to two days later.
				cntGanttBlock.StartTime = dateTime.AddDays(position - 1);
				cntGanttBlock.EndTime = cntGanttBlock.StartTime.AddDays(length);
				cntGanttBlock.OwnerId = GetIndex().ToString();
				cntGanttBlock.Color = System.Drawing.Color.Transparent;
				cntGanttBlock.Position = position;
			}
			parentControl.blocks.Add(cntGanttBlock);
			parentControl.appointmentId++;
			return cntGanttBlock;
		}

		internal void PrepareColumn(int pColumn)
		{
			_ = dataRow.Table.Columns[Const.gttr_pp + pColumn];
		}
	}
}
