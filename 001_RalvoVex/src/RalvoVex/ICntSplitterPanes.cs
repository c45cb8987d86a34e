/*
 * Declares the pane collection, whose Add takes a pane name, a split direction and an optional new
 * pane name.
 */
using DraviVex;


namespace RalvoVex;

public interface ICntSplitterPanes : IVB6Collection<ICntSplitterPane>
{
  ICntSplitterPane Add(string paneName, SplitType splitDir, string newPaneName = "");
}
