namespace DraviVex
{
    /// <summary>
    /// Grid control a custom context menu (MenuPersonalizado) is shown on; the pop-up menu control
    /// sets it.
    /// </summary>
    public interface IControlGrid
    {
    }
}
