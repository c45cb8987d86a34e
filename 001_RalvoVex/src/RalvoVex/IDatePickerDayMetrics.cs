/*
 * Appearance contract with settable ForeColor, BackColor and Font of System.Drawing types.
 */
namespace RalvoVex
{
    public interface IDatePickerDayMetrics
    {
        System.Drawing.Color ForeColor { get; set; }
        System.Drawing.Color BackColor { get; set; }
        System.Drawing.Font Font {  get; set; }
    }
}
