/*
 * Declares editor settings for a record item: a constraint list, edit flags, text selection, and
 * expand or combo buttons.
 */
namespace RalvoVex;

public interface ICntReportRecordItemEditOptions
{
  ICntReportRecordItemConstraints Constraints { get; }

  bool SelectTextOnEdit { get; set; }

  void AddExpandButton();

  void AddComboButton(bool inside = false);

  bool AllowEdit { get; set; }

  bool ConstraintEdit { get; set; }
}
