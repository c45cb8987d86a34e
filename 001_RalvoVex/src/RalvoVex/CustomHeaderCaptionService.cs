/*
 * Supplies the time-scale header captions for the parent's scheduler. A TimeLineLabel handler can
 * override each label. Otherwise the caption falls back to a day offset or to the wrapped service.
 */
using DevExpress.Utils;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraScheduler.Services;

namespace RalvoVex
{
	public class CustomHeaderCaptionService : HeaderCaptionServiceWrapper
	{
		private CntGantt parentControl;

		public CustomHeaderCaptionService(IHeaderCaptionService service, CntGantt controlPadre)
			: base(service)
		{
			parentControl = controlPadre;
		}

		public override string GetTimeScaleHeaderCaption(TimeScaleHeader header)
		{
			System.DateTime startDate = header.Interval.Start.Date;
			TimeLineLabelEventArgs e = new TimeLineLabelEventArgs();
			// Position is one-based: a header two days after startDate gets 3, while the default
			// caption below shows the zero-based 2.
			e.Position = (startDate - parentControl.startDate).Days + 1;
			e = parentControl.OnTimeLineLabel(e);
			string label = e.Label;
			if (label != null && label.Length > 0)
			{
				return label;
			}
			if (!parentControl.CalendarMode)
			{
				return (startDate - parentControl.startDate).Days.ToString();
			}
			return base.GetTimeScaleHeaderCaption(header);
		}
	}
}
