/*
 * Implicit values run from PropertyItemString = 0 to PropertyItemOption = 12. Inserting or
 * reordering members shifts every later number.
 */
namespace RalvoVex
{
    public enum PropertyItemType
    {
        PropertyItemString,
        PropertyItemNumber,
        PropertyItemBool,
        PropertyItemColor,
        PropertyItemFont,
        PropertyItemDouble,
        PropertyItemDate,
        PropertyItemPicture,
        PropertyItemEnum,
        PropertyItemEnumFlags,
        PropertyItemCategory,
        PropertyItemMultilineString,
        PropertyItemOption
    }
}
