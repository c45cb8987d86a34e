/*
 * Identifies a cell button by Id, together with the item and row that hold it.
 */
namespace RalvoVex;

public interface ICntReportInplaceButton
{
  int Id { get; }

  ICntReportRecordItem Item { get; }

  ICntReportRow Row { get; }
}
