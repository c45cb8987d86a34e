/*
 * Plain holder for a marker's caption and integer position, with no link back to the chart.
 */
namespace RalvoVex
{
	public class CntGanttMarker : ICntGanttMarker
	{
		private string caption;

		private int position;

		public string Caption
		{
			get
			{
				return caption;
			}
			set
			{
				caption = value;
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
	}
}
