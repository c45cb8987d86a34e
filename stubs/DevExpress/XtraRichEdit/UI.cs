// Stand-in for DevExpress.XtraRichEdit.UI (DevExpress WinForms, not served): the rich edit toolbar, its bars and items as plain XtraBars types.
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraRichEdit.UI {
    public class RichEditBarController : Component, ISupportInitialize {
        public RichEditBarController() { }
        public RichEditBarController(IContainer container) { container?.Add(this); }
        /// <summary>
        /// Assigning Control here does not link the bar items to any editor command.
        /// </summary>
        public List<BarItem> BarItems { get; } = new List<BarItem>();
        public RichEditControl Control { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemFontEditRichEdit : RepositoryItemFontEdit { }

    public class ClipboardBar : Bar { public RichEditControl Control { get; set; } }
    public class FontBar : Bar { public RichEditControl Control { get; set; } }
    public class ParagraphBar : Bar { public RichEditControl Control { get; set; } }
    public class StylesBar : Bar { public RichEditControl Control { get; set; } }
    public class EditingBar : Bar { public RichEditControl Control { get; set; } }

    /// <summary>
    /// Every item class below is an empty subclass. In DevExpress these items run their matching
    /// rich edit command when clicked and follow its enabled and checked state, and nothing of that
    /// happens here.
    /// </summary>
    public class ChangeFontNameItem : BarEditItem { }
    public class ChangeFontSizeItem : BarEditItem { }
    public class ChangeStyleItem : BarEditItem { }
    public class ChangeTextCaseItem : BarSubItem { }
    public class ChangeParagraphLineSpacingItem : BarSubItem { }
    public class ToggleParagraphAlignmentArabicJustifyGroupItem : BarSubItem { }
    public class PasteItem : BarButtonItem { }
    public class CutItem : BarButtonItem { }
    public class CopyItem : BarButtonItem { }
    public class PasteSpecialItem : BarButtonItem { }
    public class FontSizeIncreaseItem : BarButtonItem { }
    public class FontSizeDecreaseItem : BarButtonItem { }
    public class ChangeFontColorItem : BarButtonItem { }
    public class ChangeFontHighlightColorItem : BarButtonItem { }
    public class ChangeParagraphBackColorItem : BarButtonItem { }
    public class MakeTextUpperCaseItem : BarButtonItem { }
    public class MakeTextLowerCaseItem : BarButtonItem { }
    public class CapitalizeEachWordCaseItem : BarButtonItem { }
    public class ToggleTextCaseItem : BarButtonItem { }
    public class ClearFormattingItem : BarButtonItem { }
    public class ShowFontFormItem : BarButtonItem { }
    public class DecreaseIndentItem : BarButtonItem { }
    public class IncreaseIndentItem : BarButtonItem { }
    public class RtlDecreaseIndentItem : BarButtonItem { }
    public class RtlIncreaseIndentItem : BarButtonItem { }
    public class ShowLineSpacingFormItem : BarButtonItem { }
    public class AddSpacingBeforeParagraphItem : BarButtonItem { }
    public class RemoveSpacingBeforeParagraphItem : BarButtonItem { }
    public class AddSpacingAfterParagraphItem : BarButtonItem { }
    public class RemoveSpacingAfterParagraphItem : BarButtonItem { }
    public class ShowParagraphFormItem : BarButtonItem { }
    public class ShowEditStyleFormItem : BarButtonItem { }
    public class FindItem : BarButtonItem { }
    public class ReplaceItem : BarButtonItem { }
    public class ToggleFontBoldItem : BarCheckItem { }
    public class ToggleFontItalicItem : BarCheckItem { }
    public class ToggleFontUnderlineItem : BarCheckItem { }
    public class ToggleFontDoubleUnderlineItem : BarCheckItem { }
    public class ToggleFontStrikeoutItem : BarCheckItem { }
    public class ToggleFontDoubleStrikeoutItem : BarCheckItem { }
    public class ToggleFontSuperscriptItem : BarCheckItem { }
    public class ToggleFontSubscriptItem : BarCheckItem { }
    public class ToggleBulletedListItem : BarCheckItem { }
    public class ToggleNumberingListItem : BarCheckItem { }
    public class ToggleMultiLevelListItem : BarCheckItem { }
    public class RtlToggleBulletedListItem : BarCheckItem { }
    public class RtlToggleNumberingListItem : BarCheckItem { }
    public class RtlToggleMultiLevelListItem : BarCheckItem { }
    public class ToggleParagraphLeftToRightItem : BarCheckItem { }
    public class ToggleParagraphRightToLeftItem : BarCheckItem { }
    public class ToggleParagraphAlignmentLeftItem : BarCheckItem { }
    public class ToggleParagraphAlignmentCenterItem : BarCheckItem { }
    public class ToggleParagraphAlignmentRightItem : BarCheckItem { }
    public class ToggleParagraphAlignmentJustifyItem : BarCheckItem { }
    public class ToggleParagraphAlignmentArabicJustifyItem : BarCheckItem { }
    public class ToggleParagraphAlignmentJustifyLowItem : BarCheckItem { }
    public class ToggleParagraphAlignmentJustifyMediumItem : BarCheckItem { }
    public class ToggleParagraphAlignmentJustifyHighItem : BarCheckItem { }
    public class ToggleParagraphAlignmentDistributeItem : BarCheckItem { }
    public class ToggleParagraphAlignmentThaiDistributeItem : BarCheckItem { }
    public class ToggleShowWhitespaceItem : BarCheckItem { }
    public class SetSingleParagraphSpacingItem : BarCheckItem { }
    public class SetSesquialteralParagraphSpacingItem : BarCheckItem { }
    public class SetDoubleParagraphSpacingItem : BarCheckItem { }
}
