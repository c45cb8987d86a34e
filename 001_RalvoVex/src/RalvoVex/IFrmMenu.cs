/*
 * Menu contract: PopupMenu takes a menu name, and Instancia holds an IItemColeccion.
 */
using TorvoDex;

namespace RalvoVex
{
    public interface IFrmMenu
    {
        void PopupMenu(string nombreMenu);

        IItemColeccion Instancia { get; set; }
    }
}
