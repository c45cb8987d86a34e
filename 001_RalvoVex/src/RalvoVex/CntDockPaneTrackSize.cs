/*
 * Stores a width and height for a dock panel, written together by SetSize or one at a time, with
 * no checks or change notification.
 */
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;

namespace RalvoVex
{
    class CntDockPaneTrackSize : ICntDockPaneTrackSize
    {
        private CntDockPanel WindowPane;

        internal CntDockPaneTrackSize(CntDockPanel windowPane)
        {
            WindowPane = windowPane;
        }

        private int depth;

        public int Height
        {  get { return depth; }
            set { depth = value; }
        }

        private int length;

        public int Width
        {  get { return length; }
            set { length = value; }
        }

        /// <summary>
        /// Negative or zero values are kept as given.
        /// </summary>
        public void SetSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

    }
}
