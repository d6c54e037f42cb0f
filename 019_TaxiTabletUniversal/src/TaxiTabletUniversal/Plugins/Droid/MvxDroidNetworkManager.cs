/*
 * Implements INetworkManager on Android. It reads SIM and country from the telephony service, the
 * active network from the connectivity service, and per-app traffic from the network stats
 * service. All of these go through the application context. Signal strength is pushed in through
 * the setter, which raises an event on change. Hotspot control is always refused.
 */
using System.Net.NetworkInformation;
using Android.App.Usage;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Telephony;

namespace TaxiTabletUniversal.Plugins.Droid
{
    /// <summary>
    /// Mobile network state from the telephony and connectivity managers, data usage from the
    /// network stats manager.
    /// </summary>
    public class MvxDroidNetworkManager : INetworkManager
    {
        /// <summary>
        /// The application context is used rather than an activity, so the manager does not depend
        /// on any page being alive.
        /// </summary>
        private readonly Context _Context = Android.App.Application.Context;

        private int _CurrentSignalStrength;

        public event EventHandler<int> SignalStrengthChanged;

        /// <summary>
        /// Setting a new level raises SignalStrengthChanged.
        /// </summary>
        public int CurrentSignalStrength
        {
            get => _CurrentSignalStrength;
            set
            {
                // Equal values are dropped, so listeners only hear real changes.
                if (_CurrentSignalStrength != value)
                {
                    _CurrentSignalStrength = value;
                    SignalStrengthChanged?.Invoke(this, value);
                }
            }
        }

        /// <summary>
        /// The service is looked up on every access. If it is unavailable, the ?. in the callers
        /// yields false or an empty string instead of throwing.
        /// </summary>
        private TelephonyManager TelephonyManager => _Context.GetSystemService(Context.TelephonyService) as TelephonyManager;

        /// <summary>
        /// Any state other than Ready, such as absent or locked, counts as no SIM.
        /// </summary>
        public bool HasSimInstalled => TelephonyManager?.SimState == SimState.Ready;

        /// <summary>
        /// From Android 8 on, only system apps may turn the tethering hotspot on.
        /// </summary>
        public bool TryEnableHotspot(out string error, string ssid = null, string password = null)
        {
            // This never tries to turn the hotspot on. It always fails, naming the OS release.
            error = $"Turning the hotspot on is reserved to system apps on Android {Build.VERSION.Release}";
            return false;
        }

        public string GetActiveNetworkInfo()
        {
            var connectivityManager = _Context.GetSystemService(Context.ConnectivityService) as ConnectivityManager;
            return connectivityManager?.ActiveNetworkInfo?.ToString() ?? "";
        }

        public string GetNetworkCountryCode()
        {
            return TelephonyManager?.NetworkCountryIso ?? "";
        }

        public async Task<bool> Ping(string address)
        {
            try
            {
                using var ping = new Ping();
                // The timeout is 5000 ms. A bad host or any other exception returns false instead
                // of throwing.
                return (await ping.SendPingAsync(address, 5000)).Status == IPStatus.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Bytes received ([0]) and sent ([1]) by the package over the connectivity type ("Mobile",
        /// "Wifi" or "Vpn") between the two times; null when the package or the type is unknown.
        /// </summary>
        public Task<long[]> GetDataUsageAsync(DateTime startTime, DateTime endTime, string connectivityType, string packageName)
        {
            // The match ignores case, so "wifi" and "WIFI" both map to Wifi. Anything else, null
            // included, gives a null result.
            ConnectivityType? networkType = connectivityType?.ToUpperInvariant() switch
            {
                "MOBILE" => ConnectivityType.Mobile,
                "WIFI" => ConnectivityType.Wifi,
                "VPN" => ConnectivityType.Vpn,
                _ => null,
            };
            if (networkType == null)
                return Task.FromResult<long[]>(null);

            try
            {
                int uid = _Context.PackageManager.GetPackageUid(packageName, 0);
                var statsManager = _Context.GetSystemService(Context.NetworkStatsService) as NetworkStatsManager;
                // Both times go to UTC, then to Unix milliseconds for the stats query; for
                // example, 1970-01-01 00:00:01 UTC becomes 1000.
                long start = new DateTimeOffset(startTime.ToUniversalTime()).ToUnixTimeMilliseconds();
                long end = new DateTimeOffset(endTime.ToUniversalTime()).ToUnixTimeMilliseconds();

                long[] usage = new long[2];
                using (var stats = statsManager.QueryDetailsForUid(networkType.Value, null, start, end, uid))
                {
                    // One bucket object is reused. Each GetNextBucket overwrites it, so its bytes
                    // must be added before the next call.
                    var bucket = new NetworkStats.Bucket();
                    while (stats.HasNextBucket)
                    {
                        stats.GetNextBucket(bucket);
                        usage[0] += bucket.RxBytes;
                        usage[1] += bucket.TxBytes;
                    }
                }
                // Only an unknown package is caught. Other exceptions throw directly from the call
                // rather than as a faulted task, because the method is not async.
                return Task.FromResult(usage);
            }
            catch (Android.Content.PM.PackageManager.NameNotFoundException)
            {
                return Task.FromResult<long[]>(null);
            }
        }
    }
}
