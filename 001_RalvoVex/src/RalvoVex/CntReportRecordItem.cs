using System.Drawing;
using DraviVex;

namespace RalvoVex
{
	/// <summary>
	/// One value of a report record (CntReport); its position in the record is the column it shows in.
	/// </summary>
	internal class CntReportRecordItem : ICntReportRecordItem
	{
		private readonly CntReportRecord record;
		private ICntReportRecordItemEditOptions editOptions;

		internal CntReportRecordItem(CntReportRecord record, Valor value)
		{
			this.record = record;
			Value = value;
		}

		public XTPColumnAlignment Alignment { get; set; }
		public bool Bold { get; set; }
		public string Caption { get; set; }
		public bool Checked { get; set; }
		public bool Editable { get; set; } = true;
		public bool CanEditCheckboxItem { get; set; }
		public bool HasCheckbox { get; set; }
		public int Icon { get; set; } = -1;
		public int IconSize { get; set; }
		public Valor Tag { get; set; }
		public string Tooltip { get; set; }
		public Valor Value { get; set; }
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
		public ICntReportRecord Record => record;
		public int Index => record.IndexOf(this);

		/// <summary>
		/// The item takes the edit options of its column.
		/// </summary>
		public ICntReportRecordItemEditOptions EditOptions => editOptions;

		public void CreateEditOptions() => editOptions = record.Report?.Columns.Count > Index ? record.Report.Columns[Index].EditOptions : null;
	}
}
