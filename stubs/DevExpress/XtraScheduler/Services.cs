// Stand-in for DevExpress.XtraScheduler.Services (DevExpress WinForms, not served): the header caption service and the wrapper the project's caption service derives from.
using DevExpress.XtraScheduler.Drawing;

namespace DevExpress.XtraScheduler.Services {
    public interface IHeaderCaptionService {
        string GetTimeScaleHeaderCaption(TimeScaleHeader header);
    }

    public class HeaderCaptionServiceWrapper : IHeaderCaptionService {
        readonly IHeaderCaptionService service;
        public HeaderCaptionServiceWrapper(IHeaderCaptionService service) { this.service = service; }
        public virtual string GetTimeScaleHeaderCaption(TimeScaleHeader header) => service.GetTimeScaleHeaderCaption(header);
    }
}
