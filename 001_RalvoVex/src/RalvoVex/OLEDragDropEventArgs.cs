using System;
using System.Windows.Forms;

using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// Proporciona datos para  el evento  OLE_START_DRAG
    /// </summary>
    
    public class OLEStartDragEventArgs : EventArgs
    {
        /// <summary>
        /// Data Dragger asociada al evento.
        /// </summary>
        private readonly IDataDragDrop _data;
        /// <summary>
        /// Plain integer rather than DragDropEffects, so handlers may widen or narrow the effects
        /// freely.
        /// </summary>
        private int _allowedEffects = 0;

        /// <summary>
        /// Devuelve el objeto de dragger.
        /// </summary>
        public IDataDragDrop Data
        {
            get { return this._data; }
        }

        /// <summary>
        /// Devuelve o estabelve os efectos permitidos durante o arrastre e soltar.
        /// </summary>
        public int AllowedEffects
        {
            get { return _allowedEffects; }
            set { _allowedEffects = value; }
        }

        internal OLEStartDragEventArgs(IDataDragDrop data, int allowedEffects)
        {
            this._data = data;
            this.AllowedEffects = allowedEffects;
        }
    }

    /// <summary>
    /// Permite dados para os eventos OLE_DRAG_DROP
    /// </summary>    
    public class OLEDragDropEventArgs : EventArgs
    {
        /// <summary>
        /// Data object
        /// </summary>
        private readonly IDataDragDrop _data;
        private readonly OLEDropEffectConstants _effect;
        private readonly MouseButtons _button;
        /// <summary>
        /// Bit mask of the modifier keys, values 0 to 7.
        /// </summary>
        private readonly int _shift;
        private readonly decimal _x;
        private readonly decimal _y;

        /// <summary>
        /// Devuelve o objeto de data drag drop
        /// </summary>
        public IDataDragDrop Data
        {
            get { return this._data; }
        }

        /// <summary>
        /// Devuelve ou estabelle os efectos permitidos da operación de drag drop.
        /// </summary>
        public OLEDropEffectConstants Effect
        {
            get { return _effect; }
        }

        ///<summary>
        /// Devuelve o botón do rato presionado. (Devolve UN unico botón do rato, non combinacion)
        ///</summary>
        public MouseButtons Button
        {
            get { return _button; }
        }

        /// <summary>
        /// Estado das Máscaras de Entrada, a compresion de MouseButtons para Máscaras de Entrada
        /// e as teclas Shift, Alt e Ctrl combinadas nun único número.
        /// Numero como combinación de (Alt, Ctrl , Mayus) Pueden ser 0, 1, 2, (3), 4, (5), (6), (7)
        /// </summary>
        public int Shift
        {
            get { return _shift; }
        }
        /// <summary>
        /// Devuelve X
        /// </summary>
        public decimal X
        {
            get { return _x; }
        }
        /// <summary>
        /// Devuelve Y
        /// </summary>
        public decimal Y
        {
            get { return _y; }
        }

        internal OLEDragDropEventArgs(IDataDragDrop data, OLEDropEffectConstants effect, MouseButtons button, int shift, decimal x, decimal y)
        {
            this._data = data;
            this._effect = effect;
            this._button = button;
            this._shift = shift;
            this._x = x;
            this._y = y;
        }
    }

    /// <summary>
    /// Permite dados para o evento OLE_DRAG_OVER
    /// </summary>

    public class OLEDragOverEventArgs : EventArgs
    {
        /// <summary>
        /// Drag drop object
        /// </summary>
        private readonly IDataDragDrop _data;
        /// <summary>
        /// Not readonly, unlike the other fields, so a handler can change the effect through the
        /// setter.
        /// </summary>
        private OLEDropEffectConstants _effect;
        private readonly int _shift;
        private readonly MouseButtons _button;
        private readonly decimal _x;
        private readonly decimal _y;
        private readonly int _state;

        /// <summary>
        /// Devuelve o objeto drag drop
        /// </summary>
        public IDataDragDrop Data
        {
            get { return this._data; }
        }

        /// <summary>
        /// Devuelve ou estabelle o efecto co cal se dixitalizará o control.
        /// </summary>
        public OLEDropEffectConstants Effect
        {
            get { return _effect; }
            set { _effect = value; }
        }

        /// <summary>
        /// Estado das  Máscaras de Entrada, a compresion de MouseButtons para Máscaras de Entrada
        /// e as teclas Shift, Alt e Ctrl combinadas nun único número.
        /// Numero como combinación de (Alt, Ctrl , Mayus) Pueden ser 0, 1, 2, (3), 4, (5), (6), (7)
        /// </summary>
        public int Shift
        {
            get { return _shift; }
        }

        /// <summary>
        /// Botón do rato "presionado"
        /// </summary>
        public MouseButtons Button
        {
            get { return _button; }
        }

        /// <summary>
        /// Coordenadas X
        /// </summary>
        public decimal X
        {
            get { return _x; }
        }

        /// <summary>
        /// Devuelve Y
        /// </summary>
        public decimal Y
        {
            get { return _y; }
        }

        /// <summary>
        /// Devuelve o estado de dixitalización do drag drop.
        /// </summary>
        public int State
        {
            get { return _state; }
        }

        /// <summary>
        /// The effect is passed by reference yet only its value is copied; a change made by a
        /// handler is read back from Effect, not from the caller's variable.
        /// </summary>
        internal OLEDragOverEventArgs(IDataDragDrop data, ref OLEDropEffectConstants effect, int shift, MouseButtons button, decimal x, decimal y, int state)
        {
            this._data = data;
            this.Effect = effect;
            this._shift = shift;
            this._button = button;
            this._x = x;
            this._y = y;
            this._state = state;
        }
    }

    /// <summary>
    /// Permite dados para o evento OLE_COMPLETE_DRAG
    /// </summary>

    public class OLECompleteDragEventArgs : EventArgs
    {
        /// <summary>
        /// Writable so that a handler can report the effect actually applied.
        /// </summary>
        private OLEDropEffectConstants _effect;

        /// <summary>
        /// Efecto da operación de arrastre.
        /// </summary>
        public OLEDropEffectConstants Effect
        {
            get { return this._effect; }
            set { this._effect = value; }
        }

        internal OLECompleteDragEventArgs(OLEDropEffectConstants effect)
        {
            Effect = effect;
        }
    }

    //────────────────────────────────────────────────────────────────  INICIO :: 49416 ── EVENTOS – ARRASTRAR Y PEGAR

    /// <summary>
    /// Proporciona datos para  el evento onDrop que se lanza al dropar un registro de la lista.
    /// </summary>

    public class DragDropEventArgs : EventArgs
    {
        /// <summary>
        /// Writable after construction, unlike X and Y, so a handler can swap the source control.
        /// </summary>
        private IControl _cnt;
        private readonly decimal _x, _y;

        public IControl Source
        {
            get { return this._cnt; }
            set { this._cnt = value; }
        }

        public decimal X
        {
            get { return _x; }
        }

        public decimal Y
        {
            get { return _y; }
        }

        internal DragDropEventArgs(IControl cnt, decimal x, decimal y)
        {
            Source = cnt; this._x = x; this._y = y;
        }
    }

    /// <summary>
    /// Proporciona datos para el evento RECORDS_DROPPED
    /// </summary>
    
    public class RecordsDroppedEventArgs : EventArgs
    {
        private ICntReportRecord _tg;
        private ICntReportRecords _rs;
        /// <summary>
        /// True drops the records above the target record, false below it.
        /// </summary>
        private bool _a;

        public ICntReportRecord TargetRecord
        {
            get { return this._tg; }
            set { this._tg = value; }
        }

        public ICntReportRecords Records
        {
            get { return _rs; }
            set { this._rs = value; }
        }
        /// <summary>
        /// Dropar arriba o abajo do regsitro de destino.
        /// </summary>
        public bool Above
        {
            get { return this._a; }
            set { this._a = value; }
        }

        internal RecordsDroppedEventArgs(ICntReportRecord tg, ICntReportRecords rs, bool above)
        {
            TargetRecord = tg;
            Records = rs;
            Above = above;
        }
    }

    //──────────────────────────────────────────────────────────────────────────────────────── FINAL :: 49416 ──
}
