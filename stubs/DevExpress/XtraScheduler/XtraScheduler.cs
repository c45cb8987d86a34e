// Stand-in for DevExpress.XtraScheduler (DevExpress WinForms, not served): the scheduler control, its storage, views and options, holding plain values.
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraScheduler.Drawing;

namespace DevExpress.XtraScheduler {
    public enum AllowDisplayAppointmentForm { Auto, Always, Never }
    public enum AppointmentContinueArrowDisplayType { Auto, Never }
    public enum AppointmentSnapToCellsMode { Auto, Always, Never, Disabled }
    public enum AppointmentStatusDisplayType { Never, Time, Bounds }
    public enum AppointmentTimeVisibility { Auto, Always, Never }
    public enum PercentCompleteDisplayType { None, Bar, Number, Both }
    public enum SchedulerCellAutoHeightMode { None, Limited, Full }
    public enum SchedulerGroupType { None, Date, Resource }
    public enum SchedulerViewType { Day, Week, Month, Timeline, WorkWeek, FullWeek, Year, Gantt, Agenda }
    public enum TimeIndicatorVisibility { Never, TodayView, CurrentDate, Always }
    public enum ToolTipVisibility { Never, Standard, Always }
    public enum UsedAppointmentType { None, Recurring, NonRecurring, All, Custom }

    public class Appointment {
        public object Id { get; set; }
    }

    public class TimeInterval {
        public TimeInterval(DateTime start, DateTime end) { Start = start; End = end; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public TimeSpan Duration => End - Start;
    }

    public class TimeRuler { }

    public abstract class TimeScale {
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
    }
    public class TimeScaleYear : TimeScale { }
    public class TimeScaleQuarter : TimeScale { }
    public class TimeScaleMonth : TimeScale { }
    public class TimeScaleWeek : TimeScale { }
    public class TimeScaleDay : TimeScale { }
    public class TimeScaleHour : TimeScale { }
    public class TimeScale15Minutes : TimeScale { }
    public class TimeScaleFixedInterval : TimeScale {
        public TimeScaleFixedInterval(TimeSpan value) { Value = value; }
        public TimeSpan Value { get; }
    }
    public class TimeScaleCollection : List<TimeScale> {
        // A timeline starts with the standard scales; the project hides some of them by index.
        internal static TimeScaleCollection Standard() => new TimeScaleCollection { new TimeScaleYear(), new TimeScaleQuarter(), new TimeScaleMonth(), new TimeScaleWeek(), new TimeScaleDay(), new TimeScaleHour(), new TimeScale15Minutes() };
    }

    public class AppointmentMappingInfo {
        public string AllDay { get; set; }
        public string AppointmentId { get; set; }
        public string Description { get; set; }
        public string End { get; set; }
        public string Label { get; set; }
        public string Location { get; set; }
        public string PercentComplete { get; set; }
        public string RecurrenceInfo { get; set; }
        public string ReminderInfo { get; set; }
        public string ResourceId { get; set; }
        public string Start { get; set; }
        public string Status { get; set; }
        public string Subject { get; set; }
        public string Type { get; set; }
    }

    public class ResourceMappingInfo {
        public string Caption { get; set; }
        public string Id { get; set; }
    }

    public class AppointmentStorage {
        readonly List<Appointment> items = new List<Appointment>();
        public object DataSource { get; set; }
        public AppointmentMappingInfo Mappings { get; } = new AppointmentMappingInfo();
        /// <summary>
        /// The items list is never filled, so Count stays 0 whatever DataSource and Mappings hold.
        /// The real storage builds its appointments from the bound data.
        /// </summary>
        public int Count => items.Count;
        public Appointment this[int index] => items[index];
    }

    public class ResourceStorage {
        public object DataSource { get; set; }
        public ResourceMappingInfo Mappings { get; } = new ResourceMappingInfo();
    }

    public class SchedulerStorage : Component, ISupportInitialize {
        public SchedulerStorage() { }
        public SchedulerStorage(IContainer container) { container?.Add(this); }
        public AppointmentStorage Appointments { get; } = new AppointmentStorage();
        public ResourceStorage Resources { get; } = new ResourceStorage();
        /// <summary>
        /// AppointmentInserting is never raised in this stub.
        /// </summary>
        public event EventHandler<PersistentObjectCancelEventArgs> AppointmentInserting;
        public void SetAppointmentId(Appointment apt, object id) => apt.Id = id;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class AppointmentDisplayOptions {
        public bool AllowHtmlText { get; set; }
        public AppointmentContinueArrowDisplayType ContinueArrowDisplayType { get; set; }
        public AppointmentTimeVisibility EndTimeVisibility { get; set; }
        public PercentCompleteDisplayType PercentCompleteDisplayType { get; set; }
        public AppointmentSnapToCellsMode SnapToCellsMode { get; set; }
        public AppointmentTimeVisibility StartTimeVisibility { get; set; }
        public AppointmentStatusDisplayType StatusDisplayType { get; set; }
    }

    public class CellsAutoHeightOptions {
        public SchedulerCellAutoHeightMode AutoHeightMode { get; set; }
        public int MaxHeight { get; set; }
        public int MinHeight { get; set; }
    }

    public class TimeIndicatorDisplayOptions {
        public TimeIndicatorVisibility Visibility { get; set; }
    }

    public abstract class SchedulerViewBase {
        public AppointmentDisplayOptions AppointmentDisplayOptions { get; } = new AppointmentDisplayOptions();
        /// <summary>
        /// LayoutChanged does nothing here. In DevExpress it makes the view recalculate and redraw
        /// its layout.
        /// </summary>
        public void LayoutChanged() { }
    }

    public class DayView : SchedulerViewBase {
        public int DayCount { get; set; } = 1;
        public List<TimeRuler> TimeRulers { get; } = new List<TimeRuler>();
    }
    public class WorkWeekView : DayView { }
    public class YearView : SchedulerViewBase {
        public bool UseOptimizedScrolling { get; set; } = true;
    }
    public class TimelineView : SchedulerViewBase {
        public CellsAutoHeightOptions CellsAutoHeightOptions { get; } = new CellsAutoHeightOptions();
        public int ResourceHeight { get; set; }
        public TimeScaleCollection Scales { get; } = TimeScaleCollection.Standard();
    }
    public class GanttView : TimelineView {
        public int ResourcesPerPage { get; set; }
        public TimeIndicatorDisplayOptions TimeIndicatorDisplayOptions { get; } = new TimeIndicatorDisplayOptions();
    }

    public class SchedulerViewRepository {
        public DayView DayView { get; } = new DayView();
        public WorkWeekView WorkWeekView { get; } = new WorkWeekView();
        public YearView YearView { get; } = new YearView();
        public TimelineView TimelineView { get; } = new TimelineView();
        public GanttView GanttView { get; } = new GanttView();
    }

    public class DateNavigationBar {
        public bool ShowNavigationButtons { get; set; } = true;
        public bool ShowTodayButton { get; set; } = true;
        public bool ShowViewSelectorButton { get; set; } = true;
        public bool Visible { get; set; } = true;
    }

    public class SchedulerOptionsCustomization {
        public UsedAppointmentType AllowAppointmentDelete { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentDrag { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentDragBetweenResources { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentResize { get; set; } = UsedAppointmentType.All;
        public bool AllowDisplayAppointmentFlyout { get; set; } = true;
        public AllowDisplayAppointmentForm AllowDisplayAppointmentForm { get; set; }
        public UsedAppointmentType AllowInplaceEditor { get; set; } = UsedAppointmentType.All;
    }

    public class SchedulerOptionsView {
        public ToolTipVisibility ToolTipVisibility { get; set; } = ToolTipVisibility.Standard;
    }

    public class SchedulerOptionsRangeControl {
        public TimeScaleCollection Scales { get; } = new TimeScaleCollection();
    }

    public class SchedulerControl : Control, ISupportInitialize {
        readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        int updateLockCount;

        public SchedulerViewType ActiveViewType { get; set; } = SchedulerViewType.Day;
        /// <summary>
        /// Only Gantt, Timeline, WorkWeek and Year get their own view here. Week, Month, FullWeek
        /// and Agenda all fall back to DayView, whereas the real control returns the view that
        /// matches each type.
        /// </summary>
        public SchedulerViewBase ActiveView => ActiveViewType switch {
            SchedulerViewType.Gantt => GanttView,
            SchedulerViewType.Timeline => TimelineView,
            SchedulerViewType.WorkWeek => Views.WorkWeekView,
            SchedulerViewType.Year => Views.YearView,
            _ => DayView
        };
        public SchedulerViewRepository Views { get; } = new SchedulerViewRepository();
        public DayView DayView => Views.DayView;
        public TimelineView TimelineView => Views.TimelineView;
        public GanttView GanttView => Views.GanttView;
        public SchedulerStorage DataStorage { get; set; }
        public SchedulerStorage Storage => DataStorage;
        public DateNavigationBar DateNavigationBar { get; } = new DateNavigationBar();
        public SchedulerGroupType GroupType { get; set; }
        public TimeInterval LimitInterval { get; set; }
        public SchedulerOptionsCustomization OptionsCustomization { get; } = new SchedulerOptionsCustomization();
        public SchedulerOptionsRangeControl OptionsRangeControl { get; } = new SchedulerOptionsRangeControl();
        public SchedulerOptionsView OptionsView { get; } = new SchedulerOptionsView();
        public DateTime Start { get; set; } = DateTime.Today;
        public ToolTipController ToolTipController { get; set; }

        /// <summary>
        /// None of these events is raised in this stub. The scheduler raises them as the user works
        /// with appointments, menus and cells, so handlers attached here never run.
        /// </summary>
        public event EventHandler<AppointmentOperationEventArgs> AllowAppointmentCopy;
        public event EventHandler<AppointmentOperationEventArgs> AllowAppointmentDelete;
        public event EventHandler<AppointmentOperationEventArgs> AllowAppointmentDrag;
        public event EventHandler<AppointmentOperationEventArgs> AllowAppointmentResize;
        public event EventHandler<AppointmentViewInfoCustomizingEventArgs> AppointmentViewInfoCustomizing;
        public event EventHandler<CustomDrawObjectEventArgs> CustomDrawTimeCell;
        public event EventHandler<AppointmentFormEventArgs> EditAppointmentFormShowing;
        public event EventHandler<AppointmentDisplayTextEventArgs> InitAppointmentDisplayText;
        public event EventHandler<MoreButtonClickedEventArgs> MoreButtonClicked;
        public event EventHandler<PopupMenuShowingEventArgs> PopupMenuShowing;

        /// <summary>
        /// This stub starts with no services, so GetService returns only what AddService stored and
        /// null for any other type. The real control already holds its built-in services, such as
        /// the header caption service, so asking for one there returns a working instance that a
        /// wrapper can delegate to.
        /// </summary>
        public void AddService(Type serviceType, object serviceInstance) => services[serviceType] = serviceInstance;
        public void RemoveService(Type serviceType) => services.Remove(serviceType);
        public new object GetService(Type serviceType) => services.TryGetValue(serviceType, out object service) ? service : null;
        public bool IsUpdateLocked => updateLockCount > 0;
        /// <summary>
        /// BeginUpdate and EndUpdate only count nesting here. EndUpdate never redraws, and extra
        /// EndUpdate calls stop at zero.
        /// </summary>
        public void BeginUpdate() => updateLockCount++;
        public void EndUpdate() { if (updateLockCount > 0) updateLockCount--; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class AppointmentEventArgs : EventArgs {
        public AppointmentEventArgs(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; }
    }
    public class AppointmentDisplayTextEventArgs : AppointmentEventArgs {
        public AppointmentDisplayTextEventArgs(Appointment appointment, string text) : base(appointment) { Text = text; }
        public string Text { get; set; }
    }
    public class AppointmentFormEventArgs : AppointmentEventArgs {
        public AppointmentFormEventArgs(Appointment appointment) : base(appointment) { }
        public bool Handled { get; set; }
    }
    public class AppointmentOperationEventArgs : AppointmentEventArgs {
        public AppointmentOperationEventArgs(Appointment appointment) : base(appointment) { }
        public bool Allow { get; set; } = true;
    }
    public class AppointmentViewInfoCustomizingEventArgs : EventArgs {
        public AppointmentViewInfoCustomizingEventArgs(AppointmentViewInfo viewInfo) { ViewInfo = viewInfo; }
        public AppointmentViewInfo ViewInfo { get; }
    }
    public class CustomDrawObjectEventArgs : EventArgs {
        public CustomDrawObjectEventArgs(GraphicsCache cache, object objectInfo, Rectangle bounds) { Cache = cache; ObjectInfo = objectInfo; Bounds = bounds; }
        public GraphicsCache Cache { get; }
        public object ObjectInfo { get; }
        public Rectangle Bounds { get; }
        public bool Handled { get; set; }
        /// <summary>
        /// DrawDefault paints nothing here. In DevExpress it draws the object with its default
        /// look, so a custom draw handler can paint over it.
        /// </summary>
        public void DrawDefault() { }
    }
    public class MoreButtonClickedEventArgs : EventArgs {
        public bool Handled { get; set; }
    }
    public class PersistentObjectCancelEventArgs : CancelEventArgs {
        public PersistentObjectCancelEventArgs(object obj) { Object = obj; }
        public object Object { get; }
    }
    public class PopupMenuShowingEventArgs : EventArgs {
        public PopupMenuShowingEventArgs(DXPopupMenu menu) { Menu = menu; }
        public DXPopupMenu Menu { get; }
    }
}
