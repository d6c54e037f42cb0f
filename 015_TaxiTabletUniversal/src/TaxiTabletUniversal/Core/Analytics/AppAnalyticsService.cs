using MvvmCross;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.Analytics.Extensions;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.Logging;
using TaxiTabletUniversal.Core.Logging.Enricher;

namespace TaxiTabletUniversal.Core.Analytics;

/// <summary>
/// Usage reporting: each event goes out as one record holding the event and the current vehicle,
/// shift, device and trip sections, written to the log server under the name "Analytics".
/// </summary>
public sealed class AppAnalyticsService
{
    private const string AnalyticsEventName = "Analytics";

    public static AppAnalyticsService Instance { get; } = new AppAnalyticsService();

    private readonly object _Sync = new object();
    private AppAnalytics _Current = new AppAnalytics();
    private LoggingService? _LoggingService;

    [ThreadStatic]
    private static bool _IsTakingSections;

    private AppAnalyticsService()
    {
    }

    /// <summary>
    /// Takes the vehicle, fleet, shift, device and meter sections afresh.
    /// </summary>
    public void InitAppAnalytic()
    {
        var current = new AppAnalytics
        {
            Dispatch = AppAnalyticsExtensions.GetDispatch(),
            Fleet = AppAnalyticsExtensions.GetFleet(),
            Shift = AppAnalyticsExtensions.GetShift(out _),
            Devices = AppAnalyticsExtensions.GetDevices(),
            Tariffs = AppAnalyticsExtensions.GetTariffs(),
            Meter = AppAnalyticsExtensions.GetMeter(),
            Diagnostics = AppAnalyticsExtensions.GetMeterDiagnostics(),
        };
        lock (_Sync)
        {
            current.Trip = _Current.Trip;
            current.Fares = _Current.Fares;
            current.Tolls = _Current.Tolls;
            current.Extras = _Current.Extras;
            current.Payments = _Current.Payments;
            current.Caches = _Current.Caches;
            _Current = current;
        }
    }

    /// <summary>
    /// Takes the trip, fare, toll, extra and payment sections from the job.
    /// </summary>
    public bool TryUpdateJobInfo(JobData job)
    {
        if (job == null)
        {
            return false;
        }

        lock (_Sync)
        {
            var current = _Current.Clone();
            current.Trip = AppAnalyticsExtensions.GetTrip(job);
            current.Fares = AppAnalyticsExtensions.GetFares(job);
            current.Tolls = AppAnalyticsExtensions.GetTolls(job);
            current.Extras = AppAnalyticsExtensions.GetExtras(job);
            current.Payments = AppAnalyticsExtensions.GetPayments(job);
            _Current = current;
        }
        return true;
    }

    /// <summary>
    /// An event with its details: a type among them sets the record's type (Info by default), a job
    /// updates the trip sections, a dictionary is added as data, and every other value is joined into
    /// the message.
    /// </summary>
    public void Report(AppAnalyticsEvent appEvent, params object?[] args)
    {
        var type = AppAnalyticsType.Info;
        var data = new Dictionary<string, object>();
        var message = new List<string>();
        foreach (var arg in args ?? Array.Empty<object?>())
        {
            switch (arg)
            {
                case AppAnalyticsType t:
                    type = t;
                    break;
                case JobData job:
                    TryUpdateJobInfo(job);
                    break;
                case Dictionary<string, object> d:
                    foreach (var item in d)
                    {
                        data[item.Key] = item.Value;
                    }
                    break;
                case object[] nested:
                    Report(appEvent, nested);
                    return;
                case null:
                    break;
                default:
                    message.Add(arg.ToString() ?? string.Empty);
                    break;
            }
        }

        Report(type, appEvent.ToString(), string.Join(", ", message), data);
    }

    public void Report(MessageType messageType, string message = "")
    {
        Report(AppAnalyticsType.Info, messageType.ToString(), message);
    }

    public void Report(AppAnalyticsType type, string eventName, string message, Dictionary<string, object>? data = null)
    {
        // A section read that logs an error reports again; that record keeps the sections already taken.
        if (!_IsTakingSections)
        {
            _IsTakingSections = true;
            try
            {
                InitAppAnalytic();
            }
            finally
            {
                _IsTakingSections = false;
            }
        }
        AppAnalytics current;
        lock (_Sync)
        {
            current = _Current;
        }

        var record = current.ToDictionary(type, message, data!);
        TryGetLoggingService()?.Write(eventName, ToLevel(type), new CallerInfoEnricher(string.Empty, eventName, 0), record, "{AnalyticsEvent}: {Message}", eventName, message);
    }

    /// <summary>
    /// A log line: errors, exceptions and crashes are reported as error events.
    /// </summary>
    public void Report(string logName, string eventName, string message, Dictionary<string, object>? data, Exception? exception)
    {
        if (exception is null && logName != "Error" && logName != "Crash" && logName != "Exception")
        {
            return;
        }

        var details = data is null ? new Dictionary<string, object>() : new Dictionary<string, object>(data);
        if (exception is not null)
        {
            details["exception"] = exception.Message;
        }
        Report(AppAnalyticsType.Error, string.IsNullOrEmpty(eventName) ? logName : eventName, message, details);
    }

    public void ReportInfo(object eventName, string message, Dictionary<string, object>? data = null) => Report(AppAnalyticsType.Info, eventName.ToString()!, message, data);

    public void ReportWarning(object eventName, string message, Dictionary<string, object>? data = null) => Report(AppAnalyticsType.Warning, eventName.ToString()!, message, data);

    public void ReportError(object eventName, string message, Dictionary<string, object>? data = null) => Report(AppAnalyticsType.Error, eventName.ToString()!, message, data);

    private static string ToLevel(AppAnalyticsType type) => type switch
    {
        AppAnalyticsType.Error => "e",
        AppAnalyticsType.Warning => "w",
        _ => "i",
    };

    private LoggingService? TryGetLoggingService()
    {
        if (_LoggingService == null)
        {
            Mvx.IoCProvider?.TryResolve(out _LoggingService);
        }
        return _LoggingService;
    }
}
