using System;
using System.Collections;
using System.Collections.Generic;

namespace RalvoVex
{
	public class CntGanttColumns : ICntGanttColumns, IEnumerable<ICntGanttColumn>, IEnumerable
	{
		private CntGantt parentControl;

		public ICntGanttColumn this[int index] => (ICntGanttColumn)parentControl.GetResourcesTree().Columns[index];

		public int Count => parentControl.GetResourcesTree().Columns.Count;

		public CntGanttColumns(CntGantt controlPadre)
		{
			parentControl = controlPadre;
		}

		/// <summary>
		/// The field name comes from the prefix plus the index, so two columns with the same index
		/// would share one data-table column. In that case DataTable.Columns.Add throws a
		/// duplicate-name error after the tree column has already been added; DeleteAll frees the
		/// names again.
		/// </summary>
		public ICntGanttColumn Add(int index, string caption, int width, bool resizable)
		{
			CntGanttColumn cntGanttColumn = new CntGanttColumn(parentControl);
			string fieldName = aou.atu.iB() + index;
			cntGanttColumn.Index = index;
			cntGanttColumn.Caption = caption;
			cntGanttColumn.Width = width;
			cntGanttColumn.FieldName = fieldName;
			cntGanttColumn.Resizable = resizable;
			cntGanttColumn.FieldNameSort = fieldName;
			// Columns with the empty caption are added but are not made visible.
			if (caption != aou.atu.c())
			{
				cntGanttColumn.VisibleIndex = index;
				cntGanttColumn.Visible = true;
			}
			parentControl.GetResourcesTree().Columns.Add(cntGanttColumn);
			parentControl.resourceTable.Columns.Add(fieldName);
			return cntGanttColumn;
		}

		public void DeleteAll()
		{
			// Each tree column's data-table column goes with it, so the same indexes can be added
			// again.
			foreach (var columna in parentControl.GetResourcesTree().Columns)
			{
				parentControl.resourceTable.Columns.Remove(columna.FieldName);
			}
			parentControl.GetResourcesTree().Columns.Clear();
		}

		public IEnumerator<ICntGanttColumn> GetEnumerator()
		{
			return parentControl.GetResourcesTree().Columns.Cast<ICntGanttColumn>().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
