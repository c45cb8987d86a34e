// Stand-in for DevExpress.XtraBars and .Helpers (DevExpress WinForms, not served): plain types holding what the project reads back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars {
    public class BarManager : Component, ISupportInitialize {
        public BarManager() { }
        public BarManager(IContainer container) { container?.Add(this); }

        public Bars Bars { get; } = new Bars();
        public BarManagerItems Items { get; } = new BarManagerItems();
        public List<Control> DockControls { get; } = new List<Control>();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public BarAndDockingController Controller { get; set; }
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public DevExpress.XtraBars.Docking.DockManager DockManager { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowGlyphSkinning { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public bool DockingEnabled { get; set; } = true;
        public int MaxItemId { get; set; }

        /// <summary>
        /// Of the four events, this stub raises only ItemClick, through RaiseItemClick from
        /// BarItem.PerformClick. CustomDrawItem, HighlightedLinkChanged and QueryShowPopupMenu
        /// never fire, whereas DevExpress raises them while painting items, moving the highlight
        /// and opening context menus.
        /// </summary>
        public event BarItemCustomDrawEventHandler CustomDrawItem;
        public event HighlightedLinkChangedEventHandler HighlightedLinkChanged;
        public event ItemClickEventHandler ItemClick;
        public event QueryShowPopupMenuEventHandler QueryShowPopupMenu;

        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void ForceInitialize() { }
        public void ForceLinkCreate() { }
        /// <summary>
        /// SetPopupContextMenu does nothing here, so a right-click on the control opens no menu,
        /// whereas DevExpress binds the popup menu to the control's context-menu click.
        /// </summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu) { }
        internal void RaiseItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);
    }

    public class Bars : List<Bar> { }

    public class BarManagerItems : List<BarItem> {
        public BarItem this[string name] => this.FirstOrDefault(item => item.Name == name);
    }

    public class BarAndDockingController : Component {
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { container?.Add(this); }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class Bar {
        BarManager manager;

        public Bar() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public Bar(BarManager manager) : this() { Manager = manager; }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }

        public BarManager Manager { get => manager; set { manager = value; if (value != null && !value.Bars.Contains(this)) value.Bars.Add(this); } }
        public string BarName { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
        public int DockRow { get; set; }
        public int DockCol { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public int BarItemHorzIndent { get; set; }
        public int BarItemVertIndent { get; set; }
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarAppearances BarAppearance { get; } = new BarAppearances();
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public BarItemLink InsertItem(BarItemLink beforeLink, BarItem item) => ItemLinks.Insert(beforeLink, item);
        public void RemoveLink(BarItemLink link) => ItemLinks.Remove(link);
    }

    public class BarOptions {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
        public bool DrawBorder { get; set; } = true;
    }

    public class BarAppearances {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }

    public class BarItemAppearances : BarAppearances {
        public void SetFont(Font font) { Normal.Font = font; Hovered.Font = font; Pressed.Font = font; }
    }

    public class BarItemImageOptions {
        public Image Image { get; set; }
        public SvgImage SvgImage { get; set; }
        public SvgImage DisabledSvgImage { get; set; }
    }

    public class BarItem : Component {
        BarManager manager;

        public BarItem() { Links = new BarItemLinkCollection(null); }
        public BarItem(BarManager manager, string caption) : this() { Manager = manager; Caption = caption; }

        /// <summary>
        /// Assigning a manager here only adds the item to Manager.Items. Id stays at -1 and
        /// MaxItemId stays unchanged, whereas DevExpress gives an item without an Id a new one
        /// taken from the manager's MaxItemId.
        /// </summary>
        public BarManager Manager { get => manager; set { manager = value; if (value != null && !value.Items.Contains(this)) value.Items.Add(this); } }
        public string Name { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public string AccessibleName { get; set; }
        public string Hint { get; set; } = string.Empty;
        public int Id { get; set; } = -1;
        public object Tag { get; set; }
        public bool Enabled { get; set; } = true;
        public bool CausesValidation { get; set; }
        public Image Glyph { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
        public BarShortcut ItemShortcut { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemVisibility Visibility { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemLinkCollection Links { get; }

        public event ItemClickEventHandler ItemClick;

        public void PerformClick() => PerformClick(Links.FirstOrDefault());
        void PerformClick(BarItemLink link) {
            var e = new ItemClickEventArgs(this, link);
            ItemClick?.Invoke(this, e);
            manager?.RaiseItemClick(e);
        }
    }

    public class BarButtonItem : BarItem {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { }

        public BarButtonStyle ButtonStyle { get; set; }
        public bool Down { get; set; }
        public Component DropDownControl { get; set; }
    }

    public class BarLargeButtonItem : BarButtonItem {
        public BarLargeButtonItem() { }
        public BarLargeButtonItem(BarManager manager, string caption) : base(manager, caption) { }
    }

    public class BarCheckItem : BarItem {
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, bool isChecked) : base(manager, string.Empty) { Checked = isChecked; }

        public bool Checked { get; set; }
    }

    public class BarEditItem : BarItem {
        public BarEditItem() { }
        public BarEditItem(BarManager manager) : base(manager, string.Empty) { }

        public RepositoryItem Edit { get; set; }
        public object EditValue { get; set; }
        public int EditWidth { get; set; }
    }

    public class BarCustomContainerItem : BarItem {
        public BarCustomContainerItem() { ItemLinks = new BarItemLinkCollection(null); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public BarCustomContainerItem(BarManager manager, string caption) : this() { Manager = manager; Caption = caption; }

        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public BarItemLink InsertItem(BarItemLink beforeLink, BarItem item) => ItemLinks.Insert(beforeLink, item);
    }

    public class BarLinkContainerItem : BarCustomContainerItem {
        public BarLinkContainerItem() { }
        public BarLinkContainerItem(BarManager manager, string caption) : base(manager, caption) { }
    }

    public class BarSubItem : BarLinkContainerItem {
        public BarSubItem() { }
        public BarSubItem(BarManager manager, string caption) : base(manager, caption) { }
    }

    public class SkinDropDownButtonItem : BarButtonItem { }

    public class PopupMenu : Component {
        public PopupMenu() { ItemLinks = new BarItemLinkCollection(null); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public BarManager Manager { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public BarItemLink InsertItem(BarItemLink beforeLink, BarItem item) => ItemLinks.Insert(beforeLink, item);
        /// <summary>
        /// Both ShowPopup overloads do nothing here, whereas DevExpress shows the menu at the given
        /// screen point.
        /// </summary>
        public void ShowPopup(Point point) { }
        public void ShowPopup(BarManager manager, Point point) { }
    }

    public class BarItemLink {
        public BarItemLink(BarItem item, Bar bar) { Item = item; Bar = bar; }

        public BarItem Item { get; }
        public Bar Bar { get; }
        public int ItemId => Item.Id;
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public string Caption { get => Item.Caption; set => Item.Caption = value; }
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public void Focus() { }
    }

    public class BarItemLinkCollection : List<BarItemLink> {
        readonly Bar bar;

        public BarItemLinkCollection(Bar bar) { this.bar = bar; }

        public BarItemLink Add(BarItem item) => Insert(null, item);
        public BarItemLink Add(BarItem item, bool beginGroup) { var link = Add(item); link.BeginGroup = beginGroup; return link; }
        public BarItemLink Insert(BarItemLink beforeLink, BarItem item) {
            var link = new BarItemLink(item, bar);
            var index = beforeLink == null ? -1 : IndexOf(beforeLink);
            if (index < 0) base.Add(link); else base.Insert(index, link);
            item.Links.AddLink(link);
            return link;
        }
        public new void Remove(BarItemLink link) { base.Remove(link); link.Item.Links.RemoveLink(link); }
        void AddLink(BarItemLink link) => base.Add(link);
        void RemoveLink(BarItemLink link) => base.Remove(link);
    }

    public class LinksInfo : List<LinkPersistInfo> {
        readonly BarItemLinkCollection links;

        public LinksInfo(BarItemLinkCollection links) { this.links = links; }

        public new void AddRange(IEnumerable<LinkPersistInfo> infos) {
            foreach (var info in infos) {
                info.Link = links.Add(info.Item, info.BeginGroup);
                Add(info);
            }
        }
    }

    public class LinkPersistInfo {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) : this(item) { BeginGroup = beginGroup; }
        /// <summary>
        /// This constructor keeps only item and beginGroup, and drops caption, glyph, visibility,
        /// width, paint style and key tips. DevExpress LinkPersistInfo keeps these values and
        /// applies them to the link it creates.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string keyTip, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, Image glyph, BarItemPaintStyle paintStyle, string caption, string dropDownKeyTip) : this(item, beginGroup) { }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public BarItemLink Link { get; internal set; }
    }

    public class BarShortcut {
        public BarShortcut() { }
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class BarDockControl : Control {
        public BarManager Manager { get; set; }
    }

    public class StandaloneBarDockControl : Control {
        public BarManager Manager { get; set; }
    }

    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8, KeyTip = 16 }

    public class ItemClickEventArgs : EventArgs {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public class HighlightedLinkChangedEventArgs : EventArgs {
        public HighlightedLinkChangedEventArgs(BarItemLink link) { Link = link; }
        public BarItemLink Link { get; }
    }

    public class QueryShowPopupMenuEventArgs : CancelEventArgs {
        public QueryShowPopupMenuEventArgs(PopupMenu menu, Control control, Point position) { Menu = menu; Control = control; Position = position; }
        public PopupMenu Menu { get; }
        public Control Control { get; }
        public Point Position { get; }
    }

    public class BarLinkViewInfo {
        public BarLinkViewInfo(BarItemLink link) { Link = link; }
        public BarItemLink Link { get; }
        public Bar Bar => Link?.Bar;
    }

    public class BarItemCustomDrawEventArgs : EventArgs {
        public BarItemCustomDrawEventArgs(GraphicsCache cache, BarLinkViewInfo linkInfo, Rectangle bounds) { Cache = cache; LinkInfo = linkInfo; Bounds = bounds; }
        public GraphicsCache Cache { get; }
        public BarLinkViewInfo LinkInfo { get; }
        public Rectangle Bounds { get; }
        public bool Handled { get; set; }
        /// <summary>
        /// The Draw methods do nothing here, whereas DevExpress paints the item's default arrow,
        /// border, check box, glyph or text into the given bounds.
        /// </summary>
        public void DrawArrow() { }
        public void DrawBorder() { }
        public void DrawCheckBox() { }
        public void DrawGlyph() { }
        public void DrawText() { }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
    public delegate void HighlightedLinkChangedEventHandler(object sender, HighlightedLinkChangedEventArgs e);
    public delegate void QueryShowPopupMenuEventHandler(object sender, QueryShowPopupMenuEventArgs e);
    public delegate void BarItemCustomDrawEventHandler(object sender, BarItemCustomDrawEventArgs e);
}

namespace DevExpress.XtraBars.Helpers {
    public static class SkinHelper {
        /// <summary>
        /// InitDropDownSkinGallery does nothing here and leaves the item empty, whereas DevExpress
        /// fills the item's drop-down with a gallery of the available skins.
        /// </summary>
        public static void InitDropDownSkinGallery(SkinDropDownButtonItem item) { }
    }
}

// Namespaces the project imports and takes nothing from.
namespace DevExpress.XtraBars.Localization { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Utils { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.ToolbarForm { internal static class NamespaceMarker { } }
