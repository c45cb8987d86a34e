/*
 * Defines int alignment values: left 0, right 1, center 2.
 */
namespace DraviVex
{
	public enum AlignmentConstants : int
	{
		vbLeftJustify = 0,
		vbRightJustify = 1,
		vbCenter = 2
	}
}
