// Stand-in for DevExpress.XtraEditors.Controls (DevExpress WinForms, not served): editor enums, event arguments and item models holding plain values.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls {
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum BorderStyles { NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003, Default }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Ellipsis, Undo, Redo, Delete, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, Plus, Minus, DropDown, Search, Clear, Separator }
    public enum CameraMenuItemVisibility { Auto, Always, Never }
    public enum CheckBoxStyle { Default, Custom, Radio, SvgCheckBox1, SvgRadio1, SvgToggle1, SvgStar1, SvgFlag1, SvgHeart1, SvgLock1, SvgThumb1 }
    public enum ExceptionMode { Default, ThrowException, DisplayError, Ignore, NoAction }
    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    /// <summary>
    /// This enum has no members in this stub, unlike DevExpress, where it holds one member for each
    /// localizable editor string.
    /// </summary>
    public enum StringId { }

    public class ChangingEventArgs : CancelEventArgs {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class CloseUpEventArgs : EventArgs {
        public CloseUpEventArgs(object value, bool acceptValue, PopupCloseMode closeMode) { Value = value; AcceptValue = acceptValue; CloseMode = closeMode; }
        public object Value { get; set; }
        public bool AcceptValue { get; set; }
        public PopupCloseMode CloseMode { get; }
    }
    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class EditorButtonImageOptions {
        public Image Image { get; set; }
        public SvgImage SvgImage { get; set; }
    }

    public class EditorButton {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public EditorButtonImageOptions ImageOptions { get; } = new EditorButtonImageOptions();
    }
    public class EditorButtonCollection : List<EditorButton> { }

    public class ButtonPressedEventArgs : EventArgs {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class InvalidValueExceptionEventArgs : EventArgs {
        public InvalidValueExceptionEventArgs(string errorText, object value) { ErrorText = errorText; Value = value; }
        public string ErrorText { get; set; }
        public object Value { get; }
        public ExceptionMode ExceptionMode { get; set; }
    }
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

    public class ProcessNewValueEventArgs : EventArgs {
        public ProcessNewValueEventArgs(object displayValue) { DisplayValue = displayValue; }
        public object DisplayValue { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);

    public class LookUpEditAutoSearchEventArgs : EventArgs {
        public LookUpEditAutoSearchEventArgs(string text) { Text = text; }
        public string Text { get; }
        public FindPanelParserKind ParserKind { get; private set; }
        public FilterCondition Condition { get; private set; }
        public void SetParameters(FindPanelParserKind parserKind, FilterCondition condition) { ParserKind = parserKind; Condition = condition; }
    }
    public delegate void LookUpEditAutoSearchEventHandler(object sender, LookUpEditAutoSearchEventArgs e);

    public class QueryCheckStateByValueEventArgs : EventArgs {
        public QueryCheckStateByValueEventArgs(object value) { Value = value; }
        public object Value { get; }
        public CheckState CheckState { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void QueryCheckStateByValueEventHandler(object sender, QueryCheckStateByValueEventArgs e);

    public class QueryValueByCheckStateEventArgs : EventArgs {
        public QueryValueByCheckStateEventArgs(CheckState checkState) { CheckState = checkState; }
        public CheckState CheckState { get; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void QueryValueByCheckStateEventHandler(object sender, QueryValueByCheckStateEventArgs e);

    public class SpinEventArgs : EventArgs {
        public SpinEventArgs(bool isSpinUp) { IsSpinUp = isSpinUp; }
        public bool IsSpinUp { get; }
        public bool Handled { get; set; }
    }
    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public class DateRange {
        public DateRange(DateTime startDate, DateTime endDate) { StartDate = startDate; EndDate = endDate; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    /// <summary>
    /// In this stub this is a plain list, unlike the DevExpress item collection, which also has
    /// BeginUpdate, EndUpdate and change notification.
    /// </summary>
    public class ComboBoxItemCollection : List<object> { }

    public class ImageComboBoxItem {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(string description, object value) { Description = description; Value = value; }
        public ImageComboBoxItem(string description, object value, int imageIndex) : this(description, value) { ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        // The images of the editor settings that hold this item.
        public object Images => Owner?.SmallImages;
        internal RepositoryItemImageComboBox Owner { get; set; }
    }

    public class ImageComboBoxItemCollection : Collection<ImageComboBoxItem> {
        readonly RepositoryItemImageComboBox owner;
        public ImageComboBoxItemCollection(RepositoryItemImageComboBox owner) { this.owner = owner; }
        protected override void InsertItem(int index, ImageComboBoxItem item) { item.Owner = owner; base.InsertItem(index, item); }
    }

    public class LookUpColumnInfo {
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
        public string FieldName { get; }
        public bool Visible { get; set; } = true;
    }
    public class LookUpColumnInfoCollection : List<LookUpColumnInfo> {
        public LookUpColumnInfo this[string fieldName] => this.FirstOrDefault(column => column.FieldName == fieldName);
    }
}
