/*
 * Feeds GPS location updates from the Android location manager to a caller-supplied callback as
 * GPSLocation values. Start registers this object as the GPS provider's listener and Stop
 * unregisters it. Both share one lock so they do not interleave, and IsRunning reflects whether a
 * manager is held. Each update is converted, including its time from epoch milliseconds to .NET
 * ticks, and passed on under a separate update lock.
 */
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using System;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidLocationWatcher : Java.Lang.Object, ILocationWatcher, ILocationListener
    {
        private readonly object _StartStopLock = new object();
        private readonly object _UpdateLock = new object();

        private readonly Context _ApplicationContext;
        /// <summary>
        /// Set once at construction; IsFromMockProvider is read only on API 18 (JellyBeanMr2) and
        /// later.
        /// </summary>
        private readonly bool _MockProviderDetectionSupported;
        private LocationManager _LocationManager;
        private Action<GPSLocation> _LocationUpdateAction;

        public MvxDroidLocationWatcher()
        {
            _ApplicationContext = Android.App.Application.Context;
            _MockProviderDetectionSupported = Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr2;
        }

        /// <summary>
        /// Running from Start until Stop.
        /// </summary>
        public bool IsRunning => _LocationManager != null;

        public void Start(Action<GPSLocation> locationUpdateAction)
        {
            try
            {
                lock (_StartStopLock)
                {
                    // Stop takes the same lock, but C# locks are re-entrant on one thread, so this
                    // does not block. A running watcher is unregistered before the new
                    // registration.
                    Stop();
                    _LocationManager = _ApplicationContext.GetSystemService(Context.LocationService) as LocationManager;
                    if (_LocationManager != null)
                    {
                        // Zero time and distance limits deliver every GPS fix. Errors, such as a
                        // missing permission, are passed on to the caller.
                        _LocationManager.RequestLocationUpdates(LocationManager.GpsProvider, 0, 0, this);
                    }
                    _LocationUpdateAction = locationUpdateAction;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void Stop()
        {
            lock (_StartStopLock)
            {
                if (_LocationManager != null)
                {
                    try
                    {
                        _LocationManager.RemoveUpdates(this);
                        _LocationManager.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                    // Cleared even when unregistering or disposing fails, so IsRunning turns false
                    // and a later Start begins afresh.
                    _LocationManager = null;
                }
            }
        }

        /// <summary>
        /// Ticks at 1970-01-01 UTC, the epoch from which Location.Time counts milliseconds.
        /// </summary>
        private const long _1970_01_01_UTC_TicksValue = 621355968000000000L;

        public void OnLocationChanged(Location location)
        {
            lock (_UpdateLock)
            {
                // Example: a Time of 1000 ms adds 1000 × 10,000 = 10,000,000 ticks, one second
                // past the constant. The && keeps IsFromMockProvider from being read on older
                // APIs.
                var args = new GPSLocation()
                {
                    Ticks = _1970_01_01_UTC_TicksValue + location.Time * TimeSpan.TicksPerMillisecond,
                    ErrorRadius_meters = location.Accuracy,
                    Latitude = location.Latitude,
                    Longitude = location.Longitude,
                    Speed_mps = location.Speed,
                    Bearing = location.Bearing,
                    IsFromMockProvider = _MockProviderDetectionSupported && location.IsFromMockProvider,
                };

                // The callback runs while _UpdateLock is held, so a following update waits until
                // it returns. Nothing is sent while no callback has been set.
                _LocationUpdateAction?.Invoke(args);
            }
        }

        /// <summary>
        /// Provider and status changes are not passed on to the caller.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {
            // empty by choice
        }

        public void OnProviderEnabled(string provider)
        {
            // empty by choice
        }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {
            // empty by choice
        }
    }
}
