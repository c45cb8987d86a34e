using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// Month calendar whose selection is read as date ranges (Selection, SelectedRanges); one
    /// continuous range at a time.
    /// </summary>
    public class CntDatePicker : MonthCalendar, ICntDatePicker
    {
        private bool sinSeleccion;

        private bool askDayMetrics;

        public CntDatePicker()
        {
            DateChanged += (sender, e) => { sinSeleccion = false; PideDayMetrics(); };
            Selection = new DatePickerSelection(this);
        }

        public event ICntDatePicker.DatePickerDayMetricsHandler DayMetrics;

        [Browsable(false)]
        public IDatePickerSelection Selection { get; set; }

        [DefaultValue(false)]
        public bool AskDayMetrics { get => askDayMetrics; set { askDayMetrics = value; PideDayMetrics(); } }

        /// <summary>
        /// While AskDayMetrics is set, raises DayMetrics for each day the calendar shows, starting
        /// from the control's colours and font; the days handed back with a bold font are drawn
        /// bold, the one style the month calendar draws per day. Setting BoldedDates recreates the
        /// calendar's window, so they are set only when they change.
        /// </summary>
        private void PideDayMetrics()
        {
            if (!AskDayMetrics || !IsHandleCreated)
                return;
            var negritas = new List<DateTime>();
            SelectionRange shown = GetDisplayRange(false);
            for (DateTime dia = shown.Start.Date; dia <= shown.End.Date; dia = dia.AddDays(1))
            {
                var args = new DayMetricsEventArgs { Day = dia, Metrics = new DatePickerDayMetrics { ForeColor = ForeColor, BackColor = BackColor, Font = Font } };
                DayMetrics?.Invoke(this, args);
                if (args.Metrics.Font.Bold)
                    negritas.Add(dia);
            }
            if (!negritas.SequenceEqual(BoldedDates))
                BoldedDates = negritas.ToArray();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PideDayMetrics();
        }

        /// <summary>
        /// The selected ranges, each ending at midnight after its last day; empty after
        /// ClearSelection until a date is picked again.
        /// </summary>
        [Browsable(false)]
        public IList<DateRange> SelectedRanges => sinSeleccion ? new DateRange[0] : new[] { new DateRange(SelectionStart.Date, SelectionEnd.Date.AddDays(1)) };

        public void SelectRange(DateTime DateMin, DateTime DateMax)
        {
            SetSelectionRange(DateMin, DateMax);
            sinSeleccion = false;
        }

        public void SetRange(DateTime MinRange, DateTime MaxRange)
        {
            MinDate = MinRange;
            MaxDate = MaxRange;
        }

        public void Select(DateTime date) => SelectRange(date, date);

        /// <summary>
        /// Brings the month of date into view; the calendar does that by selecting it.
        /// </summary>
        public void EnsureVisible(DateTime date)
        {
            SelectionRange shown = GetDisplayRange(false);
            if (date < shown.Start || date > shown.End)
            {
                SetDate(date);
            }
        }

        public void ClearSelection() => sinSeleccion = true;

        public void RedrawControl()
        {
            PideDayMetrics();
            Refresh();
        }

        /// <summary>
        /// Shows the calendar alone in a dialog with rows by cols months; true when a date was
        /// picked (a click on a day closes the dialog).
        /// </summary>
        public bool ShowModal(int rows, int cols)
        {
            Control padre = Parent;
            CalendarDimensions = new System.Drawing.Size(cols, rows);
            PideDayMetrics();
            using (var dialogo = new System.Windows.Forms.Form { FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, MinimizeBox = false, MaximizeBox = false })
            {
                DateRangeEventHandler elegido = (sender, e) => dialogo.DialogResult = DialogResult.OK;
                DateSelected += elegido;
                dialogo.Controls.Add(this);
                bool aceptado = dialogo.ShowDialog() == DialogResult.OK;
                DateSelected -= elegido;
                dialogo.Controls.Remove(this);
                Parent = padre;
                return aceptado;
            }
        }

        string IControl.Tag { get => (string)Tag; set => Tag = value; }
    }
}
