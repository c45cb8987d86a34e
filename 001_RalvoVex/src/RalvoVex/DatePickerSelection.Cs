using System;
using System.Drawing;
using DraviVex;

namespace RalvoVex
{

    public class DatePickerSelection : IDatePickerSelection
    {
        private DatePickerSelectionBlocks _Blocks;
        private CntDatePicker _ControlPadre;
        private bool _AllowNoncontinuousSelection;

        public DatePickerSelection(CntDatePicker controlPadre)
        {
            ControlPadre = controlPadre;
            this.LoadBlocks();
        }

        public IDatePickerSelectionBlock this[Valor keyOrIndex]
        {
            get { return _Blocks[keyOrIndex]; }
        }

        public CntDatePicker ControlPadre { get => _ControlPadre; set => _ControlPadre = value; }

        public bool AllowNoncontinuousSelection
        {
            get
            {
                return _AllowNoncontinuousSelection;
            }
            set
            {
                _AllowNoncontinuousSelection = value;
            }
        }

        public int BlocksCount
        {
            get
            {
                return ControlPadre.SelectedRanges.Count;
            }
        }

        public IDatePickerSelectionBlocks Blocks
        {
            get
            {
                LoadBlocks();
                return _Blocks;
            }
            set
            {
                _Blocks = (DatePickerSelectionBlocks)value;
            }
        }

        private void LoadBlocks()
        {
            _Blocks = new DatePickerSelectionBlocks();
            foreach(DevExpress.XtraEditors.Controls.DateRange range in ControlPadre.SelectedRanges)
            {
                DatePickerSelectionBlock block = new DatePickerSelectionBlock();
                block.DateBegin = range.StartDate;
                block.DateEnd = range.EndDate;
                _Blocks.Add(block);
            }
            
        }
    }

    public class DatePickerSelectionBlocks : VB6Collection<IDatePickerSelectionBlock>, IDatePickerSelectionBlocks
    {
        public new IDatePickerSelectionBlock this[Valor keyOrIndex]
        {
            get { return base[(Valor)(int.Parse((string)keyOrIndex) + 1)]; }
            set { base[(Valor)(int.Parse((string)keyOrIndex) + 1)] = value; }
        }
    }

    public class DatePickerSelectionBlock : IDatePickerSelectionBlock
    {
        private DateTime _dateEnd;
        private DateTime _dateBegin;

        public DateTime DateBegin
        {
            get
            {
                return _dateBegin;
            }
            set
            {
                _dateBegin = value;
            }
        }

        public DateTime DateEnd
        {
            get
            {
                return _dateEnd.AddMinutes(-1);
            }
            set
            {
                _dateEnd = value;
            }
        }

    }

    public class DatePickerDayMetrics : IDatePickerDayMetrics
    {
        private Color _ForeColor;
        private Color _BackColor;
        private Font _Font;

        public Color ForeColor
        {
            get
            {
                return _ForeColor;
            }
            set
            {
                _ForeColor = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return _BackColor;
            }
            set
            {
                _BackColor = value;
            }
        }

        public Font Font
        {
            get
            {
                return _Font;
            }
            set
            {
                _Font = value;
            }
        }
    }

    public class DayMetricsEventArgs : EventArgs
    {
        private DateTime _Day;
        private IDatePickerDayMetrics _Metrics;

        public DateTime Day
        {
            get
            {
                return _Day;
            }
            set
            {
                _Day = value;
            }
        }

        public IDatePickerDayMetrics Metrics
        {
            get
            {
                return _Metrics;
            }
            set
            {
                _Metrics = value;
            }
        }
    }

}
