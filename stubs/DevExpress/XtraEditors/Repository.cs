// Stand-in for DevExpress.XtraEditors.Repository (DevExpress WinForms, not served): editor settings as plain models.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository {
    public enum GridLookUpSearchMode { AutoFilter, AutoComplete, AutoSearch }
    public enum ZoomingOperationMode { Default, MouseWheel, ControlMouseWheel }

    public class RepositoryItemCollection : List<RepositoryItem> {
        public RepositoryItem this[string name] => this.FirstOrDefault(item => item.Name == name);

        // Makes the settings for an editor named as DevExpress names it (TextEdit makes RepositoryItemTextEdit) and adds them.
        public RepositoryItem Add(string editorName) {
            var type = typeof(RepositoryItem).Assembly.GetType(typeof(RepositoryItem).FullName + editorName)
                ?? throw new ArgumentException("No editor settings for " + editorName + ".", nameof(editorName));
            var item = (RepositoryItem)Activator.CreateInstance(type);
            Add(item);
            return item;
        }
    }

    public class RepositoryItem : Component, ISupportInitialize {
        public string Name { get; set; }
        public string NullText { get; set; } = string.Empty;
        public string AccessibleName { get; set; }
        public bool ReadOnly { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool AllowFocused { get; set; } = true;
        public BorderStyles BorderStyle { get; set; } = BorderStyles.Default;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public BaseEdit OwnerEdit { get; internal set; }
        public object EditValue => OwnerEdit?.EditValue;
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Enter;
        public virtual BaseEdit CreateEditor() => new BaseEdit();
        public virtual string GetDisplayText(object editValue) =>
            editValue is IFormattable formattable && !string.IsNullOrEmpty(DisplayFormat.FormatString) ? formattable.ToString(DisplayFormat.FormatString, null) : editValue?.ToString() ?? string.Empty;
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, unlike DevExpress, where they lock the
        /// settings during initialization and apply the held-back changes at EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem {
        public MaskSettings MaskSettings { get; } = new MaskSettings();
        public MaskProperties Mask { get; } = new MaskProperties();
        public bool UseMaskAsDisplayFormat { get; set; }
        public int MaxLength { get; set; }
        public char PasswordChar { get; set; }
        public string NullValuePrompt { get; set; }
        public override BaseEdit CreateEditor() => new TextEdit();
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit {
        public override BaseEdit CreateEditor() => new MemoEdit();
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        public override BaseEdit CreateEditor() => new ButtonEdit();
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
        public override BaseEdit CreateEditor() => new SpinEdit();
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit {
        public Size PopupFormSize { get; set; }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public override BaseEdit CreateEditor() => new PopupBaseEdit();
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase {
        public override BaseEdit CreateEditor() => new DateEdit();
    }

    /// <summary>
    /// With no CreateEditor override, this stub makes a PopupBaseEdit, unlike DevExpress, where
    /// these settings create a ColorPickEdit.
    /// </summary>
    public class RepositoryItemColorPickEdit : RepositoryItemPopupBase {
        public event EventHandler ColorChanged;
    }

    public class RepositoryItemPopupBaseAutoSearchEdit : RepositoryItemPopupBase {
        public override BaseEdit CreateEditor() => new PopupBaseAutoSearchEdit();
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBaseAutoSearchEdit {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public override BaseEdit CreateEditor() => new ComboBoxEdit();
    }

    /// <summary>
    /// This stub inherits CreateEditor and so makes a ComboBoxEdit, unlike DevExpress, where these
    /// settings create a FontEdit.
    /// </summary>
    public class RepositoryItemFontEdit : RepositoryItemComboBox { }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox {
        public RepositoryItemImageComboBox() { Items = new ImageComboBoxItemCollection(this); }
        public new ImageComboBoxItemCollection Items { get; }
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public override BaseEdit CreateEditor() => new ImageComboBoxEdit();
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBaseAutoSearchEdit {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = string.Empty;
        public string ValueMember { get; set; } = string.Empty;
        public BestFitMode BestFitMode { get; set; }
        public int PopupFormWidth { get; set; }
        public event LookUpEditAutoSearchEventHandler AutoSearch;
        public override BaseEdit CreateEditor() => new LookUpEditBase();
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowFooter { get; set; } = true;
        public bool ShowHeader { get; set; } = true;
        public bool UseDropDownRowsAsMaxCount { get; set; }
        /// <summary>
        /// This does nothing in this stub, unlike DevExpress, where PopulateColumns fills Columns
        /// with one column for each field of DataSource.
        /// </summary>
        public void PopulateColumns() { }
        public override BaseEdit CreateEditor() => new LookUpEdit();
    }

    public class RepositoryItemGridLookUpEditBase : RepositoryItemLookUpEditBase {
        public XtraGrid.Views.Grid.GridView View { get; set; } = new XtraGrid.Views.Grid.GridView();
        public XtraGrid.Views.Base.ColumnView PopupView { get => View; set => View = (XtraGrid.Views.Grid.GridView)value; }
        public DefaultBoolean AllowNullInput { get; set; }
        public PopupFilterMode PopupFilterMode { get; set; }

        // The row of the data source whose ValueMember holds the key, or null.
        public object GetRowByKeyValue(object keyValue) {
            if (!(ListBindingHelper.GetList(DataSource) is IEnumerable rows)) return null;
            foreach (object row in rows)
                if (Equals(TypeDescriptor.GetProperties(row)[ValueMember]?.GetValue(row), keyValue)) return row;
            return null;
        }
        public override BaseEdit CreateEditor() => new GridLookUpEditBase();
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemGridLookUpEditBase {
        public GridLookUpSearchMode SearchMode { get; set; }
        public override BaseEdit CreateEditor() => new GridLookUpEdit();
    }

    public class RepositoryItemSearchLookUpEdit : RepositoryItemGridLookUpEditBase {
        // As a click on the clear button: the editor's value goes.
        public void ClearClick() { if (OwnerEdit != null) OwnerEdit.EditValue = null; }
        public override BaseEdit CreateEditor() => new SearchLookUpEdit();
    }

    public class CheckBoxOptions {
        public CheckBoxStyle Style { get; set; }
    }

    public class CheckEditImageOptions {
        public Image ImageChecked { get; set; }
        public Image ImageUnchecked { get; set; }
        public Image ImageGrayed { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem {
        public string Caption { get; set; } = string.Empty;
        public bool AllowGrayed { get; set; }
        public object ValueGrayed { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public HorzAlignment GlyphAlignment { get; set; }
        public VertAlignment GlyphVerticalAlignment { get; set; }
        public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
        public CheckEditImageOptions ImageOptions { get; } = new CheckEditImageOptions();
        public event QueryCheckStateByValueEventHandler QueryCheckStateByValue;
        public event QueryValueByCheckStateEventHandler QueryValueByCheckState;
        public override BaseEdit CreateEditor() => new CheckEdit();
    }

    public class RepositoryItemPictureEdit : RepositoryItem {
        public PictureSizeMode SizeMode { get; set; }
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
        public bool ShowMenu { get; set; } = true;
        public DefaultBoolean AllowZoom { get; set; }
        public DefaultBoolean ShowEditMenuItem { get; set; }
        public DefaultBoolean ShowZoomSubMenu { get; set; }
        public bool ShowScrollBars { get; set; }
        public ZoomingOperationMode ZoomingOperationMode { get; set; }
        public double ZoomPercent { get; set; } = 100.0;
        public override BaseEdit CreateEditor() => new PictureEdit();
    }

    public class RepositoryItemProgressBar : RepositoryItem {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
        public override BaseEdit CreateEditor() => new ProgressBarControl();
    }

    /// <summary>
    /// With no CreateEditor override, this stub makes a plain BaseEdit, unlike DevExpress, where
    /// these settings create a TrackBarControl.
    /// </summary>
    public class RepositoryItemTrackBar : RepositoryItem {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 10;
        public bool ShowLabels { get; set; }
    }
}
