/*
 * Declares the group collection, where Add takes an id and a caption and the indexer takes the id.
 */
using DraviVex;


namespace RalvoVex;

public interface ICntTaskPanelGroups : IVB6Collection<ICntTaskPanelGroup>
{
  ICntTaskPanelGroup Add(int id, string caption);

  ICntTaskPanelGroup this[int id] { get; }
}
