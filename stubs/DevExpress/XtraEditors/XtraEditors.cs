// Stand-in for DevExpress.XtraEditors (DevExpress WinForms, not served): each editor derives from the nearest Windows Forms class and holds plain values.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Events;
using DevExpress.XtraEditors.ImageEditor;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors {
    public enum FormBorderEffect { Default, None, Shadow, Glow }
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum LabelLineOrientation { Default, Horizontal, Vertical }
    public enum LineLocation { Default, Top, Bottom, Center, Left, Right }
    public enum PopupCloseMode { Normal, Cancel, Immediate, ButtonClick, CloseUpKey }
    public enum PopupFilterMode { Default, StartsWith, Contains }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum PagerOrientation { Horizontal, Vertical }

    public static class WindowsFormsSettings {
        public static Font DefaultFont { get; set; } = Control.DefaultFont;
    }

    public class FormPainter {
        public bool IsToolWindow { get; set; }
        public bool AllowResize { get; set; } = true;
    }

    public class FormIconOptions {
        public Icon Icon { get; set; }
        public Image Image { get; set; }
        public SvgImage SvgImage { get; set; }
        public bool HasSvgImage => SvgImage != null;
        public bool ShowIcon { get; set; } = true;
    }

    public class XtraForm : Form {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormIconOptions IconOptions { get; } = new FormIconOptions();
        public FormBorderEffect FormBorderEffect { get; set; }
        public bool CloseBox { get; set; } = true;
        protected FormPainter FormPainter { get; } = new FormPainter();
        protected virtual void OnScaleControl() { }
    }

    public class XtraUserControl : UserControl {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        protected virtual void OnScaleControl() { }
    }

    public class XtraScrollProperties {
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
    }

    public class XtraScrollableControl : ScrollableControl {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new XtraScrollProperties HorizontalScroll { get; } = new XtraScrollProperties();
        public new XtraScrollProperties VerticalScroll { get; } = new XtraScrollProperties();
    }

    public class PanelControl : Panel {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new BorderStyles BorderStyle { get; set; } = BorderStyles.Default;
    }

    public class GroupControl : PanelControl, ISupportInitialize {
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public virtual bool ShowCaption { get; set; } = true;
        public virtual GroupStyle GroupStyle { get; set; }
        public Image ContentImage { get; set; }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class SplitGroupPanel : Panel, ISupportInitialize {
        public SplitGroupPanel(SplitContainerControl owner) { Owner = owner; }
        public SplitContainerControl Owner { get; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SplitContainerControl : Control, ISupportInitialize {
        public SplitContainerControl() {
            Panel1 = CreatePanel();
            Panel2 = CreatePanel();
            Controls.Add(Panel1);
            Controls.Add(Panel2);
        }
        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public SplitFixedPanel FixedPanel { get; set; } = SplitFixedPanel.Panel1;
        public bool Horizontal { get; set; } = true;
        public bool IsSplitterFixed { get; set; }
        /// <summary>
        /// Only stored: the two panels are neither sized nor placed from it or from Horizontal,
        /// whereas DevExpress lays them out on either side of the splitter.
        /// </summary>
        public virtual int SplitterPosition { get; set; } = 100;
        public virtual DefaultBoolean ShowSplitGlyph { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        protected virtual SplitGroupPanel CreatePanel() => new SplitGroupPanel(this);
        protected virtual void OnScaleControl() { }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class BaseButton : Button {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class SimpleButtonImageOptions {
        public Image Image { get; set; }
        public SvgImage SvgImage { get; set; }
        public ImageLocation Location { get; set; }
    }

    public class SimpleButton : BaseButton {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public DefaultBoolean ShowFocusRectangle { get; set; }
        public string ToolTip { get; set; }
    }

    public class CheckButton : SimpleButton {
        bool isChecked;
        public bool Checked {
            get => isChecked;
            set { if (isChecked == value) return; isChecked = value; CheckedChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler CheckedChanged;
    }

    public class LabelControl : Label {
        Font font;
        // A DevExpress control's font is its own (its appearance's), never taken from its parent.
        public override Font Font { get => font ?? WindowsFormsSettings.DefaultFont; set { font = value; base.Font = value; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LabelAutoSizeMode AutoSizeMode { get; set; }
        public new BorderStyles BorderStyle { get; set; } = BorderStyles.Default;
        public string ToolTip { get; set; }
        public Color LineColor { get; set; }
        public LabelLineOrientation LineOrientation { get; set; }
        public LineLocation LineLocation { get; set; }
        public bool LineVisible { get; set; }
    }

    public class HScrollBar : System.Windows.Forms.HScrollBar { }
    public class VScrollBar : System.Windows.Forms.VScrollBar { }

    public class TrackBarControl : TrackBar {
        public RepositoryItemTrackBar Properties { get; } = new RepositoryItemTrackBar();
    }

    // Editors: the value sits in EditValue, the settings in Properties (a RepositoryItem made by CreateProperties).
    public class BaseEdit : Control {
        object editValue;
        Font font;

        public BaseEdit() {
            Properties = CreateProperties();
            Properties.OwnerEdit = this;
        }

        protected virtual RepositoryItem CreateProperties() => new RepositoryItem();
        public RepositoryItem Properties { get; }
        // A DevExpress control's font is its own (its appearance's), never taken from its parent.
        public override Font Font { get => font ?? WindowsFormsSettings.DefaultFont; set { font = value; base.Font = value; } }
        public EditorContainer EditorContainer { get; internal set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public BorderStyles BorderStyle { get; set; } = BorderStyles.Default;
        public bool EnterMoveNextControl { get; set; }
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public bool ReadOnly { get => Properties.ReadOnly; set => Properties.ReadOnly = value; }
        public object OldEditValue { get; private set; }

        public virtual object EditValue {
            get => editValue;
            set {
                if (Equals(editValue, value)) return;
                var changing = new ChangingEventArgs(editValue, value);
                EditValueChanging?.Invoke(this, changing);
                if (changing.Cancel) return;
                OldEditValue = editValue;
                editValue = changing.NewValue;
                OnEditValueChanged();
            }
        }

        protected virtual void OnEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);
        public virtual BaseEditViewInfo GetViewInfo() => new BaseEditViewInfo(this);
        public virtual bool IsNeededKey(KeyEventArgs e) => IsInputKey(e.KeyData);

        // Runs the control's own validation and says whether the value passed.
        public bool DoValidate() {
            var e = new CancelEventArgs();
            OnValidating(e);
            if (!e.Cancel) OnValidated(EventArgs.Empty);
            return !e.Cancel;
        }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
    }

    public class TextBoxMaskBox : TextBox {
        public TextBoxMaskBox(TextEdit ownerEdit) { OwnerEdit = ownerEdit; }
        public TextEdit OwnerEdit { get; }
        public object EditValue { get; set; }
        public string EditText { get => Text; set => Text = value; }
        public string MaskBoxText => Text;
        public void SetEditValue(object editValue, string text, bool raiseModified) { EditValue = editValue; Text = text; }
    }

    public class TextEdit : BaseEdit {
        protected override RepositoryItem CreateProperties() => new RepositoryItemTextEdit();
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        public TextEdit() { MaskBox = new TextBoxMaskBox(this); }
        public TextBoxMaskBox MaskBox { get; }
        public int SelectionStart { get; set; }
        public int SelectionLength { get; set; }
        /// <summary>
        /// SelectionStart and SelectionLength are stored numbers read against Text, with no link to
        /// the MaskBox or a caret, whereas DevExpress reads and sets the inner text box's
        /// selection. With Text "hello", start 2 and length 10, the length is cut to 3 and the
        /// result is "llo".
        /// </summary>
        public string SelectedText => Text.Substring(Math.Min(SelectionStart, Text.Length), Math.Max(0, Math.Min(SelectionLength, Text.Length - SelectionStart)));
        public void SelectAll() { SelectionStart = 0; SelectionLength = Text.Length; }
        public void DeselectAll() => SelectionLength = 0;

        // The text and the value are one: setting either one shows in the other.
        public override string Text {
            get => base.Text;
            set { base.Text = value; EditValue = value; }
        }
        protected override void OnEditValueChanged() {
            base.Text = EditValue?.ToString() ?? string.Empty;
            base.OnEditValueChanged();
        }
    }

    public class MemoEdit : TextEdit {
        protected override RepositoryItem CreateProperties() => new RepositoryItemMemoEdit();
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
    }

    public class ButtonEdit : TextEdit {
        protected override RepositoryItem CreateProperties() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        /// <summary>
        /// Never raised here, because no buttons are drawn or clicked; in DevExpress these fire
        /// when an editor button is pressed and clicked.
        /// </summary>
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        public override BaseEditViewInfo GetViewInfo() => new ButtonEditViewInfo(this);
    }

    public class SpinEdit : ButtonEdit {
        protected override RepositoryItem CreateProperties() => new RepositoryItemSpinEdit();
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        public decimal Value { get => Convert.ToDecimal(EditValue ?? 0m); set => EditValue = value; }
        public event SpinEventHandler Spin;
    }

    public class PopupBaseEdit : ButtonEdit, Utils.Win.IPopupControl {
        protected override RepositoryItem CreateProperties() => new RepositoryItemPopupBase();
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
        // The stand-in opens no popup window.
        public Control PopupWindow { get; protected set; }
        public bool IsPopupOpen => false;
        protected virtual PopupBaseForm CreatePopupForm() => null;
        public virtual void ShowPopup() { }
        public virtual void ClosePopup() { }
        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
    }

    public class DateEdit : PopupBaseEdit {
        protected override RepositoryItem CreateProperties() => new RepositoryItemDateEdit();
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        public DateTime DateTime { get => EditValue is DateTime date ? date : DateTime.MinValue; set => EditValue = value; }
    }

    public class PopupBaseAutoSearchEdit : PopupBaseEdit {
        protected override RepositoryItem CreateProperties() => new RepositoryItemPopupBaseAutoSearchEdit();
        public new RepositoryItemPopupBaseAutoSearchEdit Properties => (RepositoryItemPopupBaseAutoSearchEdit)base.Properties;
        public string AutoSearchText { get; set; } = string.Empty;
        public void StartAutoSearch(string text, bool showPopup) => AutoSearchText = text;
    }

    public class ComboBoxEdit : PopupBaseAutoSearchEdit {
        protected override RepositoryItem CreateProperties() => new RepositoryItemComboBox();
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        /// <summary>
        /// SelectedIndex and SelectedItem are plain stored values: setting one changes neither the
        /// other nor EditValue, and SelectedIndexChanged is never raised, whereas DevExpress picks
        /// the item from the list and sets EditValue.
        /// </summary>
        public int SelectedIndex { get; set; } = -1;
        public object SelectedItem { get; set; }
        public event EventHandler SelectedIndexChanged;
    }

    public class ImageComboBoxEdit : ComboBoxEdit {
        protected override RepositoryItem CreateProperties() => new RepositoryItemImageComboBox();
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
    }

    public class LookUpEditBase : PopupBaseAutoSearchEdit {
        protected override RepositoryItem CreateProperties() => new RepositoryItemLookUpEditBase();
        public new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;
        public event ProcessNewValueEventHandler ProcessNewValue;
    }

    public class LookUpEdit : LookUpEditBase {
        protected override RepositoryItem CreateProperties() => new RepositoryItemLookUpEdit();
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
        /// <summary>
        /// Stored only; unlike DevExpress, setting it selects no data source row and leaves
        /// EditValue as it is.
        /// </summary>
        public int ItemIndex { get; set; } = -1;
    }

    public class GridLookUpEditBase : LookUpEditBase {
        protected override RepositoryItem CreateProperties() => new RepositoryItemGridLookUpEditBase();
        public new RepositoryItemGridLookUpEditBase Properties => (RepositoryItemGridLookUpEditBase)base.Properties;
        public override BaseEditViewInfo GetViewInfo() => new GridLookUpEditBaseViewInfo(this);
    }

    public class GridLookUpEdit : GridLookUpEditBase {
        protected override RepositoryItem CreateProperties() => new RepositoryItemGridLookUpEdit();
        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
    }

    public class SearchLookUpEdit : GridLookUpEditBase {
        protected override RepositoryItem CreateProperties() => new RepositoryItemSearchLookUpEdit();
        public new RepositoryItemSearchLookUpEdit Properties => (RepositoryItemSearchLookUpEdit)base.Properties;
    }

    public class CheckEdit : BaseEdit {
        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckEdit();
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        public bool Checked { get => EditValue is bool value && value; set => EditValue = value; }
        public CheckState CheckState {
            get => EditValue == null && Properties.AllowGrayed ? CheckState.Indeterminate : Checked ? CheckState.Checked : CheckState.Unchecked;
            set => EditValue = value == CheckState.Indeterminate ? null : (object)(value == CheckState.Checked);
        }
        public void Toggle() => Checked = !Checked;
        public override string Text { get => Properties.Caption; set => Properties.Caption = value; }
        protected override void OnEditValueChanged() {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }
        public event EventHandler CheckedChanged;
    }

    public class PictureEdit : BaseEdit {
        protected override RepositoryItem CreateProperties() => new RepositoryItemPictureEdit();
        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;
        public Image Image { get => EditValue as Image; set => EditValue = value; }
        public SvgImage SvgImage { get; set; }
        public SvgImageColorizationMode SvgImageColorizationMode { get; set; }
        /// <summary>
        /// Reads at once, and only from a file path through Image.FromFile, whereas DevExpress
        /// loads in the background and also takes web addresses; a missing file throws here at the
        /// call.
        /// </summary>
        public void LoadAsync(string url) => Image = Image.FromFile(url);
        // The stand-in has no image editor dialog: the picture stays as it was, as when the dialog is cancelled.
        public void ShowImageEditorDialog() { }
        public event EventHandler<ImageEditorDialogShowingEventArgs> ImageEditorDialogShowing;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event EventHandler PropertiesChanged;
    }

    public class ImageEditorDialogShowingEventArgs : EventArgs {
        public ImageEditorDialogShowingEventArgs(ImageEditorDialogForm form) { Form = form; }
        public ImageEditorDialogForm Form { get; }
        public System.Collections.Generic.List<IGraphicCommand> Commands { get; } = new System.Collections.Generic.List<IGraphicCommand>();
    }

    public class ProgressBarControl : BaseEdit {
        protected override RepositoryItem CreateProperties() => new RepositoryItemProgressBar();
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;
        public bool ShowProgressInTaskBar { get; set; }
    }

    public class XtraMessageBoxForm : XtraForm { }

    public class XtraMessageShowingArgs : EventArgs {
        public XtraMessageShowingArgs(XtraMessageBoxForm form) { MessageBoxForm = form; }
        public XtraMessageBoxForm MessageBoxForm { get; }
        public XtraMessageBoxForm Form => MessageBoxForm;
    }

    public class XtraMessageBoxArgs {
        public string Caption { get; set; }
        public string Text { get; set; }
        public DialogResult[] Buttons { get; set; } = { DialogResult.OK };
        public int DefaultButtonIndex { get; set; }
        public Icon Icon { get; set; }
        public event EventHandler<XtraMessageShowingArgs> Showing;
        internal void OnShowing(XtraMessageBoxForm form) => Showing?.Invoke(this, new XtraMessageShowingArgs(form));
    }

    public static class XtraMessageBox {
        /// <summary>
        /// Hands over to the plain Windows Forms MessageBox, so no DevExpress skin or look and feel
        /// is applied, unlike the real XtraMessageBox, which shows its own form.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);

        // A plain form: the text, one button per result asked for, and the Showing hook before it opens.
        public static DialogResult Show(XtraMessageBoxArgs args) {
            using var form = new XtraMessageBoxForm { Text = args.Caption, Icon = args.Icon, StartPosition = FormStartPosition.CenterParent };
            form.Controls.Add(new Label { Text = args.Text, Dock = DockStyle.Fill });
            for (int i = args.Buttons.Length - 1; i >= 0; i--) {
                var button = new SimpleButton { Text = args.Buttons[i].ToString(), DialogResult = args.Buttons[i], Dock = DockStyle.Bottom };
                form.Controls.Add(button);
                if (i == args.DefaultButtonIndex) form.AcceptButton = button;
            }
            args.OnShowing(form);
            return form.ShowDialog();
        }
    }
}

// The project imports these namespaces without naming a type from them; an internal marker makes each one exist.
namespace DevExpress.XtraEditors.Registrator { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.Frames { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.DXErrorProvider.Helpers { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.Mask.Predefined { internal static class NamespaceMarker { } }
