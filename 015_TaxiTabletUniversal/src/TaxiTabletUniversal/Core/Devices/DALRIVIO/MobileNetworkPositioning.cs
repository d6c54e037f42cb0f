/*
 * Feeds positions from a mobile-network location service into the app's location state as an
 * external GPS source. The constructor resolves the service from IoC. SetConfigurationParameters
 * reads the accuracy limit, the apply mode and the debug flag, then restarts the service with
 * MobileNetworkLocationUpdateHandler as its callback. The handler decides for each fix whether to
 * pass it to AppState.Location and, in debug, logs it. Disposing stops the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO
{
    public class MobileNetworkPositioning : Device, IDisposable
    {
        #region Events

        private const string EventName = "MobileNetworkPositioning";

        #endregion

        #region Fields

        /// <summary>
        /// Stays null when IoC resolution fails. The device then reports itself as not connected
        /// and configuration never starts the service.
        /// </summary>
        private readonly IMobileNetworkLocation _mobileNetworkLocation;
        /// <summary>
        /// Maximum error radius in metres for a fix to count as accurate. Zero means no limit.
        /// </summary>
        private double _accuracy;
        private ExternalGpsUseMode _applyWhen = ExternalGpsUseMode.WhenOnboardGpsInvalid;
        private bool _debug;

        #endregion

        #region Construction

        /// <summary>
        /// Default constructor.
        /// </summary>
        public MobileNetworkPositioning()
        {
            if (!AppState.TryResolveIoCProvider(out _mobileNetworkLocation))
            {
                Logger.LogWarning(EventName, "Failed to initialize MobileNetworkLocation service.");
            }
        }

        #region IDisposable

        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            if (disposing)
            {
                _mobileNetworkLocation?.Stop();
            }

            IsDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        #endregion

        #region Device

        public override DeviceRole DeviceRoles => DeviceRole.None;

        public override string DeviceName => "Mobile Network Positioning";
        
        /// <summary>
        /// Reflects whether the resolved service is running. It is false when no service was
        /// resolved.
        /// </summary>
        public override bool IsConnected => _mobileNetworkLocation?.IsRunning ?? false;

        public bool IsDisposing { get; private set; }

        public bool IsDisposed { get; private set; }
        
        public override void SetConfigurationParameters(IEnumerable<string> configParameters)
        {
            base.SetConfigurationParameters(configParameters);

            // Parameters are split at every '=', with the first piece as key and the last as
            // value. For example, "a=b=c" gives key "a" with value "c". A repeated key makes
            // ToDictionary throw.
            var values = configParameters?.Select(i => i.Split('='))?.ToDictionary(i => i.First(), i => i.Last());

            if (values != null)
            {
                foreach (var value in values)
                {
                    switch (value.Key)
                    {
                        case "Accuracy":
                            _accuracy = double.TryParse(value.Value, out double double1) ? double1 : 0;
                            break;
                        case "ApplyWhen":
                            // The mode name is matched ignoring case. An empty or unknown value
                            // falls back to WhenOnboardGpsInvalid.
                            _applyWhen = string.IsNullOrEmpty(value.Value) || !Enum.TryParse(value.Value, true, out ExternalGpsUseMode mode) ? ExternalGpsUseMode.WhenOnboardGpsInvalid : mode;
                            break;
                        case "Debug":
                            _debug = bool.TryParse(value.Value, out bool bool1) && bool1;
                            break;
                    }
                }
            }

            if (_mobileNetworkLocation == null)
                return;

            // Stops the service before starting it, so a reconfiguration does not leave an earlier
            // start running alongside the new one.
            _mobileNetworkLocation.Stop();

            // The continuation runs when the start task finishes, whatever its outcome. It
            // refreshes IsConnected for bindings and logs whether positioning ended up running.
            _mobileNetworkLocation.StartAsync(MobileNetworkLocationUpdateHandler).ContinueWith(t =>
            {
                RaisePropertyChanged(nameof(IsConnected));

                if (IsConnected)
                {
                    Logger.LogInformation(EventName, "Mobile network positioning enabled", new Dictionary<string, object>()
                    {
                        { "Data",  new Dictionary<string, object>()
                        {
                            { "accuracy", _accuracy },
                            { "applyWhen", _applyWhen },
                            { "debug", _debug }
                        } }
                    });
                }
                else
                {
                    Logger.LogWarning(EventName, "Mobile network positioning disabled");
                }
            });
        }

        /// <summary>
        /// Always forwards every fix. WhenOnboardGpsInvalid forwards a fix only when onboard GPS is
        /// invalid and the fix passes the accuracy limit, so with a 50 m limit an 80 m fix is
        /// dropped. Any other mode, Diagnostic included, forwards nothing.
        /// </summary>
        private void MobileNetworkLocationUpdateHandler(GPSLocation gpsLocation)
        {
            var gpsValid = AppState.Location?.IsGpsValid ?? false;
            var accuracy = _accuracy == 0 || gpsLocation.ErrorRadius_m <= _accuracy;

            bool processed = _applyWhen switch
            {
                ExternalGpsUseMode.Always => true,
                ExternalGpsUseMode.WhenOnboardGpsInvalid => !gpsValid && accuracy,
                _ => false
            };

            if (processed)
            {
                AppState.Location?.ExternalGpsLocationUpdateAction(gpsLocation);
            }

            // Debug logging covers forwarded fixes and, in Diagnostic mode, every fix along with
            // whether it was processed.
            if (_debug && (_applyWhen == ExternalGpsUseMode.Diagnostic || processed))
            {
                Logger.LogInformation(EventName, "Mobile Network Location Updated", new Dictionary<string, object>()
                    {
                        { "Data",  new Dictionary<string, object>()
                        {
                            { "time", gpsLocation.DateTime.ToLocalTime() },
                            { "accuracy", gpsLocation.ErrorRadius_m },
                            { "latitude", gpsLocation.Latitude },
                            { "longitude", gpsLocation.Longitude },
                            { "speed", gpsLocation.Speed_mps },
                            { "bearing", gpsLocation.Bearing },
                            { "processed", processed }
                        } }
                    });
            }
        }

        #endregion
    }
}
