/*
 * Adapts a DevExpress grid column to the ICntReportColumn interface by mapping each report-style
 * property onto the matching column option or appearance setting, so the grid column itself holds
 * that state. Some flags are stored inverted: AutoSize is the opposite of FixedWidth and Editable
 * the opposite of ReadOnly. Alignments are converted between XTPColumnAlignment and HorzAlignment
 * in both directions. Only the edit options, the owning report and the data type are kept in
 * fields of its own.
 */
using System;
using RalvoVex;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace B
{
    internal class ReportGridColumn : GridColumn, ICntReportColumn
    {
        private ReportRecordItemEditOptions editOptions;

        private CntReport report;

		private Type dataType;

		public XTPColumnAlignment Alignment
		{
			get
			{
				// Default and Near both read as left, and any value other than Center or Far also
				// falls back to left, so an untouched column reports left.
				return (base.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Default || base.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Near) ? XTPColumnAlignment.xtpAlignmentLeft : (base.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center ? XTPColumnAlignment.xtpAlignmentCenter : (base.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far ? XTPColumnAlignment.xtpAlignmentRight : XTPColumnAlignment.xtpAlignmentLeft));
			}
			set
			{
				// Values outside the three handled cases leave the alignment unchanged; writing
				// left stores Near rather than Default, which still reads back as left.
				switch (value)
				{
				case XTPColumnAlignment.xtpAlignmentLeft:
					base.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
					break;
				case XTPColumnAlignment.xtpAlignmentCenter:
					base.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
					break;
				case XTPColumnAlignment.xtpAlignmentRight:
					base.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
					break;
				}
			}
		}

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
				return !base.OptionsColumn.ReadOnly;
			}
			set
			{
				base.OptionsColumn.ReadOnly = !value;
			}
		}

		public ICntReportRecordItemEditOptions EditOptions => editOptions;

		public XTPColumnAlignment HeaderAlignment
		{
			get
			{
				// Same mapping as the cell alignment, applied to the header appearance.
				return (base.AppearanceHeader.TextOptions.HAlignment == HorzAlignment.Default || base.AppearanceHeader.TextOptions.HAlignment == HorzAlignment.Near) ? XTPColumnAlignment.xtpAlignmentLeft : (base.AppearanceHeader.TextOptions.HAlignment == HorzAlignment.Center ? XTPColumnAlignment.xtpAlignmentCenter : (base.AppearanceHeader.TextOptions.HAlignment == HorzAlignment.Far ? XTPColumnAlignment.xtpAlignmentRight : XTPColumnAlignment.xtpAlignmentLeft));
			}
			set
			{
				switch (value)
				{
				case XTPColumnAlignment.xtpAlignmentLeft:
					base.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
					break;
				case XTPColumnAlignment.xtpAlignmentCenter:
					base.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
					break;
				case XTPColumnAlignment.xtpAlignmentRight:
					base.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
					break;
				}
			}
		}

		/// <summary>
		/// Index and ItemIndex both return AbsoluteIndex, so callers get identical values from
		/// either.
		/// </summary>
		public int Index => base.AbsoluteIndex;

		public int ItemIndex => base.AbsoluteIndex;

		/// <summary>
		/// The key is the bound field name, so changing it binds the column to a different data
		/// field.
		/// </summary>
		public string Key
		{
			get
			{
				return base.FieldName;
			}
			set
			{
				base.FieldName = value;
			}
		}

		public int MinimumWidth
		{
			get
			{
				return base.MinWidth;
			}
			set
			{
				base.MinWidth = value;
			}
		}

		public bool Resizable
		{
			get
			{
				return base.OptionsColumn.AllowSize;
			}
			set
			{
				base.OptionsColumn.AllowSize = value;
			}
		}

		public bool Sortable
		{
			get
			{
				// A three-state option: an explicit True or False on the column wins over the
				// view.
				DefaultBoolean allowSort = base.OptionsColumn.AllowSort;
				if (allowSort == DefaultBoolean.True)
				{
					return true;
				}
				if (allowSort == DefaultBoolean.False)
				{
					return false;
				}
				// Default defers to the owning view's setting, which requires the column to belong
				// to a GridView.
				return (base.View as GridView).OptionsCustomization.AllowSort;
			}
			set
			{
				// The setter writes only True or False, so once set, the column no longer follows
				// the view's default.
				base.OptionsColumn.AllowSort = ((!value) ? DefaultBoolean.False : DefaultBoolean.True);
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

		internal ReportGridColumn(CntReport f)
        {
			// Built here and passed this column, so EditOptions returns the same instance for the
			// column's whole life.
			editOptions = new ReportRecordItemEditOptions(this);
			report = f;
		}

		internal CntReport Report
		{
			get
			{
				return report;
			}
		}

		internal Type DataType
		{
			get
			{
				return dataType;
			}
			set
			{
				dataType = value;
			}
		}
	}
}
