namespace LanvoBex.Mobile.Logging
{
    /// <summary>
    /// Made by the platform: loads the NLog configuration that Logger writes through and hands out a logger.
    /// </summary>
    public interface ILoggerFactory
    {
        NLog.ILogger CreateLogger();
    }
}
