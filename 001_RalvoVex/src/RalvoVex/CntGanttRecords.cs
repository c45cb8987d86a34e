/*
 * Holds the chart's records in a list and hands out new ones through Add. Each record takes its
 * index from the count at creation, and ContainsIndex searches by that stored index. The
 * collection's ICntGanttRows side throws InvalidOperationException from its indexer, from Row and
 * from its enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RalvoVex
{
	public class CntGanttRecords : List<CntGanttRecord>, ICntGanttRecords, IEnumerable<ICntGanttRecord>, IEnumerable, ICntGanttRows, IEnumerable<ICntGanttRow>
	{
		private CntGantt parentControl;

		ICntGanttRow ICntGanttRows.this[int index] => throw new InvalidOperationException(aou.atu.ri());

		public CntGanttRecords(CntGantt controlPadre)
		{
			parentControl = controlPadre;
		}

		public ICntGanttRecord Add()
		{
			CntGanttRecord cntGanttRecord = new CntGanttRecord(parentControl);
			Add(cntGanttRecord);
			return cntGanttRecord;
		}

		public void DeleteAll()
		{
			Clear();
		}

		public new IEnumerator<ICntGanttRecord> GetEnumerator()
		{
			return (IEnumerator<ICntGanttRecord>)base.GetEnumerator();
		}

		public ICntGanttRecord Record(int index)
		{
			return base[index];
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		internal bool ContainsIndex(int index)
		{
			// This compares stored indexes, not list positions. The two can differ once records
			// are removed, because indexes are never renumbered.
			foreach (ICntGanttRecord item in this)
			{
				if (((CntGanttRecord)item).GetIndex() == index)
				{
					return true;
				}
			}
			return false;
		}

		public ICntGanttRow Row(int index)
		{
			throw new InvalidOperationException(aou.atu.ri());
		}

		IEnumerator<ICntGanttRow> IEnumerable<ICntGanttRow>.GetEnumerator()
		{
			throw new InvalidOperationException(aou.atu.ri());
		}
	}
}
