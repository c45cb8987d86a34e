/*
 * Carries the integer idDoc of a clicked report item, exposed as AIdDoc.
 */
using System;

namespace RalvoVex
{
	public class ReportItemClickEventArgs : EventArgs
	{
		private readonly int idDoc;

		public int AIdDoc
		{
			get
			{
				return idDoc;
			}
		}

		internal ReportItemClickEventArgs(int AIdDoc)
		{
			idDoc = AIdDoc;
		}
	}
}
