/*
 * Tab control whose pages are AhoraTab. It passes the base page-change event on as SelectedChanged
 * and the close-button click as TabClosing, and a handler of TabClosing can stop the removal.
 * Closing, inserting and removing a single page renumber the pages, so each IAhoraTab page's Index
 * equals its position. The interface members for client area, font, resizing and array position
 * map onto the base display rectangle, the base Font, the helper methods or plain stored values.
 */
using System.ComponentModel;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// Tab control of the screens: its pages are AhoraTab, each holding one content control. A page
    /// change is reported through SelectedChanged and a page's close button through TabClosing,
    /// which can cancel the close.
    /// </summary>
    public class CntTab : XtraTabControl, ICntTab
    {
        /// <summary>
        /// Holds IControl.Tag apart from the base control's Tag.
        /// </summary>
        private string pTag;

        public event ICntTab.TabClosingEventHandler TabClosing;

        public event ICntTab.SelectedChangedHandler SelectedChanged;

        public CntTab()
        {
            // These subscriptions are the only path by which the base events reach SelectedChanged
            // and TabClosing.
            this.SelectedPageChanged += this.CntTab_SelectedPageChanged;
            this.CloseButtonClick += this.CntTab_CloseButtonClick;
        }

        private void CntTab_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // A page that is not an AhoraTab reaches handlers as a null tab.
            this.SelectedChanged?.Invoke(this, new SelectedChangedEventArgs(e.Page as IAhoraTab));
        }

        /// <summary>
        /// The page is removed only when no TabClosing handler cancels.
        /// </summary>
        private void CntTab_CloseButtonClick(object sender, EventArgs e)
        {
            // The page is null when the arguments are not ClosePageButtonEventArgs; handlers still
            // run with a null tab, but nothing is removed.
            XtraTabPage pagina = (e as ClosePageButtonEventArgs)?.Page as XtraTabPage;
            // Cancel starts false, so with no handler attached the page is always closed.
            TabClosingEventArgs args = new TabClosingEventArgs(pagina as IAhoraTab, false);
            this.TabClosing?.Invoke(this, args);
            if (!args.Cancel && pagina != null)
            {
                this.TabPages.Remove(pagina);
                // Example: with pages 0, 1 and 2, closing page 1 gives the old page 2 the Index 1.
                this.Renumera();
            }
        }

        /// <summary>
        /// Keeps each page's Index equal to its position.
        /// </summary>
        private void Renumera()
        {
            // Pages that are not IAhoraTab are skipped but still count toward the positions of the
            // pages after them.
            for (int i = 0; i < this.TabPages.Count; i++)
            {
                if (this.TabPages[i] is IAhoraTab pagina)
                {
                    pagina.Index = i;
                }
            }
        }

        /// <summary>
        /// A new page at aIndex with the caption and icon; aChild, when given, becomes its content.
        /// </summary>
        public IAhoraTab InsertItem(int aIndex, string aCaption, IControl aChild, int aImage)
        {
            AhoraTab pagina = new AhoraTab();
            pagina.Text = aCaption;
            pagina.Image = aImage;
            // Pages at and after aIndex each move up one place, and Renumera then brings their
            // Index values up to date.
            this.TabPages.Insert(aIndex, pagina);
            this.Renumera();
            if (aChild != null)
            {
                // The content is set only after the page is in the control.
                pagina.ControlContenido = aChild;
            }
            return pagina;
        }

        public IAhoraTab Item(int aIndex) => this.TabPages[aIndex] as IAhoraTab;

        public void RemoveItem(int aIndex)
        {
            this.TabPages.RemoveAt(aIndex);
            this.Renumera();
        }

        /// <summary>
        /// No renumbering follows because no pages remain.
        /// </summary>
        public void RemoveAll() => this.TabPages.Clear();

        [Browsable(false)]
        public int ItemCount => this.TabPages.Count;

        [Browsable(false)]
        public IAhoraTab Selected => this.SelectedTabPage as IAhoraTab;

        [Browsable(false)]
        public int ClientWidth => this.DisplayRectangle.Width;

        [Browsable(false)]
        public int ClientHeight => this.DisplayRectangle.Height;

        [Browsable(false)]
        public int ClientTop => this.DisplayRectangle.Top;

        [Browsable(false)]
        public int ClientLeft => this.DisplayRectangle.Left;

        [Browsable(false)]
        public bool MuestraBotonCerrar
        {
            // False goes back to the Default mode rather than to a hidden mode, and the property
            // cannot be read.
            set => this.ClosePageButtonShowMode = value ? ClosePageButtonShowMode.InAllTabPageHeaders : ClosePageButtonShowMode.Default;
        }

        [Browsable(false)]
        string IControl.Tag { get => this.pTag; set => this.pTag = value; }

        #region IControlResizable

        [DefaultValue(0), Category("Ahora")]
        public int ResizeV { get; set; }

        [DefaultValue(0), Category("Ahora")]
        public int ResizeH { get; set; }

        [DefaultValue(false), Category("Ahora")]
        public bool ResizeEnabled { get; set; }

        [DefaultValue(false), Category("Ahora")]
        public bool ResizeRestanteV { get; set; }

        [DefaultValue(false), Category("Ahora")]
        public bool ResizeRestanteH { get; set; }

        [DefaultValue(false), Browsable(false)]
        public bool Resized { get; set; }

        #endregion

        #region IControlArray

        [Browsable(false)]
        public int Index => this.GetIndex();

        [Browsable(false)]
        public int LBound => this.GetLBound();

        [Browsable(false)]
        public int UBound => this.GetUBound();

        [Browsable(false)]
        public int Count => this.GetCount();

        #endregion

        #region IControlFont

        /// <summary>
        /// Each font setter assigns the Font returned by CambiaEstilo or CambiaFuente for the
        /// current font and the given value.
        /// </summary>
        [Browsable(false)]
        public bool FontBold { get => this.Font.Bold; set => this.Font = this.Font.CambiaEstilo(FontStyle.Bold, value); }

        [Browsable(false)]
        public bool FontItalic { get => this.Font.Italic; set => this.Font = this.Font.CambiaEstilo(FontStyle.Italic, value); }

        [Browsable(false)]
        public bool FontUnderline { get => this.Font.Underline; set => this.Font = this.Font.CambiaEstilo(FontStyle.Underline, value); }

        [Browsable(false)]
        public bool FontStrikethru { get => this.Font.Strikeout; set => this.Font = this.Font.CambiaEstilo(FontStyle.Strikeout, value); }

        [Browsable(false)]
        public string FontName { get => this.Font.Name; set => this.Font = this.Font.CambiaFuente(value); }

        /// <summary>
        /// The size goes through float, so decimal digits beyond float precision are lost.
        /// </summary>
        [Browsable(false)]
        public decimal FontSize { get => (decimal)this.Font.Size; set => this.Font = this.Font.CambiaFuente(null, (float)value); }

        #endregion
    }
}
