/*
 * Gives a picture row a picture editor that shows the initial Value, cast to a string, as its
 * empty-state text.
 */
using System;
using DevExpress.XtraEditors.Repository;

namespace RalvoVex
{
	public class CntPropertyGridItemEdPicture : CntPropertyGridItemEd
	{
		protected RepositoryItemPictureEdit riPic = new RepositoryItemPictureEdit();

		public CntPropertyGridItemEdPicture(string title, DraviVex.Valor value) : base(title, value)
		{
			Properties.RowEdit = riPic;
			riPic.NullText = (string)(Value);
			Type = PropertyItemType.PropertyItemPicture;
		}
	}
}
