/*
 * Holds logging level options; Default keeps the level as text.
 */
namespace DraviVex
{
    public class LoggingSettings
    {
        public LogLevelSettings LogLevel { get; set; } = null!;
    }

    public class LogLevelSettings
    {
        public string Default { get; set; } = null!;
    }
}
