/*
 * Adapts a DevExpress resource-tree column to the ICntGanttColumn interface. Most properties
 * translate to the column's OptionsColumn flags or appearance settings rather than keeping their
 * own state, so reading them reflects the tree column. Index and Key are plain fields. Each column
 * owns one edit-options object, created in the constructor.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraTreeList.Columns;

namespace RalvoVex
{
	public class CntGanttColumn : ResourceTreeColumn, ICntGanttColumn
	{
		private CntGantt parentControl;

		private CntGanttRecordItemEditOptions editOptions;

		private int index;

		private string key;

		public XTPColumnAlignment Alignment
		{
			get
			{
				// Only Center and Far have their own results; Near, Default or any other alignment
				// reads back as left.
				switch (base.AppearanceCell.TextOptions.HAlignment)
				{
				case HorzAlignment.Center:
					return XTPColumnAlignment.xtpAlignmentCenter;
				case HorzAlignment.Far:
					return XTPColumnAlignment.xtpAlignmentRight;
				default:
					return XTPColumnAlignment.xtpAlignmentLeft;
				}
			}
			set
			{
				// Any value other than center or right, left included, writes Near, so setting
				// left and reading it back returns left.
				if (value != XTPColumnAlignment.xtpAlignmentCenter)
				{
					if (value == XTPColumnAlignment.xtpAlignmentRight)
					{
						base.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
					}
					else
					{
						base.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
					}
				}
				else
				{
					base.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
				}
			}
		}

		/// <summary>
		/// Maps to the tree's AllowMove option for this column; no separate drag flag is stored.
		/// </summary>
		public bool AllowDrag
		{
			get
			{
				return base.OptionsColumn.AllowMove;
			}
			set
			{
				base.OptionsColumn.AllowMove = value;
			}
		}

		public bool AutoSize
		{
			get
			{
				return !base.OptionsColumn.FixedWidth;
			}
			set
			{
				base.OptionsColumn.FixedWidth = !value;
			}
		}

		public bool Editable
		{
			get
			{
				return base.OptionsColumn.AllowEdit;
			}
			set
			{
				base.OptionsColumn.AllowEdit = value;
			}
		}

		public ICntGanttRecordItemEditOptions EditOptions => editOptions;

		/// <summary>
		/// Uses the same mapping as Alignment but on the header appearance, so cell and header
		/// alignment are set independently.
		/// </summary>
		public XTPColumnAlignment HeaderAlignment
		{
			get
			{
				switch (base.AppearanceHeader.TextOptions.HAlignment)
				{
				case HorzAlignment.Center:
					return XTPColumnAlignment.xtpAlignmentCenter;
				case HorzAlignment.Far:
					return XTPColumnAlignment.xtpAlignmentRight;
				default:
					return XTPColumnAlignment.xtpAlignmentLeft;
				}
			}
			set
			{
				if (value != XTPColumnAlignment.xtpAlignmentCenter)
				{
					if (value == XTPColumnAlignment.xtpAlignmentRight)
					{
						base.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
					}
					else
					{
						base.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
					}
				}
				else
				{
					base.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
				}
			}
		}

		/// <summary>
		/// Index is a plain field, separate from the tree's VisibleIndex, so changing it does not
		/// move the column.
		/// </summary>
		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				index = value;
			}
		}

		public string Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		public int MinimumWidth
		{
			get
			{
				return MinWidth;
			}
			set
			{
				MinWidth = value;
			}
		}

		/// <summary>
		/// Resizable maps to the inverse of FixedWidth, so it has the same value as
		/// AutoSize. Setting either property changes the other.
		/// </summary>
		public bool Resizable
		{
			get
			{
				return !base.OptionsColumn.FixedWidth;
			}
			set
			{
				base.OptionsColumn.FixedWidth = !value;
			}
		}

		public bool Sortable
		{
			get
			{
				return base.OptionsColumn.AllowSort;
			}
			set
			{
				base.OptionsColumn.AllowSort = value;
			}
		}

		public string Tooltip
		{
			get
			{
				return base.ToolTip;
			}
			set
			{
				base.ToolTip = value;
			}
		}

		/// <summary>
		/// Callers holding an ICntGanttColumn read and set the tree column's own Width through this
		/// explicit member.
		/// </summary>
		int ICntGanttColumn.Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}

		public CntGanttColumn(CntGantt controlPadre)
		{
			parentControl = controlPadre;
			// The edit options are built with both the parent control and this column, so every
			// column has its own instance from construction on.
			editOptions = new CntGanttRecordItemEditOptions(parentControl, this);
		}
	}
}
