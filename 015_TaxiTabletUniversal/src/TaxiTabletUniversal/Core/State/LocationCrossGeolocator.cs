/*
 * Keeps the vehicle's position as one shared instance and turns a stream of position fixes into
 * odometer totals, GPS validity, motion state and events. Fixes from the platform geolocator, from
 * an outside source and from an admin-chosen point each end in _Current.UpdateGpsLocation. Sensor
 * and outside fixes share one update path that drops stale, too-fast or inconsistent fixes, adds
 * distance and updates _Current under _UpdateLock; LocationChanged and, on an area change,
 * PhysicalAreaChanged are raised after the lock is released. A five-second timer started by
 * StartListeningAsync measures how long ago the last accepted fix patted the watchdog. As that
 * silence grows it deplots the vehicle, marks GPS invalid and restarts the listener.
 */
using System;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TaxiTabletUniversal.Shared;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;

namespace TaxiTabletUniversal.Core.State
{
    public sealed class Location
    {
        #region Static Stuff

        const double _OffJobOdometerSaveThreshold_Meters = 100;

        const double _AbsoluteAccelerationTolerance_MetersPerSecondSquared = 6.0;

        /// <summary>
        /// Lazy&lt;T&gt; builds the Location on the first read of Instance, and in its default mode
        /// only one instance is ever built, even when threads race.
        /// </summary>
        static readonly Lazy<Location> _Instance = new Lazy<Location>(() => new Location());

        public static Location Instance { get { return _Instance.Value; } }

        /// <summary>
        /// The watchdog period in seconds is the timer interval and the screen-toggle hold-off. It
        /// is also the window in which distance is taken from speed, and the base of the 20 s
        /// invalid and 40 s restart thresholds in CheckGpsConnectivity.
        /// </summary>
        const double _WatchdogSeconds = 5;

        LocationData _Current = default;
        readonly PCLTimer _GpsConnectivityTimer;

        bool _IsScreenOff = false;
        DateTime _LastScreenOnTime;

        /// <summary>
        /// This is the time of the last accepted sensor fix. It starts at construction, so the
        /// silence clock runs from startup rather than from the first fix.
        /// </summary>
        DateTime _LastWatchdogPat = DateTime.UtcNow;
        /// <summary>
        /// The lock keeps SetAdminFakeGPS and sensor updates from changing _Current and the
        /// odometer totals at the same time.
        /// </summary>
        readonly object _UpdateLock = new object();

        int _SpeedHistoryIndex = 0;
        /// <summary>
        /// This ring holds the last ten speeds in whole km/h, capped at 127. One slot is written
        /// per accepted fix while g-force monitoring is on, and _SpeedHistoryIndex is the next slot
        /// to write.
        /// </summary>
        readonly int[] _SpeedHistory = new int[10];
        /// <summary>
        /// This counts fixes since the last g-force event or GPS gap. Comparisons start only once
        /// it reaches the configured HighGForceSeconds, so the slot compared against was written
        /// after that reset.
        /// </summary>
        byte _LookingForHighGForceSeconds = 0;

        int _RecentLocationIndex = 0;
        /// <summary>
        /// These are the two most recent fixes of any kind, accepted or rejected, and each new fix
        /// is checked against both.
        /// </summary>
        readonly GPSLocation[] _RecentLocations = new GPSLocation[2];

        /// <summary>
        /// For example, 15,000,000 ticks at 10,000,000 ticks per second gives 1.5 seconds.
        /// </summary>
        public static double TicksToSeconds(long ticks) => ticks / (double)TimeSpan.TicksPerSecond;

        #endregion

        #region Events

        public event EventHandler<LocationData> PhysicalAreaChanged;

        public event EventHandler<LocationData> LocationChanged;

        public event EventHandler<IEnumerable<LatLon>> MapCentered;

        public event EventHandler<bool> GpsConnectivityChanged;

        public void CenterAllMaps(LatLon gpsLocation)
        {
            // The single point is wrapped in a list because MapCentered carries a sequence of
            // points.
            var coords = new List<LatLon>() { gpsLocation };
            MapCentered?.Invoke(this, coords);
        }

        #endregion

        #region Constructor

        private Location()
        {
            // The interval is 5 × 1000 = 5000 ms. The timer does not run until StartListeningAsync
            // starts it.
            _GpsConnectivityTimer = new PCLTimer(CheckGpsConnectivity, (int)(_WatchdogSeconds * 1000.0));

            // Set reference data
            var refLatLonX = AppState.StorageSecure.RefLatLonX;
            var refLatLonY = AppState.StorageSecure.RefLatLonY;
            var multLatLonX = AppState.StorageSecure.MultLatLonX;
            var multLatLonY = AppState.StorageSecure.MultLatLonY;
            var refLatLon = new PointF(refLatLonX, refLatLonY);
            var mult_latlon = new PointI(multLatLonX, multLatLonY);
            // Builds the first LocationData from the stored reference point and multipliers, which
            // are read when Instance is first used.
            _Current = new LocationData(refLatLon, mult_latlon);
        }

        #endregion

        #region Async Start/Stop Methods

        public async Task StartListeningAsync()
        {
            // Without background location permission nothing is subscribed and the watchdog timer
            // is never started, so CheckGpsConnectivity does not run.
            if (AppState.Permissions.BackgroundLocation.IsGranted == true)
            {
                // Removing the handlers before adding them keeps a single subscription each when
                // this method runs more than once.
                CrossGeolocator.Current.PositionChanged -= CrossGeolocator_Current_PositionChanged;
                CrossGeolocator.Current.PositionError -= CrossGeolocator_Current_PositionError;
                CrossGeolocator.Current.PositionChanged += CrossGeolocator_Current_PositionChanged;
                CrossGeolocator.Current.PositionError += CrossGeolocator_Current_PositionError;

                await TryStartGeolocatorListenerAsync();

                _GpsConnectivityTimer.Start(false);
            }
        }

        /// <summary>
        /// Returns true when it succeeds OR is already listening.
        /// </summary>
        private async Task<bool> TryStartGeolocatorListenerAsync()
        {
            // The start is skipped while the geolocator is already listening, so repeated calls
            // from the watchdog do not start a second listener. The arguments ask for updates at
            // most once per second, with no minimum distance and heading included, and keep
            // background updates on without deferral or automatic pausing.
            if (AppState.Permissions.BackgroundLocation.IsGranted == true && CrossGeolocator.Current.IsListening == false)
            {
                await CrossGeolocator.Current.StartListeningAsync(
                    TimeSpan.FromSeconds(1.0),
                    0.0,
                    true,
                    new ListenerSettings
                    {
                        ActivityType = ActivityType.AutomotiveNavigation,
                        AllowBackgroundUpdates = true,
                        DeferLocationUpdates = false,
                        DeferralDistanceMeters = 0.0,
                        DeferralTime = TimeSpan.FromSeconds(1.0),
                        ListenForSignificantChanges = false,
                        PauseLocationUpdatesAutomatically = false,
                        ShowsBackgroundLocationIndicator = true
                    }
                );
            }

            // The result reflects the geolocator's state after the attempt, so a start that leaves
            // it idle returns false.
            return CrossGeolocator.Current.IsListening;
        }



        #endregion

        #region Public Methods

        public void ReloadReferenceData()
        {
            // Set reference data
            var refLatLonX = AppState.StorageSecure.RefLatLonX;
            var refLatLonY = AppState.StorageSecure.RefLatLonY;
            var multLatLonX = AppState.StorageSecure.MultLatLonX;
            var multLatLonY = AppState.StorageSecure.MultLatLonY;
            var refLatLon = new PointF(refLatLonX, refLatLonY);
            var mult_latlon = new PointI(multLatLonX, multLatLonY);
            // _Current is replaced by a new LocationData, so the last fix and anything else the
            // old object held are not carried over. Later fixes are compared against the new
            // object's GpsLocation.
            _Current = new LocationData(refLatLon, mult_latlon);
        }

        public double OdometerToMeters(double odometerValue)
        {
            double meters;
            // Odometer units follow the display unit: kilometres when metric, otherwise miles. For
            // example, 2.5 miles gives 2.5 × 1609.344 = 4023.36 m.
            if (FriendlyFormatter.DistanceUnit == FriendlyFormatter.DistanceUnits.Metric)
            {
                meters = odometerValue * 1000.0;
            }
            else
            {
                meters = odometerValue * 1609.344;
            }
            return meters;
        }

        public double MetersToOdometerUnits(double meters)
        {
            double odometerUnits;
            if (FriendlyFormatter.DistanceUnit == FriendlyFormatter.DistanceUnits.Metric)
            {
                // This is the inverse of OdometerToMeters: 4023.36 m gives 2.5 miles, or 4.02336
                // km when metric.
                odometerUnits = meters / 1000.0;
            }
            else
            {
                odometerUnits = meters / 1609.344;
            }
            return odometerUnits;
        }

        public LocationData Current => _Current;

        public PointF RefLatLon => Current.RefLatLon;
        public PointI MultLatLon => Current.MultLatLon;

        public bool IsScreenOff
        {
            set
            {
                // A change is taken only when more than five seconds have passed since
                // _LastScreenOnTime, which is stamped each time the screen is switched off. For
                // example, off at 0 s, a request to turn on at 3 s is dropped and one at 6 s goes
                // through.
                if (value != _IsScreenOff)
                {
                    var now = DateTime.UtcNow;
                    if ((now - _LastScreenOnTime).TotalSeconds > _WatchdogSeconds)
                    {
                        _IsScreenOff = value;
                        Core.ViewModels.MainViewModel.InvokeScreenOffChanged(_IsScreenOff);
                        if (value)
                        {
                            _LastScreenOnTime = now;
                        }
                    }
                }
            }
        }

        public bool IsAdminFakeGPSLocationSelected { get; private set; }

        public bool FakeGPSDetected { get; private set; }

        /// <summary>
        /// Local time is used here, as in StationaryResetDateTime, which only the sensor update
        /// path resets on a moving fix. The result is seconds since the last accepted moving fix,
        /// or since startup.
        /// </summary>
        public double StationaryTime_Seconds => (DateTime.Now - StationaryResetDateTime).TotalSeconds;

        public DateTime StationaryResetDateTime { get; private set; } = DateTime.Now;

        /// <summary>
        /// Set the first time GPS becomes valid and never cleared, so the property below can only
        /// be true after GPS has worked at least once.
        /// </summary>
        bool HasHadValidGPS { get; set; }

        /// <summary>
        /// True only for a non-admin whose GPS is invalid now but was valid at some earlier point.
        /// </summary>
        public bool GPSInvalidButHasHadKnownLocation => !IsGpsValid && !GlobalState.IsAdmin && HasHadValidGPS;

        public bool IsGpsValid
        {
            // Validity lives in the vehicle status flags, so this reads and writes
            // AppState.Vehicle.VehicleStatus directly. The setter does nothing on an unchanged
            // value and raises GpsConnectivityChanged only on a real change.
            get => Convert.ToBoolean(AppState.Vehicle.VehicleStatus & VehicleStatusFlag.GPS_IS_VALID);
            set
            {
                if (value != IsGpsValid)
                {
                    if (value)
                    {
                        AppState.Vehicle.VehicleStatus |= VehicleStatusFlag.GPS_IS_VALID;
                        HasHadValidGPS = true;
                    }
                    else
                    {
                        AppState.Vehicle.VehicleStatus &= ~VehicleStatusFlag.GPS_IS_VALID;
                    }
                    GpsConnectivityChanged?.Invoke(this, value);
                }
            }
        }

        public double SessionOdometerMeters { get; set; }

        public double OdometerMeters { get; private set; }

        public double LifetimeShiftMeters { get; private set; }

        /// <summary>
        /// The sensor update path writes this on each accepted fix, comparing speed with the
        /// configured stopped speed.
        /// </summary>
        public bool IsConsideredToBeMoving { get; set; }

        /// <summary>
        /// Distance of the current shift, by what the vehicle was doing: plotted and available,
        /// on the way to a job, engaged on a job, or otherwise not available.
        /// </summary>
        public double ShiftAvailablePlottedMeters { get; set; }
        public double ShiftOnWayToJobMeters { get; set; }
        public double ShiftTravelEngagedMeters { get; set; }
        public double ShiftNotAvailableMeters { get; set; }

        /// <summary>
        /// The GPS odometer when the shift began: the shift's distance is counted since.
        /// </summary>
        public double ShiftStartGpsOdometer { get; set; }

        /// <summary>
        /// The city's reference point, which the map coordinates are counted from.
        /// </summary>
        public LatLon CityCenter => new LatLon(RefLatLon.Y, RefLatLon.X);

        private void AddShiftMeters(double meters)
        {
            // Adds the distance to exactly one shift bucket: meter running on the current job,
            // travelling to the current job, plotted without a job, or not available. It is called
            // only while logged on.
            if (AppState.Jobs.TryGetCurrentJob(out var job))
            {
                if (job.IsMeterRunning)
                    ShiftTravelEngagedMeters += meters;
                else
                    ShiftOnWayToJobMeters += meters;
            }
            else if (AppState.Vehicle.IsPlotted)
            {
                ShiftAvailablePlottedMeters += meters;
            }
            else
            {
                ShiftNotAvailableMeters += meters;
            }
        }



        public void SetAdminFakeGPS(LatLon latLon)
        {
            bool areaChanged;
            lock (_UpdateLock)
            {
                IsAdminFakeGPSLocationSelected = true;
                // Speed is estimated as straight-line distance from the last fix over the time
                // since it. For example, 300 m after 10 s is 30 m/s and is kept, while 500 m after
                // 10 s is 50 m/s and is set to 0.
                var deltaMeters = LatLon.GetDistanceMeters(_Current.GpsLocation.Latitude, _Current.GpsLocation.Longitude, latLon.Lat, latLon.Lon);
                var deltaSeconds = TimeSpan.FromTicks(DateTime.UtcNow.Ticks - _Current.GpsLocation.Ticks).TotalSeconds;
                var speed_mps = deltaSeconds > 0.0 ? deltaMeters / deltaSeconds : 0.0;
                // If origional location was stale update was delayed and the new speed_mps is faster than we could
                // go in real life so ignore it
                if (speed_mps > 42.0)   //42 = 151.2 KPH = 93.9 Miles Per Hour
                {
                    speed_mps = 0.0;
                }
                // The fake fix is flagged as mock and leaves ErrorRadius_meters and Bearing at
                // their defaults. It does not touch the odometers, the watchdog or the recent-fix
                // ring.
                var gpsLocation = new GPSLocation()
                {
                    Ticks = DateTime.UtcNow.Ticks,
                    IsFromMockProvider = true,
                    Latitude = latLon.Lat,
                    Longitude = latLon.Lon,
                    Speed_mps = speed_mps
                };
                areaChanged = _Current.UpdateGpsLocation(gpsLocation);
            }
            // The events are raised after the lock is released, so handlers do not run while
            // holding _UpdateLock.
            LocationChanged?.Invoke(this, _Current);
            if (areaChanged == true)
            {
                PhysicalAreaChanged?.Invoke(this, _Current);
                PlayAreaChangedSound();
            }
        }

        public void ClearAdminFakeGPS()
        {
            // Only the flag is cleared; the fake position stays in Current until the next accepted
            // fix replaces it.
            IsAdminFakeGPSLocationSelected = false;
        }

        #endregion

        #region Circular Area Methods

        public double GetDistanceMeters(PointI targetPointI)
        {
            // Both overloads measure from _Current.Mif, so results follow the latest position
            // stored in _Current.
            return _Current.Mif.GetDistanceMeters(targetPointI);
        }

        public double GetDistanceMeters(MIF targetMif)
        {
            return _Current.Mif.GetDistanceMeters(targetMif);
        }

        public void UpdateCenterPoint(PointF refLatLon, PointI multLatLon)
        {
            // This changes the reference on the existing LocationData, whereas ReloadReferenceData
            // replaces the object.
            _Current.ResetMif(refLatLon, multLatLon);
        }

        #endregion

        #region Cross-Platform Geolocator Methods

        private void CrossGeolocator_Current_PositionChanged(object sender, PositionEventArgs e)
        {
            // Converts the plugin's Position to a GPSLocation and sends it through the shared
            // update path.
            GpsLocationUpdateAction(e.Position);
        }

        private void CrossGeolocator_Current_PositionError(object sender, PositionErrorEventArgs e)
        {
            //Ignore because crossgeolocator timeout is unreliable and sometimes fires while were are successfully collecting gps.
        }

        private void GpsLocationUpdateAction(Position position)
        {
            // Ticks come from the fix's own timestamp, not from when it arrived, so the ordering
            // checks compare fix times.
            var gpsLocation = new GPSLocation()
            {
                Ticks = position.Timestamp.Ticks,
                ErrorRadius_meters = position.Accuracy,
                Latitude = position.Latitude,
                Longitude = position.Longitude,
                Speed_mps = position.Speed,
                Bearing = position.Heading,
                IsFromMockProvider = position.IsFromMockProvider,
            };


            GpsLocationUpdateAction(gpsLocation);
        }

        /// <summary>
        /// A fix from an outside source (the mobile network positioning device) goes through the
        /// same checks and updates as the onboard GPS fixes.
        /// </summary>
        public void ExternalGpsLocationUpdateAction(GPSLocation gpsLocation)
        {
            GpsLocationUpdateAction(gpsLocation);
        }

        private void GpsLocationUpdateAction(GPSLocation gpsLocation)
        {
            // A fix is used only if it is geographically accurate, newer than the current fix and
            // no faster than 42 m/s. Any other fix only updates the recent-fix ring at the end.
            if (gpsLocation.IsGeoAccurate)
            {
                if (gpsLocation.Ticks > _Current.GpsLocation.Ticks && gpsLocation.Speed_mps <= 42.0)
                {
                    bool areLocationsConsistent = true;

                    if (!AppState.CityFleetSettings.IgnoreLocationValidityCheck)
                    {
                        // A fix must agree with both stored fixes: under 10 s newer than each and
                        // under 42 m/s implied from each. Rejected fixes are also stored, so after
                        // a gap of more than 10 s the first two fixes fail against an old entry.
                        // Only the third fix is checked against two fresh ones.
                        foreach (var r in _RecentLocations)
                        {
                            if (!AreLocationsConsistent(r, gpsLocation))
                            {
                                areLocationsConsistent = false;
                                break;
                            }
                        }
                    }

                    if (areLocationsConsistent)
                    {
                        bool areaChanged = false;

                        // Get delta distance
                        lock (_UpdateLock)
                        {
                            // While an admin fake location is selected, real fixes only advance
                            // the stored time. Position, odometers, validity and the watchdog pat
                            // stay as they are.
                            if (IsAdminFakeGPSLocationSelected == true)
                            {
                                _Current.UpdateGpsTimeOnly(gpsLocation.Ticks);
                            }
                            else
                            {
                                // deltaSeconds is positive here, because the fix passed the
                                // newer-than-current check.
                                double deltaSeconds = TicksToSeconds(gpsLocation.Ticks - _Current.GpsLocation.Ticks);
                                // Within five seconds of the previous accepted fix, distance is
                                // speed × time. For example, 12 m/s over 1 s adds 12 m to the
                                // session and total odometers, and to the shift totals when logged
                                // on.
                                if ((DateTime.UtcNow - _LastWatchdogPat).TotalSeconds <= _WatchdogSeconds)
                                {
                                    // Default computation for instantanous distance traveled using ideal speed model
                                    var haveTravelledMeters = gpsLocation.Speed_mps * deltaSeconds;
                                    SessionOdometerMeters += haveTravelledMeters;
                                    OdometerMeters += haveTravelledMeters;
                                    if (AppState.Vehicle.IsLoggedOn)
                                    {
                                        LifetimeShiftMeters += haveTravelledMeters;
                                        AddShiftMeters(haveTravelledMeters);
                                    }
                                    gpsLocation.DeltaMeters = haveTravelledMeters;
                                }
                                else
                                {
                                    // After a gap the g-force count restarts, so speeds from
                                    // before the gap are never compared with speeds after it.
                                    _LookingForHighGForceSeconds = 0;

                                    // Fall back to guestimate for distance traveled in times of intermittant GPSLocation.
                                    if (_Current.GpsLocation.IsGeoAccurate)
                                    {
                                        // Across a gap, the straight-line distance between the two
                                        // fixes is used, but only if the implied average is at
                                        // most 42 m/s. For example, 600 m over 20 s is 30 m/s and
                                        // is added; 1200 m over 20 s is 60 m/s, so no distance is
                                        // added and DeltaMeters stays unset.
                                        double distanceTravelledMeters = GPSLocation.GetDistanceMeters(gpsLocation, _Current.GpsLocation);
                                        if (distanceTravelledMeters / Convert.ToDouble(deltaSeconds) <= 42.0)
                                        {
                                            SessionOdometerMeters += distanceTravelledMeters;
                                            OdometerMeters += distanceTravelledMeters;
                                            if (AppState.Vehicle.IsLoggedOn)
                                            {
                                                LifetimeShiftMeters += distanceTravelledMeters;
                                                AddShiftMeters(distanceTravelledMeters);
                                            }
                                            gpsLocation.DeltaMeters = distanceTravelledMeters;
                                        }
                                    }
                                }
                                // The pat comes after the distance step, so the five-second check
                                // above measured the time since the previous accepted fix.
                                _LastWatchdogPat = DateTime.UtcNow;

                                // GPS validity
                                if (!gpsLocation.IsFromMockProvider || AppState.Vehicle.AllowFakeGPSLocations || GlobalState.IsAdmin)
                                {
                                    IsGpsValid = true;
                                    FakeGPSDetected = false;
                                }
                                else
                                {
                                    IsGpsValid = false;
                                    if (FakeGPSDetected == false)
                                    {
                                        FakeGPSDetected = true;
                                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Fake_GPS_Detected, AppState.Language.We_have_detected_a_fake_GPS_provider_nPlease_disable_the_fake_GPS_provider_to_resume_work, -1, PriorityMessageType.None);
                                    }
                                }

                                // This result decides whether PhysicalAreaChanged fires and the
                                // area sound plays below.
                                areaChanged = _Current.UpdateGpsLocation(gpsLocation);

                                // G Force detection
                                if (AppState.ConfigModules.VehicleSettings.TrackingSettings.EnableHighGForceMonitoring)
                                {
                                    // The slot just written is remembered before the index
                                    // advances, so CheckForHighGForces compares the newest speed.
                                    // Speeds are truncated: 80.6 km/h is stored as 80, and 140 as
                                    // 127.
                                    int thisSpeedHistoryIndex = _SpeedHistoryIndex;
                                    _SpeedHistory[_SpeedHistoryIndex++] = gpsLocation.Speed_KmPerHr <= 127.0 ? (int)gpsLocation.Speed_KmPerHr : 127;
                                    if (_SpeedHistoryIndex >= _SpeedHistory.Length)
                                    {
                                        _SpeedHistoryIndex = 0;
                                    }

                                    CheckForHighGForces(thisSpeedHistoryIndex);
                                }

                            }
                        }

                        // Motion is judged by reported speed against the configured stopped speed.
                        // A moving fix resets the stationary clock and, if enabled, turns the
                        // screen off above the power-off speed or on at or below it, subject to
                        // the five-second hold-off.
                        bool isMoving = gpsLocation.Speed_mps > AppState.ConfigModules.VehicleSettings.JobSettings.SpeedToConsiderAsStopped_MetersPerSecond;

                        if (isMoving)
                        {
                            StationaryResetDateTime = DateTime.Now;

                            if (AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsScreenPowerOffSpeedEnabled == true)
                            {
                                IsScreenOff = gpsLocation.Speed_mps > AppState.ConfigModules.VehicleSettings.DriverLogonSettings.ScreenPowerOffSpeedThreshold_MetersPerSecond;
                            }
                        }

                        IsConsideredToBeMoving = isMoving;

                        LocationChanged?.Invoke(this, _Current);
                        if (areaChanged == true)
                        {
                            PhysicalAreaChanged?.Invoke(this, _Current);
                            PlayAreaChangedSound();
                        }
                    }
                }
            }

            // This runs for every fix, accepted or not. Interlocked.Increment returns the new
            // count, so writes alternate between slots 1, 0, 1 and so on.
            _RecentLocations[System.Threading.Interlocked.Increment(ref _RecentLocationIndex) % _RecentLocations.Length] = gpsLocation;
        }

        private bool AreLocationsConsistent(GPSLocation gps0, GPSLocation gps1)
        {
            // A time difference of zero or less, or of 10 s or more, fails regardless of distance.
            // For example, 30 m over 1 s passes and 50 m over 1 s fails.
            var deltaTimeSeconds = (double)GPSLocation.TicksToSeconds(gps1.Ticks - gps0.Ticks);
            return deltaTimeSeconds > 0.0 && deltaTimeSeconds < 10 && GPSLocation.GetDistanceMeters(gps0, gps1) / deltaTimeSeconds < 42.0;
        }

        private void CheckGpsConnectivity()
        {
            // With a fake location selected, GPS is held valid and none of the silence checks run.
            if (IsAdminFakeGPSLocationSelected)
            {
                IsGpsValid = true;
                return;
            }

            double totalSecondsSinceLastPositionChanged = (DateTime.UtcNow - _LastWatchdogPat).TotalSeconds;

            // Silence longer than the wide-area plot time, while logged on for over 3 s, deplots
            // the vehicle and resets work availability. A plotted vehicle first reports lost GPS.
            // Both steps are skipped with a GPS-lost area override or while on hold. The rank-plot
            // check below runs either way, and all of this repeats on every tick while the silence
            // lasts.
            if (totalSecondsSinceLastPositionChanged > AppState.ConfigModules.WideAreaPlotTime_Seconds && AppState.Vehicle.IsLoggedOn == true)
            {
                var totalSecondsSinceLoggedOn = (DateTime.Now - AppState.Vehicle.LoggedOnDateTime).TotalSeconds;
                if (totalSecondsSinceLoggedOn > 3)
                {
                    if (!AppState.Vehicle.IsGpsLostAreaOverride && !AppState.Vehicle.IsOnHold)
                    {
                        if (AppState.Vehicle.IsPlotted)
                        {
                            AppState.CommsUdp.SendDeplotRequest(DeplotType.LostGPS);
                        }
                        AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, "GPS Lost");
                    }

                    if (AppState.Vehicle.TryGetCurrentPlot(out PlotData plot))
                    {
                        if (plot.IsRank)
                        {
                            AppState.Vehicle.IsWideOfStandardPlot = true;
                        }
                    }
                }
            }

            // With the five-second watchdog, GPS becomes invalid after 20 s without an accepted
            // fix. A listener restart is tried after 40 s and again on every later tick.
            if (totalSecondsSinceLastPositionChanged > 4.0 * _WatchdogSeconds)
            {
                IsGpsValid = false;
            }

            if (totalSecondsSinceLastPositionChanged > 8.0 * _WatchdogSeconds)
            {
                // Attempt to reset geolocation async and not block
                TryStartGeolocatorListenerAsync();
            }
        }

        private void PlayAreaChangedSound()
        {
            // Beeps only for a positive area number, when dispatch work is permitted, the vehicle
            // is not on a job and area beeps are on.
            if (_Current.AreaNumber > 0 && AppState.Vehicle.IsDispatchWorkPermitted && !AppState.Jobs.IsOnJob && AppState.Vehicle.BeepOnNewArea)
            {
                AppState.Devices.PlayBoundrySound();
            }
        }

        private void CheckForHighGForces(int thisSpeedHistoryIndex)
        {
            // Until HighGForceSeconds fixes have been counted this only counts up; after that it
            // compares the newest speed with the one that many slots back. For example, newest in
            // slot 2 with HighGForceSeconds 3 compares slot (2 + 10 − 3) % 10 = 9. Speeds of 60
            // then 35 give a delta of −25, a braking event when the configured speed is below 25.
            if (_LookingForHighGForceSeconds >= AppState.ConfigModules.VehicleSettings.TrackingSettings.HighGForceSeconds)
            {
                int compareSpeedHistoryIndex = (thisSpeedHistoryIndex + _SpeedHistory.Length - AppState.ConfigModules.VehicleSettings.TrackingSettings.HighGForceSeconds) % _SpeedHistory.Length;

                int delta = _SpeedHistory[thisSpeedHistoryIndex] - _SpeedHistory[compareSpeedHistoryIndex];
                // Both directions are caught: a delta above the configured speed is acceleration,
                // and one below its negative is braking.
                if (delta > AppState.ConfigModules.VehicleSettings.TrackingSettings.HighGForceSpeed || -delta > AppState.ConfigModules.VehicleSettings.TrackingSettings.HighGForceSpeed)
                {
                    AppState.Logger.Log("Tracking", String.Format("HighGForce Event: Speed History: {0}, Current Index = {1}, Compare Index = {2}", string.Join(" ", _SpeedHistory), thisSpeedHistoryIndex, compareSpeedHistoryIndex), true);

                    bool sendEvent = true;
                    // In areas set to ignore excessive idle events, the report is suppressed
                    // unless a real alarm is triggered. The log entry is written either way.
                    if (AppState.Vehicle.IsRealAlarmTriggered == false && AppState.ConfigModules.AreaSettings.TryGetAreaSetting(_Current.AreaNumber, out var tempArea) && tempArea.IgnoreExcessiveIdleEvents == true)
                    {
                        sendEvent = false;
                    }

                    if (sendEvent == true)
                    {
                        if (delta > 0)
                        {
                            AppState.CommsUdp.SendStatusReport(MessageType.HARD_ACCELERATION_EVENT);
                        }
                        else
                        {
                            AppState.CommsUdp.SendStatusReport(MessageType.HARD_BRAKING_EVENT);
                        }
                    }
                    // After any event, sent or suppressed, the count restarts, so the same change
                    // is not reported again on the next fix.
                    _LookingForHighGForceSeconds = 0;
                }
            }
            else
            {
                _LookingForHighGForceSeconds++;
            }
        }

        #endregion
    }

}
