namespace B.C
{
    /// <summary>
    /// Detail format of a part-detail selection; callers name only its first value.
    /// </summary>
    internal enum aqw
    {
        a
    }
}
