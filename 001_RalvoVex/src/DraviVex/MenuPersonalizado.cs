using DevExpress.XtraBars;
using System;
using System.Windows.Forms;

namespace DraviVex
{
    /// <summary>
    /// Base for a named context menu that a grid or form fills with items. Derived classes own item
    /// storage and display, while this class owns the click and before-show events and their error
    /// handling.
    /// </summary>
    public abstract class MenuPersonalizado
    {
        public string Name;
        /// <summary>
        /// will be set by the Popup menu control.
        /// </summary>
        public ContextMenuStrip PopupMenu;
        /// <summary>
        /// will be set by the Popup menu control.
        /// </summary>
        public IControlGrid GridControl;
        public bool Multiple;
        public ContextMenuStrip miMenu;

        /// <summary>
        /// Key is the value later passed to MenuClick subscribers when the item is chosen, so it
        /// should be unique within one menu.
        /// </summary>
        public abstract void AddItem(string New, string Key, string TaskName);

        public abstract void Clear();

        public abstract string GetNameByIndex(int Index);

        public abstract void RemoveItem(string Key);

        public event Action<string> MenuClick;
        /// <summary>
        /// This is used by the MinForms to set the popup. Forms/Controls can subscribe to this event and 
        /// customize/filter when and if the menu is shown.
        /// </summary>
        public event BeforeShowMenuEventHandler BeforeShowMenu;

        /// <summary>
        /// Exceptions thrown by any MenuClick subscriber are caught here and passed to
        /// core.raiseError rather than reaching the menu control. The null check makes a click with
        /// no subscribers do nothing.
        /// </summary>
        internal void FireMenuClick(string sKey)
        {
            try
            {
                if (MenuClick != null)
                {
                    MenuClick(sKey);
                }
            }
            catch (Exception e)
            {
                core.raiseError(e);
            }
        }

        /// <summary>
        /// Event that is triggered when the menu bar is right-clicked.
        /// </summary>
        /// <param name="sender">The menu bar that is right-clicked</param>
        /// <param name="e">Celas, row and point clicked, and whether the menu can eb shown</param>
        internal void FireBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            try
            {
                if (BeforeShowMenu != null)
                {
                    BeforeShowMenu(sender, e);
                }
            }
            catch (Exception ex)
            {
                core.raiseError(ex);
            }
        }

        public abstract string[] Items();

        public abstract void Show();
    }
}
