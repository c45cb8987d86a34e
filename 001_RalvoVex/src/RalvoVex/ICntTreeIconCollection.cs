/*
 * Declares a collection of IBelbeRia images. AddIcon stores one under a command and an image
 * state, and GetImage fetches one by command and width.
 */
using DraviVex;
using WelveRia;


namespace RalvoVex;

public interface ICntTreeIconCollection : IVB6Collection<IBelbeRia>
{
  void AddIcon(IBelbeRia handle, int command, XTPImageState imageState);

  IBelbeRia GetImage(int command, int width);

  void RemoveAll();
}
