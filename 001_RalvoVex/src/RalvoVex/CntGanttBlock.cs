/*
 * Holds one Gantt bar's scheduling data and display settings and ties the bar to its parent
 * CntGantt. Most properties only store values. Caption, Color and Tooltip also ask the parent's
 * scheduler view to redo its layout through RefreshLayout. Id also stamps the matching appointment
 * in the scheduler storage. Because those setters reach through the parent, a block needs its
 * parent control before any of them is set.
 */
using System;
using System.Drawing;
using System.Xml;
using DevExpress.XtraScheduler;

namespace RalvoVex
{
	public class CntGanttBlock : ICntGanttBlock
	{
		private Color color;

		private CntGantt parentControl;

		private string caption;

		private string tooltip;

		private int id;

		private DateTime startTime;

		private DateTime endTime;

		private string subject;

		private int status;

		private string description;

		private int label;

		private string location;

		private bool allDay;

		private int eventType;

		private string recurrenceInfo;

		private string reminderInfo;

		private object ownerId;

		private int percentComplete;

		private string descriptionText;

		private bool locked;

		private int position;

		public DateTime StartTime
		{
			get
			{
				return startTime;
			}
			set
			{
				startTime = value;
			}
		}

		public DateTime EndTime
		{
			get
			{
				return endTime;
			}
			set
			{
				endTime = value;
			}
		}

		public string Subject
		{
			get
			{
				return subject;
			}
			set
			{
				subject = value;
			}
		}

		public int Status
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public int Label
		{
			get
			{
				return label;
			}
			set
			{
				label = value;
			}
		}

		public string Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}

		public bool AllDay
		{
			get
			{
				return allDay;
			}
			set
			{
				allDay = value;
			}
		}

		public int EventType
		{
			get
			{
				return eventType;
			}
			set
			{
				eventType = value;
			}
		}

		public string RecurrenceInfo
		{
			get
			{
				return recurrenceInfo;
			}
			set
			{
				recurrenceInfo = value;
			}
		}

		public string ReminderInfo
		{
			get
			{
				return reminderInfo;
			}
			set
			{
				reminderInfo = value;
			}
		}

		public object OwnerId
		{
			get
			{
				return ownerId;
			}
			set
			{
				ownerId = value;
			}
		}

		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
				// The id doubles as a position in the storage's appointment list. With five
				// appointments and id 3, Appointments[3] is given id 3. With two appointments the
				// storage is left alone and only the field changes.
				SchedulerStorage storage = parentControl.GetScheduler().Storage;
				if (storage.Appointments.Count > id && storage.Appointments[id] != null)
				{
					storage.SetAppointmentId(storage.Appointments[id], id);
				}
			}
		}

		public int PercentComplete
		{
			get
			{
				return percentComplete;
			}
			set
			{
				percentComplete = value;
			}
		}

		public string Caption
		{
			get
			{
				return caption;
			}
			set
			{
				caption = value;
				// When the lowercased text contains the string tested here, the caption is read as
				// XML. It is then replaced by the inner text of the nodes the XPath query selects,
				// in document order. LoadXml throws XmlException if the text is not well-formed
				// XML.
				if (caption.ToLower().Contains(aou.atu.rJ()))
				{
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.LoadXml(caption);
					string xpath = aou.atu.rj();
					XmlNodeList xmlNodeList = xmlDocument.SelectNodes(xpath);
					caption = aou.atu.c();
					foreach (XmlNode item in xmlNodeList)
					{
						// The separator goes before every node but the first, judged by whether
						// caption still equals the starting value set just above.
						if (caption != aou.atu.c())
						{
							caption += aou.atu.D();
						}
						caption += item.InnerText;
					}
				}
				// The layout refresh runs after any rewrite, so the view sees the final text.
				RefreshLayout();
			}
		}

		public Color Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
				RefreshLayout();
			}
		}

		public string DescriptionText
		{
			get
			{
				return descriptionText;
			}
			set
			{
				descriptionText = value;
			}
		}

		public ICntGanttItem Item
		{
			get
			{
				// Both accessors throw InvalidOperationException, so a block's item can't be
				// reached through this property.
				throw new InvalidOperationException(aou.atu.ri());
			}
			set
			{
				throw new InvalidOperationException(aou.atu.ri());
			}
		}

		public bool Locked
		{
			get
			{
				return locked;
			}
			set
			{
				locked = value;
			}
		}

		public string Tooltip
		{
			get
			{
				return tooltip;
			}
			set
			{
				tooltip = value;
				RefreshLayout();
			}
		}

		public int Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}

		public CntGanttBlock(CntGantt controlPadre)
		{
			parentControl = controlPadre;
		}

		/// <summary>
		/// This is skipped while the parent reports its layout suspended, so many blocks can be
		/// changed without a layout pass for each setter.
		/// </summary>
		private void RefreshLayout()
		{
			if (!parentControl.IsLayoutSuspended())
			{
				parentControl.GetScheduler().ActiveView.LayoutChanged();
			}
		}
	}
}
