/*
 * Builds an NLog logger once from an NLog.config resource embedded in this assembly, named with
 * MainActivity's namespace as prefix, and installs it as the global configuration; later calls
 * return the cached logger.
 */
using System.IO;
using LanvoBex.Mobile.Logging;
using NLog;

namespace LanvoBex.Mobile.Droid
{
    public class LoggerFactory : ILoggerFactory
    {
        private ILogger _logger;
        public ILogger CreateLogger()
        {
            if (_logger != null)
            {
                return _logger;
            }

            var assembly = typeof(LoggerFactory).Assembly;
            var ns = typeof(MainActivity).Namespace;
            var fileName = ns + ".NLog.config";
            NLog.LogManager.Configuration = new NLog.Config.XmlLoggingConfiguration(
                new StreamReader(assembly.GetManifestResourceStream(fileName)), null);
            _logger = LogManager.GetCurrentClassLogger();
            return _logger;
        }
    }
}
