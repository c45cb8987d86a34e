// Stand-in for DevExpress.XtraTab and .ViewInfo (DevExpress WinForms, not served): plain types holding what the project reads back.
using System;
using System.Collections.ObjectModel;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraTab {
    public class XtraTabControl : Control {
        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }

        public XtraTabPageCollection TabPages { get; }
        /// <summary>
        /// Setting SelectedTabPage only stores the page in this stub: SelectedPageChanged is not
        /// raised, unlike DevExpress, which raises it when the selected page changes.
        /// </summary>
        public XtraTabPage SelectedTabPage { get; set; }
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public DevExpress.Utils.DefaultBoolean MultiLine { get; set; }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event EventHandler CloseButtonClick;
    }

    public class XtraTabPageCollection : Collection<XtraTabPage> {
        readonly XtraTabControl owner;

        public XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }
        public void AddRange(XtraTabPage[] pages) { foreach (var page in pages) Add(page); }
        public void Move(int newPosition, XtraTabPage page) { Remove(page); Insert(Math.Min(newPosition, Count), page); }
        protected override void InsertItem(int index, XtraTabPage page) { base.InsertItem(index, page); owner.Controls.Add(page); }
        protected override void RemoveItem(int index) { owner.Controls.Remove(this[index]); base.RemoveItem(index); }
        protected override void ClearItems() { foreach (var page in this) owner.Controls.Remove(page); base.ClearItems(); }
    }

    public class XtraTabPage : Panel {
        public bool PageEnabled { get; set; } = true;
        public bool PageVisible { get; set; } = true;
        public XtraTabPageImageOptions ImageOptions { get; } = new XtraTabPageImageOptions();
    }

    public class XtraTabPageImageOptions {
        public Image Image { get; set; }
        public SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
    }

    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InActiveTabPageAndTabControlHeader, InAllTabPagesAndTabControlHeader, InTabControlHeader, InActiveTabPageHeaderAndOnMouseHover }

    public class TabPageChangedEventArgs : EventArgs {
        public TabPageChangedEventArgs(XtraTabPage page) { Page = page; }
        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
}

namespace DevExpress.XtraTab.ViewInfo {
    public class ClosePageButtonEventArgs : EventArgs {
        public ClosePageButtonEventArgs(XtraTabPage page) { Page = page; }
        public XtraTabPage Page { get; }
    }
}
