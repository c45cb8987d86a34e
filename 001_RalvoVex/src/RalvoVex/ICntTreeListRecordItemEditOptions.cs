/*
 * Declares a constraint list, a combo button and a ConstraintEdit flag for a cell editor.
 */
namespace RalvoVex;

public interface ICntTreeListRecordItemEditOptions
{
  ICntTreeListRecordItemConstraints Constraints { get; }

  void AddComboButton(bool inside = false);

  bool ConstraintEdit { get; set; }
}
