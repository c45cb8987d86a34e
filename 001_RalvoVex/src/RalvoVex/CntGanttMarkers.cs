/*
 * Keeps markers in a List and exposes them through the ICntGanttMarkers interface. Add builds a
 * marker from a position and a caption and appends it without checking for one already at that
 * position. DeleteAll clears the list.
 */
using System.Collections;
using System.Collections.Generic;

namespace RalvoVex
{
	public class CntGanttMarkers : List<CntGanttMarker>, ICntGanttMarkers, IEnumerable<ICntGanttMarker>, IEnumerable
	{
		private CntGantt parentControl;

		public ICntGanttMarker this[int index] => (ICntGanttMarker)base[index];

		public new int Count => base.Count;

		public CntGanttMarkers(CntGantt controlPadre)
		{
			parentControl = controlPadre;
		}

		public ICntGanttMarker Add(int position, string caption)
		{
			CntGanttMarker cntGanttMarker = new CntGanttMarker();
			cntGanttMarker.Position = position;
			cntGanttMarker.Caption = caption;
			Add(cntGanttMarker);
			return cntGanttMarker;
		}

		public void DeleteAll()
		{
			Clear();
		}

		public new IEnumerator<ICntGanttMarker> GetEnumerator()
		{
			// The cast succeeds because IEnumerator<T> is covariant and CntGanttMarker implements
			// ICntGanttMarker.
			return (IEnumerator<ICntGanttMarker>)base.GetEnumerator();
		}

		public ICntGanttMarker Marker(int index)
		{
			return this[index];
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
