/*
 * Acts as a static hub for application-wide state. The static constructor records the start time,
 * builds a case-insensitive lookup from ISO currency code to a culture and region, touches
 * Location, and subscribes to connectivity changes. Many properties forward to singleton Instance
 * members, while the message service, Bluetooth manager and main-thread dispatcher are resolved
 * lazily from the MvvmCross IoC provider and cached in private fields. A connectivity change first
 * logs the new state and then raises InternetConnectionChanged with a fresh HasInternetConnection
 * value. The main-thread helpers run work through the cached dispatcher, or log a warning with
 * caller details when none can be resolved.
 */
using MvvmCross;
using MvvmCross.Base;
using Microsoft.Maui.Networking;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using TaxiTabletUniversal.Core.Analytics;
using TaxiTabletUniversal.Core.Regionalization;
using TaxiTabletUniversal.Core.SettlementServices;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.State.Service;
using TaxiTabletUniversal.Message.Interfaces;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// A value type that pairs a request count with a byte total, so each assignment copies both
    /// numbers together.
    /// </summary>
    public struct WebDownloadDetail
    {
        public long RequestCount { get; set; }
        public long TotalBytes { get; set; }

        public WebDownloadDetail(long count, long totalBytes)
        {
            this.RequestCount = count;
            this.TotalBytes = totalBytes;
        }
    }


    public static class AppState
    {
        public const string EventName = "AppState";

        /// <summary>
        /// Set once by the static constructor, so UpTime measures from the first use of AppState
        /// rather than from process start.
        /// </summary>
        public static DateTime UtcStartTime { get; }
        public static TimeSpan UpTime => DateTime.UtcNow - AppState.UtcStartTime;
        /// <summary>
        /// The escaped dots and colons are literal separators, so an uptime of 1 day, 2 h, 3 min
        /// and 4 s gives "01.02:03:04".
        /// </summary>
        public static string UpTimeText => AppState.UpTime.ToString(@"dd\.hh\:mm\:ss");

        /// <summary>
        /// The fields start null and DisallowNull makes the compiler reject null assignments, so
        /// once a service is resolved and cached it stays set.
        /// </summary>
        [DisallowNull]
        private static IMvxMainThreadAsyncDispatcher? _MainThreadDispatcher;
        [DisallowNull]
        private static IMessageService? _MessageService;
        public static event EventHandler<bool>? InternetConnectionChanged;
        [DisallowNull]
        private static IBluetoothManager? _BluetoothManager;
        private static bool _HasUserLoggedOn;
        /// <summary>
        /// Keyed by ISO currency code with a case-insensitive comparer, so "eur" and "EUR" find the
        /// same entry. Each value holds the first culture found for that code.
        /// </summary>
        private static readonly Dictionary<string, (CultureInfo CultureInfo, RegionInfo RegionInfo)> ISOCurrencySymbolDictionary;


        static AppState()
        {
            AppState.UtcStartTime = DateTime.UtcNow;
            ISOCurrencySymbolDictionary = new Dictionary<string, (CultureInfo CultureInfo, RegionInfo RegionInfo)>(StringComparer.OrdinalIgnoreCase);
            // If anything in this block throws, the remaining setup is skipped and the exception
            // is swallowed, so the type still initializes. Lookups then fall back to the invariant
            // culture or null.
            try
            {
                // Invariant and neutral cultures are excluded because RegionInfo needs a specific
                // culture name, such as "fr-FR" rather than "fr".
                foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.AllCultures)
                    .Where(culture => !culture.Equals(CultureInfo.InvariantCulture) && !culture.IsNeutralCulture))
                {
                    RegionInfo regionInfo;
                    try
                    {
                        regionInfo = new RegionInfo(culture.Name);
                    }
                    catch (ArgumentException)
                    {
                        // Cultures whose name does not yield a region are skipped.
                        continue;
                    }
                    // TryAdd keeps the first culture for a currency code, so later cultures
                    // sharing that code, such as other euro countries, are ignored.
                    ISOCurrencySymbolDictionary.TryAdd(regionInfo.ISOCurrencySymbol, (culture, regionInfo));
                }
                // Reading the property forces the Location singleton to be created during static
                // initialization. The value itself is discarded.
                _ = AppState.Location;
                // This subscription is made once per process and is never removed.
                Connectivity.ConnectivityChanged += (o, e) => AppState.OnConnectivityChanged(e);
            }
            catch (Exception)
            {

            }
        }

        public static IBluetoothManager? BluetoothManager
        {
            get
            {
                if (_BluetoothManager is null)
                {
                    // If resolution fails, the field stays null and resolution is tried again on
                    // the next read.
                    _ = AppState.TryResolveIoCProvider(out _BluetoothManager);
                }
                return _BluetoothManager;
            }
        }

        /// <summary>
        /// True only when a current job exists and the vehicle is an IVT vehicle, because
        /// DisplayPaymentStatus equals IsIvtVehicle.
        /// </summary>
        public static bool IsDisplayingPaymentStatusAvailable => AppState.Jobs.TryGetCurrentJob(out JobData? _) && AppState.DisplayPaymentStatus;

        public static bool HasUserLoggedOn
        {
            // On Android, an unlocked screen also counts as logged on, even when the stored flag
            // is false.
            get => GlobalState.IsAndroid ? _HasUserLoggedOn || NativeSystem.IsScreenUnlocked : _HasUserLoggedOn;
            set
            {
                // Only a real change is stored. Reference data is reloaded only on a false-to-true
                // change on Android.
                if (_HasUserLoggedOn != value)
                {
                    _HasUserLoggedOn = value;
                    if (value && GlobalState.IsAndroid)
                    {
                        AppState.Location.ReloadReferenceData();
                    }
                }
            }
        }

        /// <summary>
        /// Uses Microsoft.Maui.Networking.Connectivity.NetworkAccess to determine whether app can access any Internet to connect to any host on any port.
        /// </summary>
        public static bool HasInternetConnection => Connectivity.NetworkAccess == NetworkAccess.Internet;

        public static bool IsViolatingAutoClickerPolicy => CityFleetSettings.ProhibitAutoClicker && NativeSystem.IsAccessibilityServiceEnabled;

        public static void UpdatePermissions()
        {
            PermissionState.Instance.SetApplicablePermissions();
        }

        public static IMessageService? MessageService
        {
            get
            {
                // Assigns only while the field is null, so a missing IoC provider leaves it null
                // and the next read retries.
                _MessageService ??= Mvx.IoCProvider?.Resolve<IMessageService>();
                return _MessageService;
            }
        }
        public static AppAnalyticsService AppAnalytics => AppAnalyticsService.Instance;

        public static PermissionState Permissions => PermissionState.Instance;

        public static VehicleState Vehicle => VehicleState.Instance;

        public static JobState Jobs => JobState.Instance;

        public static MessageState Messages => MessageState.Instance;

        public static ConfigurationModules ConfigModules => ConfigurationModules.Instance;

        public static CitySettings CityFleetSettings => CitySettings.Instance;
        public static ILanguage Language => CitySettings.Instance.Language;

        /// <summary>
        /// When the settings instance or its culture is null, a new en-US culture is built on each
        /// read.
        /// </summary>
        public static CultureInfo CurrentCulture => CitySettings.Instance?.Culture ?? new CultureInfo("en-US");

        /// <summary>
        /// A neutral culture has no region, so the device's current region is used instead.
        /// Otherwise the region comes from the culture's LCID, so en-US yields the US region.
        /// </summary>
        public static RegionInfo CurrentRegion => CurrentCulture.IsNeutralCulture ? RegionInfo.CurrentRegion : new RegionInfo(CurrentCulture.LCID);

        public static LocalStorage Storage => LocalStorage.Instance;

        public static LocalStorageSecure StorageSecure => LocalStorageSecure.Instance;

        public static PrebootLocalStorage PrebootStorage => PrebootLocalStorage.Instance;

        /// <summary>
        /// The customer's settings file, the city and fleet settings under the name the settings
        /// screens use.
        /// </summary>
        public static CitySettings MidaFenSettings => CitySettings.Instance;

        public static Logger Logger => Logger.Instance;

        public static bool IsStoreApp => GlobalState.IsStoreApp;

        public static void Log(LogType logType, string message, bool alsoLogToServer = false) => Logger.Instance.Log(logType, message, alsoLogToServer);
        public static NativeSystem NativeSystem => NativeSystem.Instance;

        public static Location Location => Location.Instance;

        public static DispatchUdpAPI CommsUdp => DispatchUdpAPI.Instance;

        public static DispatchWebAPI CommsWeb => DispatchWebAPI.Instance;
        public static SettlementWebAPI SettlementWeb => SettlementWebAPI.Instance;

        public static Core.State.NavigationSingleton PageNav => Core.State.NavigationSingleton.Instance;

        public static SoftMeter SoftMeter => SoftMeter.Instance;

        public static VellazoMeter VellazoMeter => VellazoMeter.Instance;

        public static PrepaidSoftmeter PrepaidSoftmeter => PrepaidSoftmeter.Instance;

        public static DeviceManager Devices => DeviceManager.Instance;

        public static bool IsSoftwareInstallPermissionOptional => AppState.StorageSecure.BypassSoftwareInstallPermission;


        /// <summary>
        /// Requires both the soft meter to be enabled in the vehicle meter settings and the
        /// city/fleet IVT flag.
        /// </summary>
        public static bool IsIvtVehicle => AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled && AppState.CityFleetSettings.IsIvtVehicle;

        public static bool UseCompactMeter => AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled && AppState.CityFleetSettings.UseCompactMeter;

        public static bool DisplayPaymentStatus => IsIvtVehicle;


        /// <summary>
        /// Returns true only when the provider exists and resolves a non-null instance. A missing
        /// provider yields false with value set to default.
        /// </summary>
        public static bool TryResolveIoCProvider<T>([NotNullWhen(true)] out T? value) where T : class
        {
            if (!(Mvx.IoCProvider?.TryResolve(out value) ?? false))
            {
                value = default;
            }
            return value != default;
        }

        public static async Task ExecuteOnMainThreadAsync(Action action,

            [CallerFilePath] string callerFilePath = "",
            [CallerMemberName] string callerMemberName = "",
            [CallerLineNumber] int callerLineNumber = 0
            )
        {
            // The dispatcher is cached after the first successful resolution, and the
            // short-circuit skips the IoC lookup on later calls.
            if (_MainThreadDispatcher is not null || AppState.TryResolveIoCProvider(out _MainThreadDispatcher))
            {
                await _MainThreadDispatcher.ExecuteOnMainThreadAsync(action);
            }
            else
            {
                // When no dispatcher resolves, the action is not run and only a warning is logged.
                // The file path is trimmed to start at "TaxiTabletUniversal", so
                // "/build/src/TaxiTabletUniversal/Core/A.cs" becomes
                // "TaxiTabletUniversal/Core/A.cs". If that text is absent, IndexOf returns -1 and
                // Math.Max keeps the whole path.
                Logger.LogWarning(TaxiTabletUniversal.Core.State.Service.AppEvent.Application,
                    $"Unable to execute Action on main thread: could not resolve {nameof(IMvxMainThreadAsyncDispatcher)}",
                    new Dictionary<string, object>()
                    {
                        { 
                            DebugData.Caller, new Dictionary<string, object>()
                            {
                                { DebugData.FileName,  callerFilePath[Math.Max(0, callerFilePath.IndexOf("TaxiTabletUniversal"))..]},
                                { DebugData.MethodName, callerMemberName },
                                { "LineNumber", callerLineNumber }
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// Uses the same caching, resolution and fallback logging as the Action overload, but
        /// passes an asynchronous function to the dispatcher.
        /// </summary>
        public static async Task ExecuteOnMainThreadAsync(Func<Task?> function,
            [CallerFilePath] string callerFilePath = "",
            [CallerMemberName] string callerMemberName = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            if (_MainThreadDispatcher is not null || AppState.TryResolveIoCProvider(out _MainThreadDispatcher))
            {
                await _MainThreadDispatcher.ExecuteOnMainThreadAsync(function);
            }
            else
            {
                Logger.LogWarning(TaxiTabletUniversal.Core.State.Service.AppEvent.Application,
                    $"Unable to execute Function on main thread: could not resolve {nameof(IMvxMainThreadAsyncDispatcher)}",
                    new Dictionary<string, object>()
                    {
                        {
                            DebugData.Caller, new Dictionary<string, object>()
                            {
                                { DebugData.FileName,  callerFilePath[Math.Max(0,callerFilePath.IndexOf("TaxiTabletUniversal"))..]},
                                { DebugData.MethodName, callerMemberName },
                                { "LineNumber", callerLineNumber }
                            }
                        }
                    });
            }
        }

        public static void UnhandledExceptionAction(string message, Exception exception)
        {
            // Measures time since logon in invariant culture, so a session of 3 h 5 min shows as
            // "00.03:05:00" on any device.
            string logOnTime = AppState.Vehicle.IsLoggedOn ? (DateTime.UtcNow - AppState.Vehicle.LoggedOnDateTime).ToString("dd\\.hh\\:mm\\:ss", CultureInfo.InvariantCulture) : "Logged Off";

            // The crash is logged and its message saved before the crash flag is set. Auto-logoff
            // runs last, after all of this has been recorded.
            Logger.LogCrash(TaxiTabletUniversal.Core.State.Service.AppEvent.Application, message, exception, new Dictionary<string, object>() { { DebugData.Data, "Logon Time: " + logOnTime } });
            AppState.Storage.SaveLastSessionCrashLog(message);
            // Persisted so the next start can tell that the previous session ended in a crash.
            AppState.Storage.WasLastShutdownCrash = true;

            AppState.Vehicle.AutoLogoffAsync(VehicleState.LogoffReason.AutoLogoff_Crash);
        }

        public static string GetCurrencySymbol(string ISOCurrencySymbol)
        {
            // An unknown code resolves to the invariant culture, so the result is that culture's
            // generic currency sign rather than an exception.
            return GetCultureInfoFromISOCurrencySymbol(ISOCurrencySymbol).NumberFormat.CurrencySymbol;
        }

        public static CultureInfo GetCultureInfoFromISOCurrencySymbol(string ISOCurrencySymbol)
        {
            return ISOCurrencySymbolDictionary.TryGetValue(ISOCurrencySymbol, out var value) ? value.CultureInfo : CultureInfo.InvariantCulture;
        }
        public static Money? GetMoneyFromCurrencySymbol(decimal value, string ISOCurrencySymbol)
        {
            // Unlike the culture lookup, an unknown code returns null here instead of falling back
            // to the invariant culture.
            return ISOCurrencySymbolDictionary.TryGetValue(ISOCurrencySymbol, out var tuple) ? new Money(value, tuple.CultureInfo) : null;
        }

        public static void LogLowMemoryEvent(string sender)
        {
            // Nothing is logged when device information is unavailable.
            if (AppState.NativeSystem.TryGetDeviceInfo(out var deviceInfo))
            {
                var memory = deviceInfo.GetMemory();
                var memInUse = memory.Item1;
                var memTotal = memory.Item2;

                var sysMemory = deviceInfo.GetSystemMemory();
                var sysMemInUse = sysMemory.Item1;
                var sysMemTotal = sysMemory.Item2;

                // Each figure is divided by 1048576 (2^20) and truncated, so a reading of
                // 536870912 appears as 512.
                string additionalInfo = (((((sender + "\nApp InUse: " + ((long)(memInUse / 1048576)).ToString() + "\nApp Limit: " + ((long)(memTotal / 1048576)).ToString()) + "\n\nSys InUse: " + ((long)(sysMemInUse / 1048576)).ToString()) + "\nSys Total: " + ((long)(sysMemTotal / 1048576)).ToString())));
                Logger.LogWarning(LogSource.LowMemory, "Application encounter memory low", LogPriority.Normal,
                    new Dictionary<string, object>()
                    {
                        { DebugData.Data, additionalInfo }
                    });
            }
        }

        private static void OnConnectivityChanged(ConnectivityChangedEventArgs e)
        {
            // Reporting runs before subscribers are notified, so the log entry comes first.
            ReportInternetConectivityState(e);

            // Subscribers receive the network state read fresh from Connectivity, not data from
            // the event arguments.
            InternetConnectionChanged?.Invoke(null, HasInternetConnection);
        }

        private static void ReportInternetConectivityState(ConnectivityChangedEventArgs e)
        {
            // On a disconnect, the method returns early and connection profiles are not listed.
            if (!HasInternetConnection)
            {
                Logger.LogWarning(nameof(AppState), "Disconnected from internet");
                return;
            }

            // Any exception while listing profiles is logged here, so it does not propagate into
            // the connectivity event handler.
            try
            {
                List<string> network = new List<string>();
                foreach (ConnectionProfile profile in e.ConnectionProfiles)
                {
                    network.Add(profile.ToString());
                }

                Logger.LogInformation(nameof(AppState), "Connected to internet, " + string.Join(", ", network));
            }
            catch (Exception ex)
            {
                Logger.LogException(nameof(AppState), $"Exception on report internet conectivity state changed, {ex.Message}", ex);
            }
        }
    }
}
