using Serilog;
using Serilog.Core;
using Serilog.Events;

namespace TaxiTabletUniversal.Core.Logging
{
    /// <summary>
    /// Writes structured log events to the log server through Serilog.
    /// </summary>
    public class LoggingService
    {
        private readonly ILogger _Logger;

        public LoggingService(ILogger logger, string serverUrl)
        {
            _Logger = logger;
            ServerUrl = serverUrl;
        }

        /// <summary>
        /// The log server the events go to.
        /// </summary>
        public string ServerUrl { get; }

        public void Write(string eventName, string level, ILogEventEnricher enricher, Dictionary<string, object>? data, string messageTemplate, params object?[] propertyValues)
        {
            Write(eventName, level, enricher, data, null, messageTemplate, propertyValues);
        }

        /// <summary>
        /// The level is the one-letter code the logger uses: f, e, w, d or i.
        /// </summary>
        public void Write(string eventName, string level, ILogEventEnricher enricher, Dictionary<string, object>? data, Exception? exception, string messageTemplate, params object?[] propertyValues)
        {
            var logger = _Logger.ForContext(enricher).ForContext("EventName", eventName);
            if (data != null)
            {
                foreach (var item in data)
                {
                    logger = logger.ForContext(item.Key, item.Value, destructureObjects: true);
                }
            }

            logger.Write(ToLevel(level), exception, messageTemplate, propertyValues);
        }

        private static LogEventLevel ToLevel(string level) => level switch
        {
            "f" => LogEventLevel.Fatal,
            "e" => LogEventLevel.Error,
            "w" => LogEventLevel.Warning,
            "d" => LogEventLevel.Debug,
            _ => LogEventLevel.Information,
        };
    }
}
