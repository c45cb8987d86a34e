/*
 * Implicit values 0 to 2. The default is Categorized.
 */
namespace RalvoVex
{
    public enum PropertySort
    {
        Categorized,
        Alphabetical,
        NoSort
    }
}
