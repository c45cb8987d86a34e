/*
 * Declares a tab control contract. Tabs are inserted at an index with a caption, a child control
 * and an image index, and are read and removed by index. The client area is exposed as left, top,
 * width and height.
 */
using DraviVex;


namespace RalvoVex;

public interface ICntTab : IControl, IControlResizable, IControlArray, IControlFont
{
  new delegate void TabClosingEventHandler(object sender, TabClosingEventArgs args);
  new delegate void SelectedChangedHandler(object sender, SelectedChangedEventArgs args);
  /// <summary>
  /// Both events are re-declared with new and carry their own argument types.
  /// </summary>
  new event TabClosingEventHandler TabClosing;
  new event SelectedChangedHandler SelectedChanged;

  IAhoraTab InsertItem(int aIndex, string aCaption, IControl aChild, int aImage);

  IAhoraTab Item(int aIndex);

  void RemoveItem(int aIndex);

  void RemoveAll();

  int ItemCount { get; }

  IAhoraTab Selected { get; }

  int ClientWidth { get; }

  int ClientHeight { get; }

  int ClientTop { get; }

  int ClientLeft { get; }

  /// <summary>
  /// MuestraBotonCerrar has only a setter, so its value cannot be read through this contract.
  /// </summary>
  bool MuestraBotonCerrar { set; }
}
