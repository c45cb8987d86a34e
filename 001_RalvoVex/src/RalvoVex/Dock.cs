/*
 * Declares a docking host whose panes are created from an id, a size and a DockingDirection
 * relative to an optional neighbour pane. Panes can be found by id or by index and destroyed one
 * at a time or all together, and each pane exposes its own client rectangle and its minimum and
 * maximum track sizes.
 */
namespace RalvoVex
{
    public interface ICntDock : DraviVex.IControl
    {
        ICntDockPane CreatePane(int id, int cx, int cy, DockingDirection direction, ICntDockPane neighbour = null);
        ICntDockPane FindPane(int id);
        void DestroyPane(ICntDockPane pane);
        void RecalcLayout();
        void RedrawPanes();
        void DestroyAll();
        ICntDockPane this[int index] { get; }
        int PanesCount { get; }
        /// <summary>
        /// The four edges come back through ref parameters in the order left, top, right, bottom,
        /// so callers must pass variables rather than values.
        /// </summary>
        void GetClientRect(ref int left, ref int top, ref int right, ref int bottom);
        string GetFicheroConfiguracionLayoutLocal();
    }

    public interface ICntDockPane
    {
        PaneOptions Options { get; set; }
        string Title { get; set; }
        int Handle { get; set; }
        bool Maximized { get; set; }
        int Id { get; }
        DockingPaneEnableOptions Enabled { get; set; }
        ICntDockPaneTrackSize MinTrackSize { get; }
        ICntDockPaneTrackSize MaxTrackSize { get; }
        void Hide();
        void Select();
        void AttachTo(ICntDockPane pane);
        void SetHandle(int handle);
        void GetClientRect(ref int left, ref int top, ref int right, ref int bottom);
    }

    public interface ICntDockPaneTrackSize
    {
        void SetSize(int width, int height);
        int Height { get; set; }
        int Width { get; set; }
    }
}
