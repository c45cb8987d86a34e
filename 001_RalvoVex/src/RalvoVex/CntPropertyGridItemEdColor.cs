using System;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace RalvoVex
{
    /// <summary>
    /// Colour row that remembers the last colour picked in its editor.
    /// </summary>
    public class CntPropertyGridItemEdColor : CntPropertyGridItemEd
    {
        protected Color pLastColor;
        protected RepositoryItemColorPickEdit riColor = new RepositoryItemColorPickEdit();

        public CntPropertyGridItemEdColor(string title, DraviVex.Valor value) : base(title, value)
        {
            this.Properties.RowEdit = riColor;
            riColor.NullText = (string)Value;
            this.Type = PropertyItemType.PropertyItemColor;
            // Every pick updates pLastColor; before any pick, Color returns the default empty
            // colour.
            riColor.ColorChanged += RiColor_ColorChanged;
        }

        private void RiColor_ColorChanged(object sender, EventArgs e)
        {
            // This assumes the event args are ChangingEventArgs holding a Color; any other args
            // would throw.
            pLastColor = (Color)(((e as ChangingEventArgs).NewValue));
        }
        public Color Color { get => pLastColor; }       
    }    
}
