using TorvoDex;

namespace DraviVex
{
    /// <summary>
    /// Error reporting for handlers run on behalf of a control (MenuPersonalizado's menu events),
    /// so an exception in a subscriber does not reach the control that raised the event.
    /// </summary>
    internal static class core
    {
        /// <summary>
        /// Traces the error through the application's tracer; with no service locator it is dropped.
        /// </summary>
        internal static void raiseError(Exception ex)
        {
            GalmeTix.Current?.GetService<ITracer>()?.Trace(TracerOrigen.TError, nameof(MenuPersonalizado), nameof(raiseError), ex);
        }
    }
}
