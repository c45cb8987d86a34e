/*
 * Wraps a late-bound Outlook COM object behind IOutlookApplication. The constructor gets the
 * instance, and the members wrap its session, namespaces and new items in OutlookNameSpace and
 * OutlookMailItem.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using Renravia.Outlook;

namespace OutlookInterop
{
	internal class OutlookApplication : IOutlookApplication
	{
		private dynamic outlookApplication;
		public OutlookApplication()
		{
			this.outlookApplication = null;
			Type t = Type.GetTypeFromProgID("Outlook.Application");
			int num = 5;
			int millisecondsTimeout = 500;
			// Makes up to five attempts, sleeping 500 ms after each rejected one, so it waits at
			// most about 2.5 seconds.
			for (int i = 0; i < num; i++)
			{
				try
				{
					outlookApplication = Activator.CreateInstance(t);
					if (this.outlookApplication != null)
					{
						break;
					}
				}
				catch (System.Runtime.InteropServices.COMException ex)
				{
					// Only this error code is retried. Any other COM failure is rethrown at once.
					if (ex.ErrorCode == -2147418111)
					{
						System.Threading.Thread.Sleep(millisecondsTimeout);
						continue;
					}
					throw;
				}
			}
			if (this.outlookApplication == null)
			{
				throw new Exception("Outlook is not installed");
			}
		}
		public IOutlookNameSpace Session
		{
			get
			{
				return new OutlookNameSpace(this.outlookApplication.Session);
			}
		}
		public IOutlookMailItem CreateItem(OlItemType type)
		{
			if (this.outlookApplication == null)
			{
				return null;
			}
			return new OutlookMailItem(this.outlookApplication.CreateItem(type));
		}
		public IOutlookNameSpace GetNameSpace(string name)
		{
			if (this.outlookApplication == null)
			{
				return null;
			}
			return new OutlookNameSpace(this.outlookApplication.GetNameSpace(name));
		}
		public IOutlookNameSpace GetNamespace(string name)
		{
			if (this.outlookApplication == null)
			{
				return null;
			}
			return new OutlookNameSpace(this.outlookApplication.GetNamespace(name));
		}
		public bool OutlookInstalado()
		{
			// True only when the instance exists and the Wizard value contains "mfcmapi" in any
			// case. A missing key or value gives an empty string or "x", so false.
			return (this.outlookApplication != null) && Convert.ToString(Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Office\16.0\Outlook", "Wizard", "x")).ToLower().Contains("mfcmapi");
		}

	}
}
