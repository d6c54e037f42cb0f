using Serilog.Core;
using Serilog.Events;

namespace TaxiTabletUniversal.Core.Logging.Enricher
{
    /// <summary>
    /// Adds the file, member and line a log call came from to the log event.
    /// </summary>
    public class CallerInfoEnricher : ILogEventEnricher
    {
        private readonly string _FilePath;
        private readonly string _MemberName;
        private readonly int _LineNumber;

        public CallerInfoEnricher(string filePath, string memberName, int lineNumber)
        {
            _FilePath = filePath;
            _MemberName = memberName;
            _LineNumber = lineNumber;
        }

        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            // Only the path from the project folder on is kept.
            var path = _FilePath[Math.Max(0, _FilePath.IndexOf("TaxiTabletUniversal", StringComparison.Ordinal))..];
            logEvent.AddPropertyIfAbsent(propertyFactory.CreateProperty("FileName", path));
            logEvent.AddPropertyIfAbsent(propertyFactory.CreateProperty("MethodName", _MemberName));
            logEvent.AddPropertyIfAbsent(propertyFactory.CreateProperty("LineNumber", _LineNumber));
        }
    }
}
