using System;

namespace LanvoBex.Mobile.Logging
{
    /// <summary>
    /// App-wide log. Messages go to NLog with message templates ("{Name}"); where they end up is
    /// set by the NLog configuration the platform loads.
    /// </summary>
    public static class Logger
    {
        private static readonly NLog.Logger _logger = NLog.LogManager.GetLogger("LanvoBex.Mobile");

        public static void Debug(string message, params object[] args) => _logger.Debug(message, args);

        public static void Info(string message, params object[] args) => _logger.Info(message, args);

        public static void Warn(string message, params object[] args) => _logger.Warn(message, args);

        public static void Warn(Exception exception, string message, params object[] args) => _logger.Warn(exception, message, args);

        public static void Error(string message, params object[] args) => _logger.Error(message, args);

        public static void Error(Exception exception) => _logger.Error(exception, exception?.Message);

        public static void Error(Exception exception, string message, params object[] args) => _logger.Error(exception, message, args);
    }
}
