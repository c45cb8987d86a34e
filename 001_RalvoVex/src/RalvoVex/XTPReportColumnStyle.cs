/*
 * Five column styles, 0 to 4. The default is xtpColumnShaded.
 */
namespace RalvoVex
{
    public enum XTPReportColumnStyle : int
    {
        xtpColumnShaded = 0,
        xtpColumnFlat = 1,
        xtpColumnExplorer = 2,
        xtpColumnOffice2003 = 3,
        xtpColumnResource = 4
    }
}
