/*
 * Edits a colour row with a colour picker and remembers the last colour the picker reported. Until
 * the first ColorChanged event, Color returns default(Color) rather than the starting value.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace RalvoVex
{
    public class CntPropertyGridItemEdColor : CntPropertyGridItemEd
    {
        protected Color pLastColor;
        protected RepositoryItemColorPickEdit riColor = new RepositoryItemColorPickEdit();

        public CntPropertyGridItemEdColor(string title, DraviVex.Valor value) : base(title, value)
        {
            this.Properties.RowEdit = riColor;
            riColor.NullText = (string)Value;
            this.Type = PropertyItemType.PropertyItemColor;
            riColor.ColorChanged += RiColor_ColorChanged;
        }

        /// <summary>
        /// Takes the new colour from ChangingEventArgs when those are passed. Otherwise it reads
        /// the editor's EditValue, and it keeps the previous colour when neither one holds a Color.
        /// </summary>
        private void RiColor_ColorChanged(object sender, EventArgs e)
        {
            // ChangingEventArgs supply the new Color; otherwise the colour is read from the editor.
            if (e is ChangingEventArgs args)
                pLastColor = (Color)args.NewValue;
            else if (sender is DevExpress.XtraEditors.BaseEdit edit && edit.EditValue is Color color)
                pLastColor = color;
        }
        public Color Color { get => pLastColor; }       
    }    
}
