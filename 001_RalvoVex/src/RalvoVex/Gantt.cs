/*
 * Declares a Gantt chart control and its parts: columns, rows, records, markers and blocks placed
 * on an integer time line. Items come from CreateTrackItem and gain blocks through AddBlock with a
 * position and a length. HitTest maps a point to a column, row, item, block and track position.
 * The time line, view port and work area are each given as an int min and max pair, and markers
 * and blocks also take int positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace RalvoVex
{
    public interface ICntGantt : DraviVex.IControl
    {
        bool AllowBlockMove { get; set; }
        bool AllowBlockRemove { get; set; }
        bool AllowBlockScale { get; set; }
        bool AutoColumnSizing { get; set; }
        bool FlexibleDrag { get; set; }
        bool FreeHeightMode { get; set; }
        int FreezeColumnsCount { get; set; }
        int MaxColumnWidth { get; set; }
        bool SnapToBlocks { get; set; }
        bool ShowTimeLinePosition { get; set; }
        bool ShowWorkArea { get; set; }
        bool ShowHeader { get; set; }
        bool ShowFooter { get; set; }
        int TimeLineMin { get; set; }
        int TimeLineMax { get; set; }
        int TimeLinePosition { get; set; }
        int ViewPortMin { get; set; }
        int ViewPortMax { get; set; }
        int WorkAreaMin { get; set; }
        int WorkAreaMax { get; set; }
        bool EnableMarkup { get; set; }
        void Populate();
        void ClearContent();
        void Redraw();
        /// <summary>
        /// Returns a single object that bundles every part that was hit, with ht holding the
        /// XTPReportHitTestInfoCode.
        /// </summary>
        ICntGanttHitTestInfo HitTest(int x, int y);
        ICntGanttColumns Columns { get; }
        ICntGanttItem CreateTrackItem();
        ICntGanttRow FocusedRow { get; set; }
        ICntGanttMarkers Markers { get; }
        ICntGanttRecords Records { get; }
        ICntGanttRows Rows { get; }
        ICntGanttRows SelectedRows { get; }
        DateTime FechaStart { get; set; }
        bool CalendarMode { get; set; }
        int NumeroHoraInicioCalendarMode { get; set; }
        event CntGanttTimeLineLabelHandler TimeLineLabel;
        void BeginUpdate();
        void EndUpdate();

        public delegate void CntGanttTimeLineLabelHandler(object sender, TimeLineLabelEventArgs args);
    }

    public interface ICntGanttBlock
    {
        string Caption { get; set; }
        Color Color { get; set; }
        string DescriptionText { get; set; }
        ICntGanttItem Item { get; set; }
        bool Locked { get; set; }
        string Tooltip { get; set; }
        int Position { get; set; }
    }

    public interface ICntGanttColumn
    {
        XTPColumnAlignment Alignment { get; set; }
        bool AllowDrag { get; set; }
        bool AutoSize { get; set; }
        string Caption { get; set; }
        bool Editable { get; set; }
        ICntGanttRecordItemEditOptions EditOptions { get; }
        XTPColumnAlignment HeaderAlignment { get; set; }
        int Index { get; set; }
        string Key { get; set; }
        int MinimumWidth { get; set; }
        bool Resizable { get; set; }
        bool Sortable { get; set; }
        string Tooltip { get; set; }
        bool Visible { get; set; }
        int Width { get; set; }
    }

    public interface ICntGanttColumns : IEnumerable<ICntGanttColumn>, IEnumerable
    {
        /// <summary>
        /// Takes the target index together with the caption, width and resizability in one call,
        /// and returns the new column.
        /// </summary>
        ICntGanttColumn Add(int index, string caption, int width, bool resizable);
        int Count { get; }
        void DeleteAll();
        ICntGanttColumn this[int index] { get; }
    }

    public interface ICntGanttHitTestInfo
    {
        ICntGanttColumn Column { get; }
        ICntGanttRow Row { get; }
        ICntGanttRecordItem Item { get; }
        XTPReportHitTestInfoCode ht { get; }
        ICntGanttBlock Block { get; }
        int TrackPosition { get; }
    }

    public interface ICntGanttItem
    {
        /// <summary>
        /// Tag is a plain string here, while Value holds a DraviVex.Valor.
        /// </summary>
        string Tag { get; set; }
        DraviVex.Valor Value { get; set; }
        /// <summary>
        /// isKey and the length are fixed when the block is created, because ICntGanttBlock exposes
        /// no setter for either. Position on the returned block can still be set afterwards.
        /// </summary>
        ICntGanttBlock AddBlock(bool isKey, int position, int length);
        ICntGanttRecord Record { get; }
    }

    public interface ICntGanttMarker
    {
        string Caption { get; set; }
        int Position { get; set; }
    }

    /// <summary>
    /// Entries can be read both through Marker(index) and through the indexer, and each takes an
    /// int. Add takes the position first and the caption second.
    /// </summary>
    public interface ICntGanttMarkers : IEnumerable<ICntGanttMarker>, IEnumerable
    {
        ICntGanttMarker Marker(int index);
        ICntGanttMarker this[int index] { get; }
        ICntGanttMarker Add(int position, string caption);
        void DeleteAll();
        int Count { get; }
    }
}
