/*
 * Declares the edit settings of a Gantt cell: whether editing is allowed, whether text is selected
 * on entry, how values are constrained, and which expand or combo buttons are added.
 */
namespace RalvoVex
{
    public interface ICntGanttRecordItemEditOptions
    {
        ICntReportRecordItemConstraints Constraints { get; }
        bool SelectTextOnEdit { get; set; }
        void AddExpandButton();
        /// <summary>
        /// The inside flag defaults to false when the caller omits it.
        /// </summary>
        void AddComboButton(bool inside = false);
        bool AllowEdit { get; set; }
        bool ConstraintEdit { get; set; }
    }
}
