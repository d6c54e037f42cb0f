/*
 * Tracks a taxi job's route and reports the vehicle's position to a location-reporting server
 * while the tablet's soft meter is enabled. Job and soft-meter events start and stop a periodic
 * timer, using the approach interval before pickup and the trip interval once the meter runs. Each
 * tick calls ReportLocationAsync, which adds the GPS fix to a per-trip tracking item and, before
 * the meter runs on dispatched jobs, also posts it to the server. The tracking item is held in
 * _tracking and persisted through AppState.Storage, so it can be restored after a restart.
 * Separate semaphores serialise reporting, updating and saving, which run as background tasks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Commands;
using VehicleLocationReporting.Client;
using VehicleLocationReporting.Messages;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;
using static TaxiTabletUniversal.Core.State.JobState;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO
{
    public class LocationReporter : Device, IDisposable
    {
        private const string EventName = "VehicleLocationReporting";

        private string _apiKey;
        private string _serverUrl;
        /// <summary>
        /// Both intervals are in seconds: a 5 second approach interval and a 30 second trip
        /// interval apply until configuration overrides them.
        /// </summary>
        private int _approachInterval = 5;
        private int _tripInterval = 30;
        /// <summary>
        /// Defaults to true, but a ReportFullRoute entry that is empty or not a valid bool turns it
        /// off.
        /// </summary>
        private bool _reportFullRoute = true;

        /// <summary>
        /// Each lock admits one holder. _updateLock serialises edits to the tracking item,
        /// _saveLock serialises writes to storage, and _sendLock serialises location reports, which
        /// the timer also checks to skip ticks.
        /// </summary>
        private readonly SemaphoreSlim _updateLock = new SemaphoreSlim(1, 1);
        private readonly SemaphoreSlim _saveLock = new SemaphoreSlim(1, 1);
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);

        private PCLTimer _timer;
        private IVehicleLocationReportingApi _vlrClient;
        private VehicleTrackingItem _tracking;
        private Services.SuburbNameService _suburbs;

        #region Constructor

        public LocationReporter()
        {
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Unhooks the event handlers that InitLocationReporter attached and disposes the timer, so
        /// no tick or job event reaches a disposed reporter. A second call returns at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            if (disposing)
            {
                _timer.Stop();
                _timer.Dispose();

                AppState.Jobs.CurrentJobChanged -= Jobs_CurrentJobChanged;
                AppState.Jobs.JobFinalized -= Jobs_JobFinalized;

                if (AppState.SoftMeter != null)
                {
                    AppState.SoftMeter.SoftMeterStateChanged -= SoftMeter_SoftMeterStateChanged;
                }
            }

            IsDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        #region Device

        public override DeviceRole DeviceRoles => DeviceRole.None;

        public override string DeviceName => "Location Reporter";
        
        public override bool IsConnected => true;

        public bool IsDisposing { get; private set; }

        public bool IsDisposed { get; private set; }

        public override void SetConfigurationParameters(IEnumerable<string> configParameters)
        {
            base.SetConfigurationParameters(configParameters);

            // Each parameter is split at its first '=' and keyed by the part before it with the
            // rest as value, so "a=b=c" yields key "a" with value "b=c". A repeated key makes ToDictionary
            // throw, which aborts configuration before the reporter is initialised.
            var values = configParameters?.Select(i => i.Split(new[] { '=' }, 2))?.ToDictionary(i => i?.First(), i => i?.Last());

            if (values != null)
            {
                foreach (var value in values)
                {
                    switch (value.Key)
                    {
                        case "ApiKey":
                            _apiKey = value.Value;
                            break;
                        case "ServerUrl":
                            _serverUrl = value.Value;
                            break;
                        case "ApproachInterval":
                            // A missing or non-numeric value falls back to the default rather than
                            // keeping an earlier setting. For example, "ApproachInterval=abc"
                            // gives 5 seconds.
                            _approachInterval = int.TryParse(value.Value, out int int1) ? int1 : 5;
                            break;
                        case "TripInterval":
                            _tripInterval = int.TryParse(value.Value, out int int2) ? int2 : 30;
                            break;
                        case "ReportFullRoute":
                            // Only a value that bool.TryParse reads as true enables full-route
                            // logging. For example, "true" enables it, while "yes" or an empty
                            // value disables it.
                            _reportFullRoute = !string.IsNullOrEmpty(value.Value) && bool.TryParse(value.Value, out bool bool1) && bool1;
                            break;
                    }
                }
            }

            // The summary logs only the server's host name and masks the API key, so the key
            // itself never reaches analytics.
            AppState.AppAnalytics.Report(AppAnalyticsEvent.VehicleLocationReporting, AppAnalyticsType.Info, 
                $"Url: {TryGetVlrHostName(_serverUrl)}, Key:{(string.IsNullOrEmpty(_apiKey) ? string.Empty : "****")}, ApproachInt:{_approachInterval}, TripInt:{_tripInterval}, RouteReport:{(_reportFullRoute ? 1 : 0)}");

            // Initialisation runs on every configuration pass, so each call replaces the timer
            // built by the one before.
            InitLocationReporter();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the report timer with an initial 5 second period but does not start it. The timer
        /// runs only once a job or meter event calls StartTimer. Any exception is logged and
        /// swallowed, which leaves the reporter without a timer or subscriptions.
        /// </summary>
        private void InitLocationReporter()
        {
            try
            {
                _timer?.Stop();
                _timer?.Dispose();

                //Init report timer
                _timer = new PCLTimer(() =>
                {
                    // A report is still in progress, so this tick is dropped. Ticks therefore
                    // don't pile up waiting on a slow server call.
                    if (_sendLock.CurrentCount == 0)
                        return;

                    // The report runs fire-and-forget on the thread pool, so the timer callback
                    // returns at once. ReportLocationAsync catches its own exceptions.
                    _ = Task.Run(async () =>
                    {
                        await ReportLocationAsync();
                    }).ConfigureAwait(false);

                }, TimeSpan.FromSeconds(5));

                //Subscribe events
                AppState.Jobs.CurrentJobChanged += Jobs_CurrentJobChanged;
                AppState.Jobs.JobFinalized += Jobs_JobFinalized;

                if (AppState.SoftMeter != null)
                {
                    AppState.SoftMeter.SoftMeterStateChanged += SoftMeter_SoftMeterStateChanged;
                }
            }
            catch (Exception e)
            {
                Logger.LogException(EventName, "InitLocationReporter encounter exception", e);
            }
        }

        /// <summary>
        /// Used when a driver is set, for example after a restart. A job that is already accepted
        /// resumes approach reporting without waiting for another JobAccepted event.
        /// </summary>
        private void TryRecoverAcceptedJob()
        {
            try
            {
                //In case current job has accepted then first initialize the timer using approach interval
                if (AppState.Jobs.TryGetCurrentJob(out JobData job) && job.JobStatus == JobStatusType.Accepted)
                {
                    StartTimer(_approachInterval);
                }
            }
            catch (Exception e)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.VehicleLocationReporting, AppAnalyticsType.Warning, "TryRecoverJob: " + e.Message);
            }
        }

        private string TryGetVlrHostName(string serverUrl)
        {
            // An empty or null URL is returned unchanged. Anything else is parsed as an absolute
            // URI so that only its host is logged.
            return string.IsNullOrEmpty(serverUrl) ? serverUrl : new Uri(serverUrl)?.Host;
        }

        /// <summary>
        /// Returns null until both the server URL and the API key are configured, and the report is
        /// then skipped. The first client built is cached and reused, so later configuration
        /// changes to the URL or key are not applied to it.
        /// </summary>
        private IVehicleLocationReportingApi TryGetOrCreateVlrClient()
        {
            if (_vlrClient != null)
                return _vlrClient;

            if (string.IsNullOrEmpty(_serverUrl) || string.IsNullOrEmpty(_apiKey))
                return null;

            _vlrClient = MakeVlrApi.ApiManager(_serverUrl, _apiKey);

            return _vlrClient;
        }

        /// <summary>
        /// Returns the live tracking item if there is one. Otherwise it first tries the copy saved
        /// in storage under the job's TripId, written in lower-case hyphenated "D" form. Failing
        /// that, it builds a new item from the job and vehicle. With no job it creates an empty
        /// item and stores it in _tracking.
        /// </summary>
        private VehicleTrackingItem TryGetOrCreateTrackingItem(JobData job = null)
        {
            if (_tracking != null)
                return _tracking;

            //First try to restore tracking item from where the application crash occured
            if (job != null)
            {
                _tracking = AppState.Storage.RetrieveVehicleLocationReport(job.TripId.ToString("D").ToLower());
                if (_tracking != null)
                {
                    return _tracking;
                }
            }

            //Instantiate and initialize tracking item for this trip
            _tracking = job != null ? new VehicleTrackingItem()
            {
                TripId = job.TripId,
                TripNumber = TryGetTripNumber(job),
                BookingId = TryGetBookingId(job),
                CarNumber = AppState.Vehicle.CarNumber,
                DriverNumber = AppState.Vehicle.DriverNumber.ToString(CultureInfo.InvariantCulture),
            } : new VehicleTrackingItem();

            return _tracking;
        }

        /// <summary>
        /// The suburb lookup is resolved lazily from the MvvmCross IoC container. While it is
        /// unregistered the field stays null and resolution is retried on the next call, so pickup
        /// and drop-off names come out null.
        /// </summary>
        private Services.SuburbNameService TryGetSuburbNameService()
        {
            if (_suburbs == null)
                MvvmCross.Mvx.IoCProvider.TryResolve(out _suburbs);
            return _suburbs;
        }

        /// <summary>
        /// A street-hail job whose job number equals its street-hail reference has no booking, so
        /// this returns an empty string. Any other job returns its job number. For example, street
        /// hail 1234 with reference 1234 gives "", while dispatched job 5678 gives "5678".
        /// </summary>
        private string TryGetBookingId(JobData job = null)
        {
            if (job == null)
                return string.Empty;

            return !job.IsStreetHail || (long)job.JobNumber != job.StreetHailRef 
                ? job.JobNumber.ToString(CultureInfo.InvariantCulture)
                : string.Empty;
        }

        /// <summary>
        /// Prefers a positive street-hail reference and otherwise uses the job number. For example,
        /// reference 0 with job 5678 gives "5678", and reference 910 gives "910".
        /// </summary>
        private string TryGetTripNumber(JobData job = null)
        {
            if (job == null)
                return string.Empty;

            return job.StreetHailRef > 0
                ? job.StreetHailRef.ToString(CultureInfo.InvariantCulture) 
                : job.JobNumber.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Called when a job is finalised. It logs the whole route when full-route reporting is on,
        /// and writes the item one last time. Clearing _tracking makes the next job build or
        /// restore its own item.
        /// </summary>
        private void ResetTrackingItem()
        {
            if (_tracking == null)
                return;

            if (_reportFullRoute)
            {
                // The job is identified by booking id when there is one and otherwise by trip
                // number.
                var job_id = string.IsNullOrEmpty(_tracking?.BookingId) ? _tracking?.TripNumber : _tracking?.BookingId;
                Logger.LogInformation(EventName, $"Recorded route for Job:{job_id}, TripId:{_tracking?.TripId}", new Dictionary<string, object> { { "Data", _tracking } });
            }

            // Reset is not throttled, so this save always writes. SaveTrackingItem captures
            // _tracking before the next line clears it, so the finished item is the one that gets
            // saved.
            SaveTrackingItem(SaveReason.Reset);
            _tracking = null;
        }

        private void UpdateTrackingItem(JobData job)
        {
            // The GPS fix is read now, at the moment of the call, not later inside the background
            // task.
            UpdateTrackingItem(job, AppState.Location.Current.GpsLocation);
        }

        /// <summary>
        /// Runs on the thread pool under _updateLock so that only one update edits the tracking
        /// item at a time. The meter state chooses where the fix goes. Before the meter starts, it
        /// becomes an approach waypoint. The first fix after the start becomes the pickup. A
        /// finished meter with no drop-off records the drop-off. While the meter runs, fixes become
        /// trip waypoints. Once a drop-off exists, later fixes with a finished meter are ignored.
        /// </summary>
        private void UpdateTrackingItem(JobData job, GPSLocation gps)
        {
            Task.Run (async () =>
            {
                await _updateLock.WaitAsync();
                try
                {
                    if (job == null)
                        return;

                    var tracking = TryGetOrCreateTrackingItem(job);
                    var location = new GpsItem()
                    {
                        Ticks = gps.Ticks,
                        Latitude = gps.Latitude,
                        Longitude = gps.Longitude,
                        Bearing = gps.Bearing,
                        Speed = gps.Speed_KmPerHr
                    };

                    // The order of these branches matters. IsMeterStarted is tested before
                    // IsMeterFinished, so a started meter with no pickup yet always records the
                    // pickup first, even if the meter has already finished.
                    if (!job.IsMeterStarted)
                    {
                        tracking.ApproachWayPoints.Add(location);
                        SaveTrackingItem(SaveReason.Approach);
                    }
                    else if (job.IsMeterStarted && tracking.Pickup == null)
                    {
                        tracking.Pickup = new VehicleLocationItem()
                        {
                            Name = TryGetSuburbNameService()?.FindSuburbName(gps.Latitude, gps.Longitude),
                            Gps = new GpsItem()
                            {
                                Ticks = gps.Ticks,
                                Latitude = gps.Latitude,
                                Longitude = gps.Longitude,
                                Bearing = gps.Bearing,
                                Speed = gps.Speed_KmPerHr
                            }
                        };
                        SaveTrackingItem(SaveReason.Pickup);
                    }
                    else if (job.IsMeterFinished && tracking.DropOff == null)
                    {
                        //Update the booking id
                        if (string.IsNullOrEmpty(tracking.BookingId))
                            tracking.BookingId = TryGetBookingId(job);

                        //Set the group id
                        if (Guid.Empty == tracking.TripId)
                            tracking.TripId = job.TripId;

                        tracking.DropOff ??= new VehicleLocationItem()
                        {
                            Name = TryGetSuburbNameService()?.FindSuburbName(gps.Latitude, gps.Longitude),
                            Gps = new GpsItem()
                            {
                                Ticks = gps.Ticks,
                                Latitude = gps.Latitude,
                                Longitude = gps.Longitude,
                                Bearing = gps.Bearing,
                                Speed = gps.Speed_KmPerHr
                            }
                        };

                        // The drop-off fix is also added as the final trip waypoint.
                        tracking.TripWayPoints.Add(location);
                        SaveTrackingItem(SaveReason.DropOff);
                    }
                    else if (job.IsMeterRunning)
                    {
                        tracking.TripWayPoints.Add(location);
                        SaveTrackingItem(SaveReason.Trip);
                    }
                }
                catch (Exception e)
                {
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.VehicleLocationReporting, AppAnalyticsType.Warning, "Error: " + e.Message);
                }
                finally
                {
                    _updateLock.Release();
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Captures _tracking before queueing the write, so a reset that clears the field
        /// afterwards still saves the item that was current. If nothing was current, it falls back
        /// to TryGetOrCreateTrackingItem with no job.
        /// </summary>
        private void SaveTrackingItem(SaveReason reason)
        {
            var current = _tracking;
            Task.Run(async () =>
            {
                await _saveLock.WaitAsync();
                try
                {
                    //Prevent frequent save will cause performance issue
                    var tracking = current ?? TryGetOrCreateTrackingItem();

                    // Approach saves happen only when the waypoint count is a multiple of 24. At a
                    // 5 second interval that is about every 2 minutes (24 × 5 s). Pickup, drop-off
                    // and reset saves always write.
                    if (reason == SaveReason.Approach && tracking.ApproachWayPoints.Count % 24 != 0)
                        return;

                    // Trip saves happen only on every fourth waypoint. At a 30 second interval
                    // that is about every 2 minutes (4 × 30 s).
                    if (reason == SaveReason.Trip && tracking.TripWayPoints.Count % 4 != 0)
                        return;

                    //Save the current tracking item
                    AppState.Storage.SaveVehicleLocationReport(tracking);
                }
                catch (Exception e)
                {
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.VehicleLocationReporting, AppAnalyticsType.Warning, "Error: " + e.Message);
                }
                finally
                {
                    _saveLock.Release();
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Changing the period stops the timer first, so the following Start uses the new period.
        /// When the period is unchanged, a running timer is left alone, so repeated calls with the
        /// same interval don't restart it.
        /// </summary>
        private void StartTimer(int interval)
        {
            var seconds = _timer.Period_s - interval;
            if (seconds != 0)
            {
                _timer.Stop();
                _timer.Period = TimeSpan.FromSeconds(interval);
            }

            if (_timer.IsRunning)
                return;

            _timer.Start(false, false);
        }

        private void StopTimer()
        {
            _timer.Stop();
        }

        /// <summary>
        /// Holds _sendLock for the whole report, which the timer callback checks. It returns early
        /// without reporting when the soft meter is absent or disabled, when there is no active
        /// job, or when GPS is invalid. While the meter runs it only records locally. Otherwise it
        /// records locally and posts the fix to the server, except for street-hail jobs, which are
        /// not reported before the meter runs.
        /// </summary>
        private async Task ReportLocationAsync()
        {
            await _sendLock.WaitAsync();
            try
            {
                if (AppState.SoftMeter == null 
                    || AppState.ConfigModules?.VehicleSettings?.MeterSettings == null
                    || !AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled)
                    return;

                // Only jobs still in progress are tracked. Cancelled, completed, recalled,
                // rejected and empty jobs produce nothing.
                if (!AppState.Jobs.TryGetCurrentJob(out JobData job) || job == null
                    || job.JobStatus == JobStatusType.Cancelled 
                    || job.JobStatus == JobStatusType.Completed
                    || job.JobStatus == JobStatusType.NoJob
                    || job.JobStatus == JobStatusType.Recalled
                    || job.JobStatus == JobStatusType.Rejected)
                    return;

                if (AppState.Location == null || !AppState.Location.IsGpsValid)
                    return;

                var gpsLocation = AppState.Location.Current.GpsLocation;

                if (job.IsMeterRunning)
                {
                    //Report location into local tracking item
                    UpdateTrackingItem(job, gpsLocation);
                    return;
                }

                //Street hail jobs are not reported before the meter runs
                if (job.IsStreetHail)
                    return;
                
                //Report location into local tracking item
                UpdateTrackingItem(job, gpsLocation);

                //Report to the VLR
                var report = new VehicleLocationReport()
                {
                    Vehicle = new VehicleIdentity()
                    {
                        DispatchSystemId = AppState.Vehicle.SystemId,
                        CarNumber = AppState.Vehicle.CarNumber,
                        RegistrationNumber = AppState.Vehicle.RegistrationNumber
                    },
                    Time = DateTimeOffset.Now,
                    Latitude = gpsLocation.Latitude,
                    Longitude = gpsLocation.Longitude
                };

                var client = TryGetOrCreateVlrClient();
                if (client == null)
                    return;

                //Return ServiceOutcome which will contain an error if anything went wrong
                var response = await client.Location.Report(report).ConfigureAwait(false);

                // Server-side failures come back in the response rather than as exceptions, so
                // they are reported separately from the catch below.
                if (response?.Error != null)
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.VehicleLocationReporting, AppAnalyticsType.Warning, "Error: " + response?.Error?.Cause?.FullErrorMessage);
            }
            catch (Exception e)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.VehicleLocationReporting, AppAnalyticsType.Warning, "Error: " + e.Message);
            }
            finally
            {
                _sendLock.Release();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Maps job lifecycle changes onto the timer. Acceptance and arrival use the approach
        /// interval, meter-on switches to the trip interval, and removal, meter-off and
        /// finalisation stop it. Arrival and meter-off also record one fix straight away. At
        /// meter-off that fix takes the drop-off branch when the job reports the meter finished.
        /// </summary>
        private void Jobs_CurrentJobChanged(object sender, JobChangeData e)
        {
            switch (e.ChangeReason)
            {
                case JobChangeReason.SetDriver:
                    TryRecoverAcceptedJob();
                    break;

                case JobChangeReason.JobAccepted:
                    StartTimer(_approachInterval);
                    break;

                case JobChangeReason.JobLocationArrive:
                    StartTimer(_approachInterval);
                    UpdateTrackingItem(e.Job);
                    break;

                case JobChangeReason.JobRemoved:
                    StopTimer();
                    break;

                case JobChangeReason.MeterOn:
                    StartTimer(_tripInterval);
                    break;

                case JobChangeReason.MeterOff:
                    StopTimer();
                    UpdateTrackingItem(e.Job);
                    break;

                case JobChangeReason.JobFinalized:
                    {
                        //Stop timer
                        StopTimer();

                        //Reset tracking items
                        ResetTrackingItem();
                    }
                    break;
            }
        }

        /// <summary>
        /// Only stops the timer. The tracking item is reset by the JobFinalized change reason in
        /// Jobs_CurrentJobChanged.
        /// </summary>
        private void Jobs_JobFinalized(object sender, int e)
        {
            StopTimer();
        }

        /// <summary>
        /// Brings the timer back into line with the meter when job events were missed, acting only
        /// when the timer's state disagrees with the job. The periods here are the fixed values 30
        /// and 5 seconds.
        /// </summary>
        private void SoftMeter_SoftMeterStateChanged(object sender, decimal fare)
        {
            if (!AppState.Jobs.TryGetCurrentJob(out JobData job) || job == null || job.JobStatus == JobStatusType.Completed)
                return;

            if (job.IsMeterRunning && !_timer.IsRunning)
            {
                StartTimer(30);
            }
            else if (job.IsMeterFinished && _timer.IsRunning)
            {
                StopTimer();
            }
            else if (job.JobStatus == JobStatusType.Accepted && !_timer.IsRunning)
            {
                StartTimer(5);
            }
        }

        #endregion

        #region Classes

        /// <summary>
        /// Tells SaveTrackingItem why a save was requested. Approach and Trip saves are throttled
        /// by waypoint count, and the other reasons always write.
        /// </summary>
        private enum SaveReason
        {
            Approach,
            Pickup,
            DropOff,
            Trip,
            Reset,
        }

        #endregion
    }
}
