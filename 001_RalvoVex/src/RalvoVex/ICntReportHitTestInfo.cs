/*
 * Describes what lies at a point: column, row, item, a hit code, a block and a track position.
 */
namespace RalvoVex;

public interface ICntReportHitTestInfo
{
  ICntReportColumn Column { get; }

  ICntReportRow Row { get; }

  ICntReportRecordItem Item { get; }

  XTPReportHitTestInfoCode ht { get; }

  ICntGanttBlock Block { get; }

  int TrackPosition { get; }
}
