namespace DraviVex
{
    /// <summary>
    /// Raised before a custom context menu is shown: the cell (row and column) and point clicked,
    /// and Cancel, which a handler sets to keep the menu from showing.
    /// </summary>
    public class BeforeShowMenuEventArgs : EventArgs
    {
        public BeforeShowMenuEventArgs(int row, int col, Point point)
        {
            Row = row;
            Col = col;
            Point = point;
        }

        public int Row { get; }

        public int Col { get; }

        public Point Point { get; }

        public bool Cancel { get; set; }
    }
}
