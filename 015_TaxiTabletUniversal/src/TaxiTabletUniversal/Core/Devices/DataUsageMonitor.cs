/*
 * Reports per-app network data usage on a schedule, one period at a time. Configuration entries
 * choose connectivity types, a period length and package names, and applying them rebuilds an
 * hourly timer. Each tick starts ReportDataUsageAsync on the thread pool unless a run is already
 * in progress. A run starts from the end of the last reported period, kept in AppState.Storage. It
 * queries the network manager for every package and connectivity pair, and moves the stored time
 * forward only after a report is sent and logged. _isConnected doubles as the run flag: Dispose
 * clears it, and a running report stops at its next check.
 */
using DALRIVIO.Practices.Outcomes;
using Microsoft.Maui.ApplicationModel;
using MvvmCross;
using MvvmCross.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.Entities.DataUsage;
using TaxiTabletUniversal.Core.Logging;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices
{
    public class DataUsageMonitor : Device, IDisposable
    {
        public override DeviceRole DeviceRoles => DeviceRole.None;

        public override string DeviceName => "Data Usage Monitor";

        /// <summary>Event name used for logging operations.</summary>
        private const string EventName = nameof(DataUsageMonitor);

        /// <summary>
        /// Tokens accepted in the PACKAGES value: Self stands for this app's own package, and
        /// AllApps ("*") for every installed package.
        /// </summary>
        private const string Self = "Self";
        private const string AllApps = "*";
        /// <summary>
        /// Caps the periods reported in one run, so a long backlog is caught up over several ticks;
        /// with Daily periods a 20-day gap takes two runs (12, then 8).
        /// </summary>
        private const int MaxQuery = 12;

        private PeriodType _monitorPeriod;
        /// <summary>
        /// Filled by TryParseConnectivity; duplicates are kept, so "wifi,wifi" queries Wi-Fi usage
        /// twice per package.
        /// </summary>
        private readonly List<ConnectivityType> _monitorConnectivities = new();
        /// <summary>
        /// Holds resolved package names, not the configured tokens, so apps installed after
        /// configuration are not reported until the next configuration.
        /// </summary>
        private readonly List<string> _monitorPackageNames = new();

        private bool _monitorAllPackages;
        private bool _monitorSelfOnly;

        /// <summary>
        /// Acts as the reporting run flag: set once a timer has started, cleared on Dispose and
        /// before a timer is replaced; ReportDataUsageAsync loops only while it is true.
        /// </summary>
        private bool _isConnected;

        public override bool IsConnected { get => _isConnected; }

        public bool IsDisposing { get; private set; }
        public bool IsDisposed { get; private set; }

        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);
        private PCLTimer _timer;

        /// <summary>
        /// Health-check base address, copied from LoggingService the first time it is non-empty and
        /// reused afterwards.
        /// </summary>
        private string _seqServerUrl = "";

        public DataUsageMonitor()
        {

        }

        /// <summary>
        /// With disposing true, stops and releases the timer and clears IsConnected, raising the
        /// change for bindings; once IsDisposed is set, later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    _timer?.Stop();
                    _timer?.Dispose();

                    _isConnected = false;
                    RaisePropertyChanged(nameof(IsConnected));
                }

                IsDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        /// <summary>
        /// The base class stores its copy and common flags first; the three monitor settings are
        /// then applied and the timer rebuilt, so every call restarts the hourly schedule.
        /// </summary>
        public override void SetConfigurationParameters(IEnumerable<string> configParameters)
        {
            {
                base.SetConfigurationParameters(configParameters);
                var packageNames = string.Empty;
                // Splits on every '=' and keys on the first piece with the last as value; a bare
                // entry maps to itself, so "PERIOD" alone yields "PERIOD", which TryParsePeriod
                // turns into Every2Hours.
                var applyConfigParams = configParameters?.Select(i => { return i.Split('='); }).ToDictionary(i => { return i?.First() ?? string.Empty; }, i => { return i?.Last(); });
                if (applyConfigParams != null)
                {
                    foreach (var kp in applyConfigParams)
                    {
                        // Keys compare ignoring case; a setting whose key is absent keeps its
                        // previous value.
                        switch (kp.Key.ToUpper())
                        {
                            case "CONNECTIVITY":
                                {
                                    TryParseConnectivity(kp.Value);
                                }
                                break;
                            case "PERIOD":
                                {
                                    TryParsePeriod(kp.Value);
                                }
                                break;
                            case "PACKAGES":
                                {
                                    packageNames = kp.Value;
                                    TryParsePackages(packageNames);
                                }
                                break;
                        }
                    }
                }

                Logger.LogInformation(EventName, $"Connectivity: {string.Join(",", _monitorConnectivities)}, Period:{_monitorPeriod}, Packages:{packageNames}", new Dictionary<string, object> { { "Data", _monitorPackageNames } });
                InitDataUsageMonitor();
            }
        }

        /// <summary>
        /// Disposing any existing timer first keeps repeated configuration from leaving two timers
        /// running. If construction or start throws, the exception is logged and IsConnected stays
        /// false, so no report runs.
        /// </summary>
        private void InitDataUsageMonitor()
        {
            try
            {
                if (_timer != null)
                {
                    _timer.Stop();
                    _timer.Dispose();

                    _isConnected = false;
                    RaisePropertyChanged(nameof(IsConnected));
                }

                _timer = new PCLTimer(() =>
                {
                    // A CurrentCount of zero means a run holds the lock, so the tick is skipped
                    // instead of queued; ReportDataUsageAsync still takes the lock itself, so runs
                    // never overlap.
                    if (_sendLock.CurrentCount != 0)
                    {
                        _ = Task.Run(async () =>
                        {
                            await ReportDataUsageAsync();
                        }).ConfigureAwait(false);
                    }
                }, TimeSpan.FromMinutes(60));
                _timer.Start(false, false);

                _isConnected = true;
                RaisePropertyChanged(nameof(IsConnected));
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "InitDataUsageMonitor encounter exception", ex);
            }
        }

        /// <summary>
        /// Entries are trimmed and matched ignoring case, and unknown names are dropped: "wifi,
        /// Mobile, lte" gives Wifi and Mobile. An empty value leaves the list empty, and reports
        /// then carry no usage rows.
        /// </summary>
        private void TryParseConnectivity(string? data)
        {
            try
            {
                _monitorConnectivities.Clear();
                if (string.IsNullOrEmpty(data))
                {
                    return;
                }

                var monitorConnectivities = data.Split(",", StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                foreach (var item in monitorConnectivities)
                {
                    var connectivityType = item.ToUpper() switch
                    {
                        "MOBILE" => ConnectivityType.Mobile,
                        "VPN" => ConnectivityType.Vpn,
                        "WIFI" => ConnectivityType.Wifi,
                        _ => ConnectivityType.Unknown,
                    };
                    if (connectivityType != ConnectivityType.Unknown)
                    {
                        _monitorConnectivities.Add(connectivityType);
                    }
                }



            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, ex);
            }
        }

        /// <summary>
        /// Empty means Daily, while any unrecognised text means Every2Hours, so "daily" (rather
        /// than "D") selects two-hour periods.
        /// </summary>
        private void TryParsePeriod(string? data)
        {
            try
            {
                _monitorPeriod = PeriodType.Daily;
                if (string.IsNullOrEmpty(data))
                {
                    return;
                }

                _monitorPeriod = data.ToUpper() switch
                {
                    "2H" => PeriodType.Every2Hours,
                    "D" => PeriodType.Daily,
                    "W" => PeriodType.Weekly,
                    "M" => PeriodType.Monthly,
                    _ => PeriodType.Every2Hours,
                };
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, ex);
            }
        }

        /// <summary>
        /// A "*" anywhere selects every installed package, and "Self" as the only entry selects
        /// this app. Otherwise a "Self" entry adds this app, and each other entry is a
        /// case-insensitive prefix matched against installed packages. "Self, com.abc" gives this
        /// app plus every installed package starting with "com.abc".
        /// </summary>
        private void TryParsePackages(string? data)
        {
            try
            {
                _monitorPackageNames.Clear();
                if (string.IsNullOrEmpty(data))
                {
                    return;
                }
                var packageNames = data.Split(",", StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
                _monitorAllPackages = packageNames.Count > 0 && packageNames.Any(p => p.Equals(AllApps, StringComparison.OrdinalIgnoreCase));
                _monitorSelfOnly = !_monitorAllPackages && packageNames.Count == 1 && packageNames.Any(p => p.Equals(Self, StringComparison.OrdinalIgnoreCase));
                // Without an IFileSystem no names can be resolved, so the list stays empty.
                if (AppState.TryResolveIoCProvider<IFileSystem>(out var fileSystem) == false)
                {
                    return;
                }

                if (_monitorSelfOnly)
                {
                    _monitorPackageNames.Add(fileSystem.AppPackageName);
                }
                else if (_monitorAllPackages)
                {
                    _monitorPackageNames.AddRange(fileSystem.GetInstalledAppPackageNames());
                }
                else
                {
                    packageNames.Remove(AllApps);
                    if (packageNames.Count > 0)
                    {
                        var selfIndex = packageNames.FindIndex(0, i => i.Equals(Self, StringComparison.OrdinalIgnoreCase));
                        if (selfIndex != -1)
                        {
                            _monitorPackageNames.Add(fileSystem.AppPackageName);
                            packageNames.RemoveAt(selfIndex);
                        }
                    }

                    if (packageNames.Count > 0)
                    {
                        var userPackages = fileSystem.GetInstalledAppPackageNames();
                        // The break adds each installed package at most once, even when several
                        // prefixes match it.
                        userPackages.ForEach(p =>
                        {
                            foreach (var userPackage in packageNames)
                            {
                                if (p.StartsWith(userPackage, StringComparison.OrdinalIgnoreCase))
                                {
                                    _monitorPackageNames.Add(p);
                                    break;
                                }
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, ex);
            }
        }

        /// <summary>
        /// The start is the stored end of the last reported period. If nothing is stored, it is the
        /// start of the last closed period, which for Every2Hours is two hours before the current hour.
        /// The end is always the start plus one period, so consecutive calls walk forward.
        /// </summary>
        private bool TryGetDataUsagePeriodRange(out DateTime startTime, out DateTime endTime)
        {
            // Both outputs start at MinValue, so an exception or an unhandled period returns false
            // with no usable range.
            startTime = DateTime.MinValue;
            endTime = DateTime.MinValue;
            try
            {
                DateTime localDateTime;
                startTime = AppState.Storage.DataUsageReportDateTime;
                if (startTime == DateTime.MinValue)
                {
                    localDateTime = DateTime.Today;
                    // For Weekly, (7 + days since Sunday) % 7 is the distance back to this week's
                    // Sunday: a Wednesday steps back 3 days, then 7 more, to last week's Sunday.
                    // Monthly gives the first of the previous month and Daily gives yesterday's
                    // midnight. All are local times and become UTC only in the report.
                    startTime = _monitorPeriod switch
                    {
                        PeriodType.Every2Hours => localDateTime.AddHours(DateTime.Now.Hour).AddHours(-2),
                        PeriodType.Daily => localDateTime.AddDays(-1),
                        PeriodType.Weekly => localDateTime.AddDays(-1 * ((7 + (localDateTime.DayOfWeek - DayOfWeek.Sunday)) % 7)).AddDays(-7),
                        PeriodType.Monthly => new DateTime(localDateTime.Year, localDateTime.Month, 1).AddMonths(-1),
                        _ => DateTime.MinValue,
                    };
                }
                if (startTime != DateTime.MinValue)
                {
                    endTime = _monitorPeriod switch
                    {
                        PeriodType.Every2Hours => startTime.AddHours(2),
                        PeriodType.Daily => startTime.AddDays(1),
                        PeriodType.Weekly => startTime.AddDays(7),
                        PeriodType.Monthly => startTime.AddMonths(1),
                        _ => DateTime.MinValue,
                    };
                }

                return startTime != DateTime.MinValue && endTime != DateTime.MinValue;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Sends GET {address}/health with a new HttpClient and returns true only for a success
        /// status; a missing address or any exception, such as a network failure, returns false.
        /// </summary>
        private async Task<bool> TryCheckServerAvailabilityAsync()
        {
            try
            {
                if (string.IsNullOrEmpty(_seqServerUrl) && Mvx.IoCProvider != null && Mvx.IoCProvider.TryResolve<LoggingService>(out var loggingService) == true)
                {
                    _seqServerUrl = loggingService?.ServerUrl ?? string.Empty;
                }

                if (string.IsNullOrEmpty(_seqServerUrl))
                {
                    return false;
                }

                using HttpClient httpClient = new HttpClient();
                var url = _seqServerUrl + $"/health";
                var request = new HttpRequestMessage(HttpMethod.Get, url);
                using var response = await httpClient.SendAsync(request);
                return response != null && response.IsSuccessStatusCode;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Runs are serialised by _sendLock, which the finally block releases on every return path.
        /// Nothing is reported unless usage-statistics permission is granted, the vehicle is
        /// initialised and logged on, and a network manager is available.
        /// </summary>
        private async Task ReportDataUsageAsync()
        {
            await _sendLock.WaitAsync();
            try
            {
                var permitted = await AppState.Permissions.PackageUsageStatistics.CheckStatusAsync();
                if (permitted != PermissionStatus.Granted)
                {
                    return;
                }

                if (AppState.Vehicle.IsInitialized == false || AppState.Vehicle.IsLoggedOn == false)
                {
                    return;
                }

                if (AppState.CommsUdp.TryGetNetworkManager(out var networkManager) == false)
                {
                    return;
                }
                var queryCount = 0;
                // Example with Daily periods: stored end Monday 00:00 and now Thursday 10:00 gives
                // passes for Monday, Tuesday and Wednesday; the fourth range ends Friday 00:00,
                // after now, so the run stops.
                while (IsConnected && queryCount < MaxQuery)
                {
                    queryCount++;
                    if (TryGetDataUsagePeriodRange(out var startTime, out var endTime) == false)
                    {
                        return;
                    }
                    // A period that has not finished is left for a later tick.
                    if (DateTime.Now < endTime)
                    {
                        return;
                    }
                    var reportInfo = new PackageDataUsageReport { Period = _monitorPeriod, StartTime = startTime.ToUniversalTime(), EndTime = endTime.ToUniversalTime(), TotalRxBytesMobile = 0, TotalTxBytesMobile = 0, TotalRxBytesWifi = 0, TotalTxBytesWifi = 0 };
                    long totalBytesReceived = 0, totalBytesSent = 0;
                    foreach (var packageName in _monitorPackageNames)
                    {
                        foreach (var connectivityType in _monitorConnectivities)
                        {
                            if (!IsConnected)
                            {
                                return;
                            }
                            // The result is read as received bytes at index 0 and sent bytes at
                            // index 1.
                            var dataUsage = await networkManager.GetDataUsageAsync(startTime, endTime, connectivityType.ToString(), packageName);
                            reportInfo.Usages.Add(new PackageDataUsage { Name = packageName, Connectivity = connectivityType, RxBytes = dataUsage[0], TxBytes = dataUsage[1] });
                            totalBytesReceived += dataUsage[0];
                            totalBytesSent += dataUsage[1];

                            // Vpn usage counts in the per-package rows and overall totals but in
                            // neither the mobile nor the Wi-Fi subtotal.
                            if (connectivityType == ConnectivityType.Mobile)
                            {
                                reportInfo.TotalRxBytesMobile += dataUsage[0];
                                reportInfo.TotalTxBytesMobile += dataUsage[1];
                            }
                            else if (connectivityType == ConnectivityType.Wifi)
                            {
                                reportInfo.TotalRxBytesWifi += dataUsage[0];
                                reportInfo.TotalTxBytesWifi += dataUsage[1];
                            }
                        }
                    }

                    // Checked after gathering; an unavailable server returns before the stored
                    // time moves, so the same period is queried again on a later tick.
                    var serverAvailable = await TryCheckServerAvailabilityAsync();
                    if (!serverAvailable)
                    {
                        return;
                    }

                    // Only the mobile totals are sent over UDP; the full report with its rows is
                    // attached to the log entry.
                    AppState.CommsUdp.SendRuntimeInfo(reportInfo.TotalRxBytesMobile, reportInfo.TotalTxBytesMobile);
                    Logger.LogInformation(EventName, $"{startTime.ToString("yyyy-MM-dd HH:mm:ss")} ~ {endTime.ToString("yyyy-MM-dd HH:mm:ss")}, Rx: {totalBytesReceived}, Tx:{totalBytesSent}", new Dictionary<string, object> { { "Data", reportInfo } });
                    // Storing the end moves the next pass, and the next run, to the following
                    // period; it happens only after sending and logging complete without throwing.
                    AppState.Storage.DataUsageReportDateTime = endTime;
                    await Task.Delay(1000);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, $"ReportDataUsageAsync encounter exception", ex);
            }
            finally
            {
                _sendLock.Release();
            }
        }
    }
}
