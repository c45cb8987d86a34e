namespace B.C
{
    /// <summary>
    /// Kind of item a part-detail selection describes; callers name only its first value.
    /// </summary>
    internal enum aqt
    {
        a
    }
}
