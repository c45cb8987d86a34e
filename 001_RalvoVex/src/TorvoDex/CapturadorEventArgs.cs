/*
 * Event arguments for the ICapturador events. One lets a handler fill in a container object that
 * the raiser reads back after invoking. The other carries an event name plus an optional object.
 */
using System;

namespace TorvoDex
{
	public class CapturadorDamePadreEventArgs : System.EventArgs
	{
		/// <summary>
		/// Stays null until a handler assigns it, so a raiser that reads it back gets null if no
		/// handler answered.
		/// </summary>
		private ICapturador _containerObject;

		public ICapturador ContainerObject
		{
			get
			{
				return this._containerObject;
			}
			set
			{
				this._containerObject = value;
			}
		}
	}

	public class CapturadorEventRaisedEventArgs : System.EventArgs
	{
		private string _eventName;
		private object _aObj;

		public string EventName
		{
			get
			{
				return this._eventName;
			}
			set
			{
				this._eventName = value;
			}
		}

		public object aObj
		{
			get
			{
				return _aObj;
			}
			set
			{
				_aObj = value;
			}
		}

		public CapturadorEventRaisedEventArgs(string eventName)
		{
			this.EventName = eventName;
		}
	}
}
