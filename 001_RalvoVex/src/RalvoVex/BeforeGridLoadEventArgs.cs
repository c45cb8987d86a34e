/*
 * Event data with one writable boolean, ACancel, which starts false until a handler sets it.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms
using System;

namespace RalvoVex
{
	public class BeforeGridLoadEventArgs : System.EventArgs
	{
		private bool aCancel;
		public bool ACancel
		{
			get
			{
				return aCancel;
			}
			set
			{
				aCancel = value;
			}
		}
		public BeforeGridLoadEventArgs()
		{
		}
	}
}
