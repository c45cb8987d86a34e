namespace RalvoVex
{
    /// <summary>
    /// Docking pane of the screens; CntDockPaneTrackSize keeps the tracked minimum and maximum
    /// sizes of one such pane.
    /// </summary>
    public class CntDockPanel : DockPanelAhora
    {
    }
}
