/*
 * Pairs a caption with an int Data value, as one entry of a constraints list.
 */
namespace RalvoVex;

public interface ICntReportRecordItemConstraint
{
  string Caption { get; set; }

  int Data { get; set; }
}
