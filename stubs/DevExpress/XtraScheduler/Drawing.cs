// Stand-in for DevExpress.XtraScheduler.Drawing (DevExpress WinForms, not served): the view-info objects the scheduler's events hand over.
using DevExpress.Utils;

namespace DevExpress.XtraScheduler.Drawing {
    public class TimeCell {
        public TimeInterval Interval { get; set; }
    }

    public class TimeScaleHeader {
        public TimeInterval Interval { get; set; }
    }

    public class AppointmentViewInfo {
        public AppointmentViewInfo(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string ToolTipText { get; set; }
    }
}
