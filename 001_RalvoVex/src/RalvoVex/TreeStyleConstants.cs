/*
 * Values 0 to 7 combine like bits: 1 adds picture, 2 plus/minus and 4 treelines, so 7 holds all
 * three.
 */
namespace RalvoVex
{
    public enum TreeStyleConstants:int   
    {
        tvwTextOnly = 0,
        tvwPictureText = 1,
        tvwPlusMinusText = 2,
        tvwPlusPictureText = 3,
        tvwTreelinesText = 4,
        tvwTreelinesPictureText = 5,
        tvwTreelinesPlusMinusText = 6,
        tvwTreelinesPlusMinusPictureText = 7
    }
}
