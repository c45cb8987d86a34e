/*
 * One allowed choice for a property grid item: a display caption paired with an integer value.
 */
namespace RalvoVex
{
	public class CntPropertyGridItemConstraint : IPropertyGridItemConstraint
	{
		public string Caption { get; set; }
		public int Data { get; set; }
		public CntPropertyGridItemConstraint(string cap, int dat)
		{
			Caption = cap;
			Data = dat;
		}
	}
}
