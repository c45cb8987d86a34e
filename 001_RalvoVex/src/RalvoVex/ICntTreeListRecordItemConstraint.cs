/*
 * Pairs a caption with an int Data value for one constraint entry.
 */
namespace RalvoVex;

public interface ICntTreeListRecordItemConstraint
{
  string Caption { get; set; }

  int Data { get; set; }
}
