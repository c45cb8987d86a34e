/*
 * Event data for SpinPressed that carries the spin direction and a Cancel flag, which handlers set
 * to stop the step.
 */
using System;

namespace RalvoVex
{
	public class SpinPressedEventArgs : EventArgs
	{
		private bool isUpValue;

		private bool cancelValue;

		public bool IsUp
		{
			get
			{
				return isUpValue;
			}
			set
			{
				isUpValue = value;
			}
		}

		public bool Cancel
		{
			get
			{
				return cancelValue;
			}
			set
			{
				cancelValue = value;
			}
		}

		public SpinPressedEventArgs(bool isUp, bool cancel)
		{
			IsUp = isUp;
			Cancel = cancel;
		}
	}
}
