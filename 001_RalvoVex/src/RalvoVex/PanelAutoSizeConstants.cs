/*
 * Three auto-size values, 0 to 2. An unassigned field holds sbrNoAutoSize.
 */
namespace RalvoVex
{
    public enum PanelAutoSizeConstants
    {
        sbrNoAutoSize = 0,
        sbrSpring = 1,
        sbrContents = 2
    }
}
