namespace JalsaVel
{
    /// <summary>
    /// Events side of a maintenance screen, shared by IMantenimiento and IFrmMantenimientos; the events
    /// themselves are declared on IMantenimiento.
    /// </summary>
    public interface IMantenimiento_Events
    {
    }
}
