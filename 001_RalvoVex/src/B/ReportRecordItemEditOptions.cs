using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using RalvoVex;

namespace B
{
	/// <summary>
	/// Edit options of a report grid column (ReportGridColumn.EditOptions): AllowEdit maps onto the
	/// column's own option, the buttons become the column's editor, the rest is kept here.
	/// </summary>
	internal class ReportRecordItemEditOptions : ICntReportRecordItemEditOptions
	{
		private readonly ReportGridColumn column;
		private readonly Restricciones constraints = new Restricciones();

		internal ReportRecordItemEditOptions(ReportGridColumn column)
		{
			this.column = column;
		}

		public ICntReportRecordItemConstraints Constraints => constraints;

		public bool SelectTextOnEdit { get; set; }

		public bool ConstraintEdit { get; set; }

		public bool AllowEdit
		{
			get { return column.OptionsColumn.AllowEdit; }
			set { column.OptionsColumn.AllowEdit = value; }
		}

		public void AddExpandButton()
		{
			column.ColumnEdit = new RepositoryItemButtonEdit();
		}

		public void AddComboButton(bool inside = false)
		{
			column.ColumnEdit = new RepositoryItemComboBox();
		}

		private sealed class Restricciones : List<ICntReportRecordItemConstraint>, ICntReportRecordItemConstraints
		{
			public void Add(string caption, int data) => Add(new Restriccion { Caption = caption, Data = data });

			public void DeleteAll() => Clear();
		}

		private sealed class Restriccion : ICntReportRecordItemConstraint
		{
			public string Caption { get; set; }

			public int Data { get; set; }
		}
	}
}
