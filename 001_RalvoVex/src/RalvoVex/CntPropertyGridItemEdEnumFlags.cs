/*
 * Offers a flags property row edited through a combo box whose items are copied from the
 * constraint captions once, when the constructor runs.
 */
using DevExpress.XtraEditors.Repository;

namespace RalvoVex
{
	public class CntPropertyGridItemEdEnumFlags : CntPropertyGridItemEd
	{
		protected RepositoryItemComboBox riPic = new RepositoryItemComboBox();

		public CntPropertyGridItemEdEnumFlags(string title, DraviVex.Valor value) : base(title, value)
		{
			Properties.RowEdit = riPic;
			foreach (IPropertyGridItemConstraint cs in Constraints)
			{
				riPic.Items.Add(cs.Caption);
			}
			Type = PropertyItemType.PropertyItemEnumFlags;
		}
	}
}
