namespace DraviVex
{
    /// <summary>
    /// The dimensions of an IXArrayDB: 1 is the rows, 2 the columns.
    /// </summary>
    public enum XARRAYDIM
    {
        XARRAYDIM_1 = 1,
        XARRAYDIM_2 = 2
    }
}
