/*
 * Declares a property grid control contract. Items are found by caption or id passed as a Valor,
 * categories are added by title, and edits are reported through ValueChanged.
 */
using DraviVex;

namespace RalvoVex;

public interface ICntPropertyGrid : IControl
{
  IPropertyGridItem FindItem(Valor captionOrId);

  IPropertyGridItem AddCategory(string title);

  IPropertyGridItems Categories { get; }

  PropertySort PropertySort { get; set; }

  new delegate void CntPropertyGridValueChangeEventHandler(object sender, CntPropertyGridValueChangedEventArgs args);
  new event CntPropertyGridValueChangeEventHandler ValueChanged;
}
