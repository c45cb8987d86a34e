/*
 * Carries a header's position out to a time-line label handler and brings its Label back. The
 * caption service reads only Label, so TickColor and TickLength are stored values.
 */
using System;

namespace RalvoVex
{
	public class TimeLineLabelEventArgs : EventArgs
	{
		private int position;

		private string label;

		private int tickColor;

		private int tickLength;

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

		public string Label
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

		public int TickColor
		{
			get
			{
				return tickColor;
			}
			set
			{
				tickColor = value;
			}
		}

		public int TickLength
		{
			get
			{
				return tickLength;
			}
			set
			{
				tickLength = value;
			}
		}
	}
}
