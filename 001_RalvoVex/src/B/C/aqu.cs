namespace B.C
{
    /// <summary>
    /// Kind of the value the part-detail selection service (A.h) hands back for a named setting;
    /// its one caller (E/FrmConfirmarPlantillas.cs) casts the value and names no member.
    /// </summary>
    internal enum aqu
    {
    }
}
