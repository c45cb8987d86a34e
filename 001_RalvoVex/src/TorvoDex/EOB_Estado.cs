namespace TorvoDex
{
    /// <summary>
    /// State of an object; 1 is the active state every object reports by default.
    /// </summary>
    public enum EOB_Estado
    {
        en_Activo = 1
    }
}
