/*
 * Event argument types for grid events. One carries a key code as an int, one carries a row
 * bookmark with a column index, and an internal one wraps a single integer.
 */
namespace RalvoVex
{
    public class GridKeyPressEventArgs : System.EventArgs
    {
        private int keyAsciiValue;

        /// <summary>
        /// Writable, so any handler holding the args object can replace the key value after
        /// construction.
        /// </summary>
        public int KeyAscii 
        {
            get
            {
                return keyAsciiValue;
            }
            set
            {
                keyAsciiValue = value;
            }
        }

        public GridKeyPressEventArgs(int keyascii)
        {
            KeyAscii = keyascii;    
        }
    }

    public class GridDragCellEventArgs
        : System.EventArgs
    {
        private DraviVex.Valor bookmark;

        private int columnIndex;

        /// <summary>
        /// Both values are set by the constructor and stay writable afterwards.
        /// </summary>
        public DraviVex.Valor RowBookmark
        {
            get
            {
                return bookmark;
            }
            set
            {
                bookmark = value;
            }
        }

        public int ColIndex
        {
            get
            {
                return columnIndex;
            }
            set
            {
                columnIndex = value;
            }
        }

        public GridDragCellEventArgs(DraviVex.Valor rowBookmark, int colIndex)
        {
            RowBookmark = rowBookmark;
            ColIndex = colIndex;
        }
    }
}

namespace RalvoVex.Internal
{
    internal class IntegerEventArgs : System.EventArgs
    {
        private int storedValue;

        internal IntegerEventArgs(int value)
        {
            storedValue = value;
        }

        /// <summary>
        /// The value is fixed at construction. It is exposed through a method and has no setter.
        /// </summary>
        public int GetValue()
        {
            return storedValue;
        }
    }
}
