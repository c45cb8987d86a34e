/*
 * Event-argument classes for a multi-combo control. Each carries the index of the combo that
 * raised the event, plus either the shown object, the key code and shift state, or an ASCII key
 * value. Indexes passed to a constructor are read-only afterwards, while key values stay settable.
 */
using TorvoDex;
using System;

namespace RalvoVex
{
    /// <summary>
    /// Combo Multiactivex Controls
    /// </summary>
    public class MuestraObjetoComboUsuarioMultEventArgs : EventArgs
    {
        /// <summary>
        /// Reads 0 until a caller assigns AComboIndex, since no constructor sets it.
        /// </summary>
        private int _ComboIndex;
        public int AComboIndex { get => _ComboIndex; set => _ComboIndex = value; }

        /// <summary>
        /// Null until AObj is assigned, because no constructor sets it.
        /// </summary>
        private IItem _obj;
        public IItem  AObj { get => _obj; set => _obj = value; }
    }

    public class ComboMultClickEventArgs : EventArgs
    {
        private readonly int _ComboIndex;
        public int AComboIndex { get => _ComboIndex;  }

        public ComboMultClickEventArgs()
        {
            
        }
    }

    public class ComboMultKeyDownEventArgs : EventArgs
    {
        private readonly int _ComboIndex;
        public int AComboIndex { get => _ComboIndex; }
        private int  _keyCode;
        private int  _shift;
        /// <summary>
        /// KeyCode and Shift keep public setters, so a handler can change them after the event args
        /// are built.
        /// </summary>
        public int KeyCode { get => _keyCode; set => _keyCode = value; }
        public int Shift { get => _shift; set => _shift = value; }

        /// <summary>
        /// The index goes straight into the readonly field, while the key code and shift go through
        /// their setters.
        /// </summary>
        public ComboMultKeyDownEventArgs(int comboindex,int keycode,int shift)
        {
            _ComboIndex = comboindex;
            KeyCode = keycode;
            Shift = shift;
        }
    }
    public class ComboMultKeyUpEventArgs : EventArgs
    {
        private readonly int _ComboIndex;
        public int AComboIndex { get => _ComboIndex; }
        private int _keyCode;
        private int _shift;
        public int KeyCode { get => _keyCode; set => _keyCode = value; }
        public int Shift { get => _shift; set => _shift = value; }

        public ComboMultKeyUpEventArgs(int comboindex, int keycode, int shift)
        {
            _ComboIndex = comboindex;
            KeyCode = keycode;
            Shift = shift;
        }
    }
    public class ComboMultKeyPressVB6EventArgs : EventArgs
    {
        private readonly int _ComboIndex;
        public int AComboIndex { get => _ComboIndex; }
        private int  _KeyAscii;
        /// <summary>
        /// Settable, unlike AComboIndex, so a handler may replace the key value it receives.
        /// </summary>
        public int KeyAscii { get => _KeyAscii; set => _KeyAscii = value; }
        public ComboMultKeyPressVB6EventArgs(int comboindex, int keyascii)
        {
            _ComboIndex = comboindex;
            KeyAscii = keyascii;
        }
    }
}
