/*
 * Receives Android network-provider location fixes and passes each one as a GPSLocation to a
 * callback the caller supplies. StartAsync stores the callback and registers this object as a
 * listener on the main thread. The provider callbacks then stop or restart that registration as
 * the network provider is disabled, enabled, or changes availability. Registration, removal and
 * the IsRunning flag are guarded by one lock that Stop and the start routine share. Only fixes and
 * events whose provider is the network provider are acted on; all others are ignored.
 */
using Android.App;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Microsoft.Maui.ApplicationModel;
using TaxiTabletUniversal.Shared;
using static Android.Provider.Settings;
using AndroidService = Android.Content.Context;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidMobileNetworkLocation : Java.Lang.Object, ILocationListener, IMobileNetworkLocation
    {
        /// <summary>
        /// Tag attached to every log entry this class writes.
        /// </summary>
        private const string EventName = "MobileNetworkPositioning";
        /// <summary>
        /// Tick count of 1 January 1970 UTC in .NET's 100-nanosecond units; adding it turns
        /// Android's epoch-based millisecond fix time into DateTime ticks.
        /// </summary>
        private const long TicksSince01Jan1970Utc = 621355968000000000;

        /// <summary>
        /// Resolved once per process from the application context; it stays null if the service
        /// cannot be cast, and every use below checks for that.
        /// </summary>
        private static readonly LocationManager _locationManager = global::Android.App.Application.Context.GetSystemService(AndroidService.LocationService) as LocationManager;
        /// <summary>
        /// Set by StartAsync before registration, so the first fix already has a target; a later
        /// StartAsync replaces it and redirects all later fixes.
        /// </summary>
        private Action<GPSLocation> _locationUpdateAction;
        /// <summary>
        /// Serialises registration, removal and IsRunning writes between the main-thread start
        /// routine, Stop and provider callbacks.
        /// </summary>
        private readonly System.Threading.Lock _lock = new();

        /// <summary>
        /// Recomputed on each start attempt from whether the network provider appears in the
        /// device's provider list, whether enabled or not.
        /// </summary>
        public bool IsSupportNetworkProvider { get; private set; }

        public bool IsRunning { get; private set; }

        /// <summary>
        /// Completes once the main-thread start attempt has finished, whether or not registration
        /// succeeded; read IsRunning for the outcome.
        /// </summary>
        public async Task StartAsync(Action<GPSLocation> locationUpdateAction)
        {
            this._locationUpdateAction = locationUpdateAction;
            await StartMobileNetworkPositioningAsync();
        }

        public void Stop()
        {
            lock (_lock)
            {
                try
                {
                    // Unregisters this listener; a later start re-registers the same instance.
                    _locationManager?.RemoveUpdates(this);
                    IsRunning = false;
                }
                catch (Exception ex)
                {
                    PluginLogger.LogException(EventName, $"Exception on stopping mobile network positioning", ex);
                }
            }
        }

        public void OnLocationChanged(Location location)
        {
            if (location != null && IsNetworkProvider(location.Provider))
            {
                if (_locationUpdateAction != null)
                {
                    // Location.Time is milliseconds since 1970, and multiplying by 10,000 converts
                    // it to 100 ns ticks, so Time = 1000 becomes epoch ticks + 10,000,000, one
                    // second past the epoch. Mock detection uses IsMock from Android 12 (S) onward
                    // and IsFromMockProvider before that.
                    GPSLocation newLocation = new()
                    {
                        LocationSource = GPSLocation.Source.NETWORK,
                        Ticks = TicksSince01Jan1970Utc + (location.Time * 10_000),
                        ErrorRadius_m = location.Accuracy,
                        Latitude = location.Latitude,
                        Longitude = location.Longitude,
                        Speed_mps = location.Speed,
                        Bearing = location.Bearing,
                        IsFromMockProvider = OperatingSystem.IsAndroidVersionAtLeast((int)BuildVersionCodes.S) ? location.IsMock : location.IsFromMockProvider
                    };

                    _locationUpdateAction?.Invoke(newLocation);
                }
            }
        }

        public void OnProviderDisabled(string provider)
        {
            if (IsNetworkProvider(provider))
            {
                PluginLogger.LogWarning(EventName, "Mobile network positioning provider has been disabled");
                // Only clears IsRunning; re-registration is left to OnProviderEnabled or an
                // Available status.
                lock (_lock) { IsRunning = false; }
            }
        }

        public void OnProviderEnabled(string provider)
        {
            if (IsNetworkProvider(provider))
            {
                PluginLogger.LogInformation(EventName, "Mobile network positioning provider has been enabled");
                // Fire-and-forget restart; the start routine re-registers and recomputes IsRunning
                // itself.
                _ = StartMobileNetworkPositioningAsync();
            }
        }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Android.OS.Bundle extras)
        {
            if (!IsNetworkProvider(provider))
            {
                return;
            }

            // Out-of-service and temporarily-unavailable both unregister fully; Available restarts
            // only when not already running, so an active registration is left alone.
            switch (status)
            {
                case Availability.OutOfService:
                case Availability.TemporarilyUnavailable:
                    PluginLogger.LogWarning(EventName, $"Mobile network positioning provider {status}");
                    Stop();
                    break;
                case Availability.Available:
                    if (!IsRunning)
                    {
                        PluginLogger.LogInformation(EventName, $"Mobile network positioning provider {status}");
                        _ = StartMobileNetworkPositioningAsync();
                    }
                    break;
            }
        }

        /// <summary>
        /// Case-insensitive match against the network provider name; null or empty never matches.
        /// </summary>
        private static bool IsNetworkProvider(string provider)
            => !String.IsNullOrEmpty(provider) && LocationManager.NetworkProvider.Equals(provider, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// True when background location is granted or both coarse and fine are granted. Before
        /// Android 10 (Q) background access counts as granted, so the result is true there unless
        /// an exception occurs, which yields false.
        /// </summary>
        private static bool CheckLocationAccessPermissions()
        {
            try
            {
                bool hasBackgroundPermission = !OperatingSystem.IsAndroidVersionAtLeast((int)BuildVersionCodes.Q)
                        || Platform.AppContext.CheckSelfPermission(global::Android.Manifest.Permission.AccessBackgroundLocation) == global::Android.Content.PM.Permission.Granted;

                bool hasLocationPermission = Platform.AppContext.CheckSelfPermission(global::Android.Manifest.Permission.AccessCoarseLocation) == global::Android.Content.PM.Permission.Granted
                        && Platform.AppContext.CheckSelfPermission(global::Android.Manifest.Permission.AccessFineLocation) == global::Android.Content.PM.Permission.Granted;

                if (!hasBackgroundPermission && !hasLocationPermission)
                {
                    PluginLogger.LogWarning(EventName, "Either or both location always and location when in use permission is not granted");
                }

                return hasBackgroundPermission || hasLocationPermission;
            }
            catch (Exception ex)
            {
                PluginLogger.LogException(EventName, $"Exception on checking location access permissions", ex);
            }

            return false;
        }
        
        /// <summary>
        /// True only when the network provider is enabled and, from Android 9 (P), the device-wide
        /// location setting is on; earlier versions skip the second test.
        /// </summary>
        private static bool CheckHardwareFeature()
            => _locationManager != null && _locationManager.IsProviderEnabled(LocationManager.NetworkProvider)
                && (!OperatingSystem.IsAndroidVersionAtLeast((int)BuildVersionCodes.P)
                || _locationManager != null && _locationManager.IsLocationEnabled);

        /// <summary>
        /// Runs the work on the main thread and awaits a TaskCompletionSource that the finally
        /// block completes with IsRunning, so early returns and exceptions still release the
        /// caller.
        /// </summary>
        private async Task StartMobileNetworkPositioningAsync()
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

            _ = MainThread.InvokeOnMainThreadAsync(() =>
            {
                lock (_lock)
                {
                    // Reset first so that every failure path below leaves IsRunning false.
                    IsRunning = false;
                    try
                    {
                        if (_locationManager == null)
                        {
                            PluginLogger.LogWarning(EventName, "LocationManager is not available");
                            return;
                        }

                        // GetProviders(false) lists disabled providers too, so support is decided
                        // separately from enabled state; a null list is treated as empty.
                        IList<string> providers = _locationManager.GetProviders(false) ?? [];
                        IsSupportNetworkProvider = providers.Contains(LocationManager.NetworkProvider);
                        PluginLogger.LogInformation(EventName, "Supported Geolocation provider", data: new Dictionary<string, object>()
                        {
                            ["Data"] = new Dictionary<string, object>() { ["providers"] = providers.ToArray() }
                        });

                        if (!IsSupportNetworkProvider)
                        {
                            PluginLogger.LogWarning(EventName, "Mobile network positioning feature not supported");
                            return;
                        }

                        _ = CheckLocationAccessPermissions();

                        // These checks only log; registration still proceeds when location or the
                        // provider is off, so fixes begin once the provider is enabled.
                        if (!CheckHardwareFeature())
                        {
                            PluginLogger.LogWarning(EventName, "Device location service feature is disbaled");
                        }

                        if (!_locationManager.IsProviderEnabled(LocationManager.NetworkProvider))
                        {
                            PluginLogger.LogWarning(EventName, "Device network positioning provider is disabled");
                        }

                        // Requests updates at most every 1000 ms and only after at least 1 metre
                        // of movement.
                        _locationManager.RequestLocationUpdates(LocationManager.NetworkProvider, 1000, 1.0f, this);
                        IsRunning = true;
                    }
                    catch (Exception ex)
                    {
                        PluginLogger.LogException(EventName, $"Exception on starting mobile network positioning", ex);
                    }
                    finally
                    {
                        tcs.TrySetResult(IsRunning);
                    }
                }
            });

            await tcs.Task;
        }
    }
}
