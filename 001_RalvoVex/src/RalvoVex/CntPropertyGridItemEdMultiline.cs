/*
 * Gives a multiline string row a memo editor whose placeholder text, shown when it is empty, is
 * the initial Value as a string.
 */
using DevExpress.XtraEditors.Repository;

namespace RalvoVex
{
	public class CntPropertyGridItemEdMultiline : CntPropertyGridItemEd
	{
		protected RepositoryItemTextEdit riTextEdit = new RepositoryItemMemoEdit();

		public CntPropertyGridItemEdMultiline(string title, DraviVex.Valor value) : base(title, value)
		{
			Properties.RowEdit = riTextEdit;
			riTextEdit.NullText = (string)(Value);
			Type = PropertyItemType.PropertyItemMultilineString;
		}
	}
}
