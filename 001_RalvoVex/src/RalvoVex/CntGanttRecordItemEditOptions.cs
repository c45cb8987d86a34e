/*
 * Links a column's edit options to its parent control and column. Every property and both button
 * methods throw InvalidOperationException, so the object can be held and passed around, but none
 * of its settings can be read or changed.
 */
using System;

namespace RalvoVex
{
	public class CntGanttRecordItemEditOptions : ICntGanttRecordItemEditOptions
	{
		private CntGantt parentControl;

		private CntGanttColumn parentColumn;

		public ICntReportRecordItemConstraints Constraints => throw new InvalidOperationException(aou.atu.ri());

		public bool SelectTextOnEdit
		{
			get
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
			set
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
		}

		public bool AllowEdit
		{
			get
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
			set
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
		}

		public bool ConstraintEdit
		{
			get
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
			set
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
		}

		/// <summary>
		/// Each CntGanttColumn constructor creates one of these and passes itself as the parent
		/// column.
		/// </summary>
		public CntGanttRecordItemEditOptions(CntGantt pControlPadre, CntGanttColumn columnaPadre)
		{
			parentControl = pControlPadre;
			parentColumn = columnaPadre;
		}

		public void AddComboButton(bool inside = false)
		{
			throw new InvalidOperationException(aou.atu.ri());
		}

		public void AddExpandButton()
		{
			throw new InvalidOperationException(aou.atu.ri());
		}
	}
}
