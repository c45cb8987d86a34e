// Stand-in for DevExpress.Utils and its sub-namespaces Menu, Drawing, Text, Win, Commands (DevExpress WinForms, not served): plain types holding what the project reads back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils {
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum GroupStyle { Default, Inherited, Light, Standard, Title, Card }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }
    public enum SvgImageColorizationMode { Default, None, CommonPalette, Full }

    public class TextOptions {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
    }

    public class AppearanceOptions {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    /// <summary>
    /// Setting a colour or the font here leaves the matching Options flag false, whereas DevExpress
    /// AppearanceObject turns UseBackColor, UseForeColor, UseBorderColor or UseFont on when that
    /// value is set.
    /// </summary>
    public class AppearanceObject {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; } = Control.DefaultFont;
        public FontStyle FontStyleDelta { get; set; }
        public Image Image { get; set; }
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class FormatInfo {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;
    }

    public struct PointFloat {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    public static class Guard {
        public static void ArgumentNotNull(object value, string name) {
            if (value == null) throw new ArgumentNullException(name);
        }
    }

    public static class ScaleHelper {
        public static float ScaleFactorHorz { get; set; } = 1f;
    }

    public class DXMouseEventArgs : MouseEventArgs {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
        public bool Handled { get; set; }
    }

    public class BaseToolTipItem { }
    public class ToolTipItem : BaseToolTipItem {
        public string Text { get; set; }
    }
    public class ToolTipTitleItem : ToolTipItem { }
    public class ToolTipItemCollection : List<BaseToolTipItem> { }

    public class SuperToolTip {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
    }

    public class ToolTipControlInfo {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object @object, string text) { Object = @object; Text = text; }
        public object Object { get; set; }
        public string Text { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control selectedControl, Point controlMousePosition) {
            SelectedControl = selectedControl;
            ControlMousePosition = controlMousePosition;
        }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipControllerShowEventArgs : EventArgs {
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public Control SelectedControl { get; set; }
    }

    public class ToolTipController : Component {
        readonly Dictionary<Control, string> toolTips = new Dictionary<Control, string>();
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }
        public int AutoPopDelay { get; set; } = 5000;
        public ToolTipType ToolTipType { get; set; }
        /// <summary>
        /// Nothing in this stub raises GetActiveObjectInfo, and SetToolTip only stores the text for
        /// GetToolTip; DevExpress raises the event and shows the tip when the mouse rests over a
        /// control.
        /// </summary>
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        public void SetToolTip(Control control, string toolTip) => toolTips[control] = toolTip;
        public string GetToolTip(Control control) => toolTips.TryGetValue(control, out var text) ? text : null;
    }

    public class ImageCollection : Component {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public List<Image> Images { get; } = new List<Image>();
        public Size ImageSize { get; set; } = new Size(16, 16);
        public void AddImage(Image image) => Images.Add(image);
    }

    public class SvgImageCollection : Component, ISupportInitialize {
        readonly List<KeyValuePair<string, Svg.SvgImage>> images = new List<KeyValuePair<string, Svg.SvgImage>>();
        public SvgImageCollection() { }
        public SvgImageCollection(IContainer container) { container?.Add(this); }
        public Size ImageSize { get; set; } = new Size(16, 16);
        public int Count => images.Count;
        public Svg.SvgImage this[int index] => images[index].Value;
        public void Add(Svg.SvgImage image) => images.Add(new KeyValuePair<string, Svg.SvgImage>(null, image));
        public void Add(string name, Svg.SvgImage image) => images.Add(new KeyValuePair<string, Svg.SvgImage>(name, image));
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Constructing this form shows nothing here, and Caption is only stored, whereas the
    /// DevExpress wait dialog appears with its caption as soon as it is constructed.
    /// </summary>
    public class WaitDialogForm : Form {
        public WaitDialogForm(string caption, string title) { Caption = caption; Text = title; }
        public string Caption { get; set; }
        public bool CloseBox { get; set; }
    }
}

namespace DevExpress.Utils.Menu {
    public class MenuItemImageOptions {
        public Image Image { get; set; }
        public Svg.SvgImage SvgImage { get; set; }
    }

    public class DXMenuItem {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { Click += click; }
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public Image Image { get; set; }
        public MenuItemImageOptions ImageOptions { get; } = new MenuItemImageOptions();
        public object Tag { get; set; }
        /// <summary>
        /// Nothing in this stub raises Click, whereas DevExpress raises it when the user picks the
        /// item in a shown menu.
        /// </summary>
        public event EventHandler Click;
    }

    public class DXMenuCheckItem : DXMenuItem {
        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption) : base(caption) { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { Checked = check; }
        public bool Checked { get; set; }
    }

    public class DXMenuItemCollection : CollectionBase, IEnumerable<DXMenuItem> {
        public DXMenuItem this[int index] => (DXMenuItem)List[index];
        public DXMenuItem Add(DXMenuItem item) { List.Add(item); return item; }
        public void Insert(int index, DXMenuItem item) => List.Insert(index, item);
        public void Remove(DXMenuItem item) => List.Remove(item);
        IEnumerator<DXMenuItem> IEnumerable<DXMenuItem>.GetEnumerator() => InnerList.Cast<DXMenuItem>().GetEnumerator();
    }

    public class DXSubMenuItem : DXMenuItem {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
    }

    public class DXPopupMenu : DXSubMenuItem { }
}

namespace DevExpress.Utils.Drawing {
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    public class GraphicsCache : IDisposable {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
        public void FillRectangle(Color color, Rectangle rect) {
            using var brush = new SolidBrush(color);
            Graphics.FillRectangle(brush, rect);
        }
        public void FillRectangle(Brush brush, Rectangle rect) => Graphics.FillRectangle(brush, rect);
        public void DrawString(string text, Font font, Brush brush, Point point) => Graphics.DrawString(text, font, brush, point);
        public void Dispose() { }
    }
}

namespace DevExpress.Utils.Text {
    public interface IStringImageProvider {
        Image GetImage(string id);
    }
}

namespace DevExpress.Utils.Win {
    public interface IPopupControl {
        Control PopupWindow { get; }
    }
}

namespace DevExpress.Utils.Commands {
    public interface ICommandUIState {
        bool Enabled { get; set; }
        bool Visible { get; set; }
        bool Checked { get; set; }
        object EditValue { get; set; }
    }
}

// The project imports these namespaces without naming a type from them; an internal marker makes each one exist.
namespace DevExpress.Utils.Extensions { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Embedded { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Controls { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Internal { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Filtering { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Design { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Drawing.Helpers { internal static class NamespaceMarker { } }
