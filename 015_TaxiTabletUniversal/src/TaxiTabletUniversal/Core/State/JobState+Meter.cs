/*
 * Handles the meter side of the job state: starting the meter on the current job or on a new
 * street hail, a prepaid start that creates a street hail without running the meter, stopping the
 * meter, writing a finished trip into shift history, and recalculating tolls. SetMeterOn either
 * calls SetMeterOn on the current job or goes through CreateStreetHail. It then stops and starts
 * driver alerts, applies meter-on tolling, persists the onboard jobs, may make an announcement,
 * and raises a MeterOn job change. TrySetMeterOff clears trip-wide state first, then passes the
 * job to MeterAnnouncementDelayedTrySetMeterOff, sometimes only after the driver answers a prompt.
 * Several fields are shared across these methods: IsMeterOn, _TollPricing,
 * _LastProgressiveFareDateTime_UTC and the meter-on beacon timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Timers;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Message;
using TaxiTabletUniversal.Shared;
using static TaxiTabletUniversal.Core.State.VehicleState;
using static TaxiTabletUniversal.Core.ViewModels.FixedPriceMatrixViewModel;

namespace TaxiTabletUniversal.Core.State
{
    public sealed partial class JobState
    {
        /// <summary>
        /// Starts a street hail in one of two ways. In secondary network mode no job is created;
        /// the vehicle is only marked as on an external job and its plot is released. Otherwise a
        /// street hail job is built with the meter already on, given a single pickup location at
        /// the current position, and enqueued as an onboard job.
        /// </summary>
        public void CreateStreetHail(MeterStartType meterStartMethod, int meterSuppliedTariff = 0, decimal driverFixedPrice = 0.00M, bool isLostOrNoMeterOn = false, bool useMeterFareForFixedPriceJobs = false, DateTime ? meterStartedDateTimeUTC = null, int meterSuppliedTariffId = 0)
        {
            // In secondary network mode no JobData is enqueued, so callers that look for a current
            // job afterwards do not find this trip.
            if(AppState.CityFleetSettings.IsSecondaryNetworkMode)
            {
                IsOnExternalJob = true;
                // A deplot request is sent only when the vehicle holds a plot that is not already
                // soon to clear. The work-availability reset below runs in every case.
                if (AppState.Vehicle.TryGetCurrentPlot(out PlotData currentPlot) && currentPlot.IsSoonToClear == false)
                {
                    AppState.CommsUdp.SendDeplotRequest(DeplotType.JobOnBoard);
                }
                AppState.Vehicle.ResetWorkAvailability(WorkResetType.ClearPlotAndGps, "Started External Job");
            }
            else
            {
                // The job number comes from the storage layer's street hail reference. The same
                // value, cast to int, is passed to the JobData constructor.
                var jobRefNumber = AppState.Storage.GenerateStreetHailReference();
                JobPacket streetHailJobPacket = PacketFactory.Instance.CreatePacket<JobPacket>();
                streetHailJobPacket.JobNumber = jobRefNumber;
                streetHailJobPacket.FleetSequenceNumber = AppState.Vehicle.PrimaryFleetSequenceNumber;
                streetHailJobPacket.IsJobOfferShowAreaNumberAndName = true;
                // The post-pickup plot, cover and onboard-count flags are copied from vehicle
                // settings, so street hails follow the configured policy rather than
                // server-supplied values.
                streetHailJobPacket.IsPlotAllowedAfterPickup = AppState.ConfigModules.VehicleSettings.PlotSettings.IsPlotAllowedWithStreetHailOnBoard;
                streetHailJobPacket.IsCoverAllowedAfterPickup = AppState.ConfigModules.VehicleSettings.CoverJobSettings.IsManualCoverAllowedWithStreetHailOnBoard;
                streetHailJobPacket.IncludeInOnboardJobCount = AppState.ConfigModules.VehicleSettings.DispatchSettings.StreetHailQualifiesinOnboardJobCount;

                // The job is built from the serialized packet bytes together with the vehicle's
                // current plot area rank number.
                var job = new JobData(streetHailJobPacket.ToByte(), AppState.Vehicle.CurrentPlotAreaRankNumber, (int)jobRefNumber);
                // Passes the caller's meter parameters straight through to the job, including the
                // driver fixed price worked out by the caller.
                job.SetMeterOn(meterStartMethod, meterSuppliedTariff, driverFixedPrice, isLostOrNoMeterOn, useMeterFareForFixedPriceJobs, meterStartedDateTimeUTC, meterSuppliedTariffId: meterSuppliedTariffId);

                // _PreJobCardBalanceCheck holds a timestamp (Item1) and a card (Item2). For
                // example, a check stored 90 seconds ago gives 90 < 120, so the card is attached
                // as pending; a check stored 150 seconds ago is ignored.
                if((DateTime.UtcNow - _PreJobCardBalanceCheck.Item1).TotalSeconds < 120) //if within 120 seconds then assume this is still the check set after meter on
                {
                    job.SetPendingCreditCard(_PreJobCardBalanceCheck.Item2);
                    // Resetting the timestamp to DateTime.MinValue makes the elapsed time very
                    // large, so the same card check cannot be attached to a later street hail.
                    _PreJobCardBalanceCheck.Item1 = DateTime.MinValue;
                }


                // Index 0 is the pickup. It uses the localized street hail name as the customer
                // name and the current location MIF, and it is not a destination.
                var jobLocation = new JobLocation(job, 0)
                {
                    CustomerName = AppState.Language.Street_Hail,
                    Remarks = "",
                    RequestedArrivalTime_local = DateTime.Now,
                    IsDestination = false,
                    LocationMIF = AppState.Location.Current.Mif,
                    AddressPresent = true
                };

                job.AddLocation(jobLocation);
                // The job is only built here; TryEnqueueOnboardJob decides whether it joins the
                // onboard jobs.
                TryEnqueueOnboardJob(job);
                CheckPendingBaseNotifications(false);
            }
        }

        /// <summary>
        /// Builds the same street hail packet and pickup location as CreateStreetHail, but calls
        /// SetPrepaidJob instead of SetMeterOn. It has no secondary network branch, attaches no
        /// pending card and checks no base notifications. The enqueued job is returned to the
        /// caller.
        /// </summary>
        public JobData CreateStreetHailWithoutMeterOn(MeterStartType meterStartMethod, int meterSuppliedTariff = 0, decimal driverFixedPrice = 0.00M, bool isLostOrNoMeterOn = false, bool useMeterFareForFixedPriceJobs = false, DateTime ? meterStartedDateTimeUTC = null, int meterSuppliedTariffId = 0)
        {
            var jobRefNumber = AppState.Storage.GenerateStreetHailReference();
            JobPacket streetHailJobPacket = PacketFactory.Instance.CreatePacket<JobPacket>();
            streetHailJobPacket.JobNumber = jobRefNumber;
            streetHailJobPacket.FleetSequenceNumber = AppState.Vehicle.PrimaryFleetSequenceNumber;
            streetHailJobPacket.IsJobOfferShowAreaNumberAndName = true;
            streetHailJobPacket.IsPlotAllowedAfterPickup = AppState.ConfigModules.VehicleSettings.PlotSettings.IsPlotAllowedWithStreetHailOnBoard;
            streetHailJobPacket.IsCoverAllowedAfterPickup = AppState.ConfigModules.VehicleSettings.CoverJobSettings.IsManualCoverAllowedWithStreetHailOnBoard;
            streetHailJobPacket.IncludeInOnboardJobCount = AppState.ConfigModules.VehicleSettings.DispatchSettings.StreetHailQualifiesinOnboardJobCount;

            var job = new JobData(streetHailJobPacket.ToByte(), AppState.Vehicle.CurrentPlotAreaRankNumber, (int)jobRefNumber);
            // SetPrepaidJob receives the same parameters as SetMeterOn in the metered path, so a
            // prepaid hail carries its tariff, fixed price and start time without the meter being
            // marked on.
            job.SetPrepaidJob(meterStartMethod, meterSuppliedTariff, driverFixedPrice, isLostOrNoMeterOn, useMeterFareForFixedPriceJobs, meterStartedDateTimeUTC, meterSuppliedTariffId);

            var jobLocation = new JobLocation(job, 0)
            {
                CustomerName = AppState.Language.Street_Hail,
                Remarks = "",
                RequestedArrivalTime_local = DateTime.Now,
                IsDestination = false,
                LocationMIF = AppState.Location.Current.Mif,
                AddressPresent = true
            };

            job.AddLocation(jobLocation);
            TryEnqueueOnboardJob(job);
            return job;
        }

        /// <summary>
        /// Meter is Turned On
        /// </summary>
        public void SetMeterOn(MeterStartType meterStartMethod, int meterSuppliedTariff = 0, bool isLostOrNoMeterOn = false, MeterFares meterFares = null, bool useMeterFareForFixedPriceJobs = false, DateTime? meterStartedDateTimeUTC = null, IList<RideShare> rideShares = null, int meterSuppliedTariffId = 0)
        {   
            // The meter button is suspended before the login and CanStartMeter checks, so this
            // happens even when the meter does not start. The returned task is discarded.
            _ = SuspendMeterButtonAsync(true);
            //If we are Logged On and it is OK to Meter On
            if (AppState.Vehicle.IsLoggedOn && AppState.Vehicle.CanStartMeter)
            {
                // IsMeterOn is set before the job branch, so it is true on both the current-job
                // path and the street hail path. TrySetMeterOff clears it again.
                IsMeterOn = true;
                // Toll pricing starts fresh for each trip. RecalculateTolls later rebuilds it from
                // the job's toll events.
                _TollPricing.Reset();
                // Any pending driver fixed price is taken from the vehicle here and passed on to
                // either the current job or the new street hail.
                decimal driverFixedPrice = AppState.Vehicle.ExecutePendingDriverFixedPrice();
                _driverAlertsManager.StopAlerts("JobAccept");
                _driverAlertsManager.StopAlerts("MeterOff");
                _driverAlertsManager.StopAlerts("MeterOffHail");
                _driverAlertsManager.StopAlerts("MeterOffBooking");
                // With a current job, the meter applies to that job. Without one, a street hail is
                // created in the else branch.
                if (TryGetCurrentJob(out var currentJob))
                {
                    // The pickup steps run only the first time. If SetMeterOn is called again on a
                    // job whose meter has already started, they are skipped, but the beacon check
                    // below still runs.
                    if (!currentJob.IsMeterStarted)
                    {
                        // Keeps the LastDispatchedJob record in step when the job being started is
                        // the one last dispatched.
                        if (LastDispatchedJob.JobIndex == currentJob.JobIndex)
                        {
                            LastDispatchedJob.JobStatus = JobStatusType.PickedUp;
                        }
                        // Sets the baseline time for progressive fare updates. TrySetMeterOff sets
                        // it back to DateTime.MinValue.
                        _LastProgressiveFareDateTime_UTC = DateTime.UtcNow;
                        currentJob.SetMeterOn(meterStartMethod, meterSuppliedTariff, driverFixedPrice, isLostOrNoMeterOn, useMeterFareForFixedPriceJobs, meterStartedDateTimeUTC, rideShares, meterSuppliedTariffId);
                        AppState.Vehicle.SetRoofLight();

                        // For TAXA435 bookings the first valid access pickup is marked as arrived.
                        // If it is not yet performed and the requested time is still ahead, the
                        // arrival timer is armed for the gap. For example, a request at 10:15
                        // checked at 10:05 sets Period_ms to 600000. Otherwise the meter-fare
                        // charging check runs immediately.
                        if(currentJob.IsTAXA435Booking)
                        {
                            var firstValidAccessLocation = currentJob.FirstAccessJobValidPickupLocation;
                            if(firstValidAccessLocation != null)
                            {
                                firstValidAccessLocation.Arrive();
                                if(!firstValidAccessLocation.IsPerformed && currentJob.JobRequestDateTime > DateTime.Now)
                                {
                                    _JobArrivalTimeTimer.Period_ms = (int)(currentJob.JobRequestDateTime - DateTime.Now).TotalMilliseconds;
                                    _JobArrivalTimeTimer.Restart(true);
                                }
                                else
                                {
                                    TAXA_CheckIfNeedToStartChargingMeterFare();
                                }
                            }
                        }

                        // Starting a job releases the plot unless it is already soon to clear or a
                        // standard plot is allowed with all onboard jobs. When the vehicle has no
                        // plot, work availability is still reset.
                        if (AppState.Vehicle.TryGetCurrentPlot(out PlotData currentPlot))
                        {
                            if (currentPlot.IsSoonToClear == false && !IsStandardPlotPermittedForAllOnboardJobs)
                            {
                                AppState.CommsUdp.SendDeplotRequest(DeplotType.JobOnBoard);
                                AppState.Vehicle.ResetWorkAvailability(WorkResetType.ClearPlotAndGps, $"SetMeterOn: clearing plot");
                            }
                        }
                        else
                        {
                            AppState.Vehicle.ResetWorkAvailability(WorkResetType.ClearPlotAndGps, $"SetMeterOn: no plot");
                        }
                        // Skip(1) passes over the pickup at index 0, so navigation opens at the
                        // first later location, and only if that location has navigation
                        // available.
                        if (currentJob.JobPacket.IsAutoNavigateAfterMeterOn)
                        {
                            var firstDestination = currentJob.JobPacket.JobLocations.Skip(1).FirstOrDefault();
                            if (firstDestination != null && firstDestination.IsNavigationAvailable)
                            {
                                var latlon = firstDestination.GetLatLon();
                                AppState.NativeSystem.LaunchNavigationApp(latlon);
                            }
                        }
                        CheckPendingBaseNotifications(false);
                        _driverAlertsManager.StartAlerts("MeterOnBooking", currentJob.JobPacket.FleetSequenceNumber, currentJob.JobPacket.JobConditions);
                    }
                    // Runs whenever there is a current job, including when the meter had already
                    // started. The beacon method itself avoids starting a second beacon while its
                    // timer runs.
                    _ = CheckTripStartBeaconAsync();
                }
                else //create the street hail/ job in dot net
                {
                    // The street hail inherits the fixed price taken above. In secondary network
                    // mode this call enqueues no job.
                    CreateStreetHail(meterStartMethod, meterSuppliedTariff, driverFixedPrice, isLostOrNoMeterOn, useMeterFareForFixedPriceJobs, meterStartedDateTimeUTC, meterSuppliedTariffId);
                    // The hail meter-on alert uses -1 in place of a fleet sequence number, because
                    // a street hail has no dispatch fleet.
                    if (!AppState.ConfigModules.VehicleSettings.JobSettings.DoNotShowStreetHails)
                    {
                        _driverAlertsManager.StartAlerts("MeterOnHail", -1);
                    }
                }

                // Fetched again because the else branch may have just enqueued a street hail.
                // Everything below therefore covers both new hails and dispatched jobs.
                if (TryGetCurrentJob(out currentJob))
                {
                    _driverAlertsManager.StartAlerts("MeterOn", currentJob.JobPacket.FleetSequenceNumber, currentJob.JobPacket.JobConditions);
                    // A running meter cancels any return-to-boundary state and any remaining hold
                    // time.
                    currentJob.ReturnToBoundary = null;
                    AppState.Vehicle.HoldTimeRemaining = 0;

                    // An outstanding job offer is rejected with the Reject_ByMeterOn reason, since
                    // the driver now has a passenger.
                    if (IsOnJobOffer(out var offeredJob))
                    {
                        AcknowledgeJobOffer(offeredJob.JobIndex, JobAcknowledgeType.Reject_ByMeterOn);
                    }

                    // When the meter supplies fares at start, a non-zero total means charging is
                    // treated as having begun at the meter-on time. A zero or absent total leaves
                    // MeterStartChargingDateTime unset.
                    if (meterFares != null)
                    {
                        currentJob.MeterFareData = meterFares;
                        if (currentJob.MeterFareData.TotalCents > 0)
                        {
                            currentJob.MeterStartChargingDateTime = currentJob.MeterOnDateTime;
                        }
                    }

                    // Tolls configured to trigger on meter-on events are applied before the jobs
                    // are persisted, so the saved state includes them.
                    CheckEventBasedTolling(currentJob, MeterOnActiviationEvents);
                    PersistOnboardJobs();
                    // The announcements are skipped for BELBENIA jobs. A pickup access location takes
                    // priority over any announcement: it is arrived at and performance starts.
                    if (!CurrentJobIsBELBENIA)
                    {
                        // A current access location takes the place of every announcement branch.
                        // A non-pickup access location results in neither arrival nor an
                        // announcement.
                        if(currentJob.TryGetCurrentAccessLocation(out var accessLocation))
                        {
                            //setMeterOn with a pickup as current job location - arrive at that location
                            if(accessLocation.IsPickup)
                            {
                                if(!accessLocation.IsArrived)
                                {
                                    accessLocation.Arrive();
                                }
                                accessLocation.TryStartPerformProcessing(); //starts the performance timer
                            }
                        }
                        else if (IsMeterInfoAnnouncementEnabled && AppState.ConfigModules.VehicleSettings.AudioSettings.ArePassengerAnnouncementsEnabled)
                        {
                            if(currentJob.IsFixedPrice)
                            {
                                // A fixed price announcement wins over a tariff announcement. A
                                // tariff is announced only when it is greater than 0.
                                AppState.Devices.SpeakText(string.Format(AppState.Language.AnnounceFixedPriceJob, currentJob.FixedPriceText));
                            }
                            else if(currentJob.MeterSuppliedTariff > 0) //If supplying a tariff to the meter, announce the supplied tariff
                            {
                                AppState.Devices.SpeakText(string.Format(AppState.Language.AnnounceJobStartedWithTariff, currentJob.MeterSuppliedTariff));
                            }
                        }
                        else if (AppState.Vehicle.EnableMeterAnnouncements && AppState.ConfigModules.VehicleSettings.AudioSettings.IsStartOfFareAnnouncementEnabled)
                        {
                            if (currentJob.IsFixedPrice)  
                            {
                                // No fare exists yet at meter start, so null is passed as the new
                                // fare. The text is built from the configured fixed-price
                                // template.
                                AppState.Devices.SpeakText(ProcessMeterAnnouncement( AppState.ConfigModules.VehicleSettings.AudioSettings.StartOfFixedPriceFareAnnouncementText, currentJob, null));
                            }
                            else if (currentJob.MeterStartMethod == MeterStartType.ExternalMeter && !AppState.SoftMeter.IsManualTariffSelected)
                            {
                                // For an external meter without a manually chosen tariff, the
                                // start-of-fare announcement is not spoken now; it is left to the
                                // soft-meter announcement timer.
                                _SoftMeterStartOfFareAnnouncementTimer.Start(false, false);
                            }
                            else
                            {
                                AppState.Devices.SpeakText( ProcessMeterAnnouncement( AppState.ConfigModules.VehicleSettings.AudioSettings.StartOfMeteredFareAnnouncementText, currentJob, null));
                            }
                        }
                    }
                }
                //this is for External Meters that supply a tariff - need to return back to the matrix view.
                if(meterStartMethod == MeterStartType.ExternalMeter)
                {
                    // This is true when there is no current job or the job is not fixed price. In
                    // those cases, with the matrix active, an external-meter start goes back to
                    // the fixed price matrix view.
                    if(currentJob?.IsFixedPrice != true)
                    {
                        if(AppState.CityFleetSettings.FixedPriceMatrix.IsActive)
                        {
                            _ = AppState.PageNav.NavigateAsync<FixedPriceMatrixViewModel>();
                        }
                    }
                }



                // The change event and the analytics report are sent on every successful start. If
                // no job was found, the report receives whatever currentJob holds.
                RaiseCurrentJobChanged(JobChangeReason.MeterOn);
                AppState.AppAnalytics.Report(AppAnalyticsEvent.MeterOn, currentJob);
            }
        }

        /// <summary>
        /// Meter is Turned On (prepaid job flag is set)
        /// </summary>
        public void SetPrepaidFare(MeterStartType meterStartMethod, int meterSuppliedTariff = 0, bool isLostOrNoMeterOn = false, MeterFares meterFares = null, bool useMeterFareForFixedPriceJobs = false, DateTime ? meterStartedDateTimeUTC = null, IList<RideShare> rideShares = null, int meterSuppliedTariffId = 0)
        {
            // Unlike SetMeterOn, the suspension flag is set and the event raised synchronously,
            // before the login check.
            IsMeterButtonSuspended = true;
            MeterButtonSuspended?.Invoke(this, IsMeterButtonSuspended);

            //If we are Logged On and it is OK to Meter On
            if (AppState.Vehicle.IsLoggedOn && AppState.Vehicle.CanStartMeter)
            {
                // IsMeterOn is never set on this path, and the MeterOn alert is stopped, not
                // started, so the prepaid trip does not count as a running meter here.
                _TollPricing.Reset();
                decimal driverFixedPrice = AppState.Vehicle.ExecutePendingDriverFixedPrice();
                _driverAlertsManager.StopAlerts("JobAccept");
                _driverAlertsManager.StopAlerts("MeterOff");
                _driverAlertsManager.StopAlerts("MeterOffHail");
                _driverAlertsManager.StopAlerts("MeterOffBooking");
                _driverAlertsManager.StopAlerts("MeterOn");

                // A prepaid street hail is always created, even when a job is already current. The
                // returned job is not used; the current job is looked up again below.
                CreateStreetHailWithoutMeterOn(meterStartMethod, meterSuppliedTariff, driverFixedPrice, isLostOrNoMeterOn, useMeterFareForFixedPriceJobs, meterStartedDateTimeUTC, meterSuppliedTariffId);

                // After this point the steps match SetMeterOn's post-start handling: boundary and
                // hold reset, offer rejection, meter fares, tolling, persistence and
                // announcements. There is no job change event, no analytics report and no matrix
                // navigation.
                if (TryGetCurrentJob(out var currentJob))
                {
                    currentJob.ReturnToBoundary = null;
                    AppState.Vehicle.HoldTimeRemaining = 0;

                    if (IsOnJobOffer(out var offeredJob))
                    {
                        AcknowledgeJobOffer(offeredJob.JobIndex, JobAcknowledgeType.Reject_ByMeterOn);
                    }

                    if (meterFares != null)
                    {
                        currentJob.MeterFareData = meterFares;
                        if (currentJob.MeterFareData.TotalCents > 0)
                        {
                            currentJob.MeterStartChargingDateTime = currentJob.MeterOnDateTime;
                        }
                    }

                    CheckEventBasedTolling(currentJob, MeterOnActiviationEvents);
                    PersistOnboardJobs();
                    if (!CurrentJobIsBELBENIA)
                    {
                        if(currentJob.TryGetCurrentAccessLocation(out var accessLocation))
                        {
                            //setMeterOn with a pickup as current job location - arrive at that location
                            if(accessLocation.IsPickup)
                            {
                                if(!accessLocation.IsArrived)
                                {
                                    accessLocation.Arrive();
                                }
                                accessLocation.TryStartPerformProcessing(); //starts the performance timer
                                // Each branch returns once it has acted, so at most one arrival or
                                // announcement happens per call.
                                return;
                            }
                        }
                        else if (IsMeterInfoAnnouncementEnabled && AppState.ConfigModules.VehicleSettings.AudioSettings.ArePassengerAnnouncementsEnabled)
                        {
                            if(currentJob.IsFixedPrice)
                            {
                                AppState.Devices.SpeakText(string.Format(AppState.Language.AnnounceFixedPriceJob, currentJob.FixedPriceText));
                                return;
                            }
                            else if(currentJob.MeterSuppliedTariff > 0) //If supplying a tariff to the meter, announce the supplied tariff
                            {
                                AppState.Devices.SpeakText(string.Format(AppState.Language.AnnounceJobStartedWithTariff, currentJob.MeterSuppliedTariff));
                                return;
                            }
                        }
                        else if (AppState.Vehicle.EnableMeterAnnouncements && AppState.ConfigModules.VehicleSettings.AudioSettings.IsStartOfFareAnnouncementEnabled)
                        {
                            if (currentJob.IsFixedPrice) 
                            {
                                AppState.Devices.SpeakText(ProcessMeterAnnouncement(AppState.ConfigModules.VehicleSettings.AudioSettings.StartOfFixedPriceFareAnnouncementText, currentJob, null));
                                return;
                            }
                            else if (currentJob.MeterStartMethod == MeterStartType.ExternalMeter && !AppState.SoftMeter.IsManualTariffSelected)
                            {
                                _SoftMeterStartOfFareAnnouncementTimer.Start(false, false);
                                return;
                            }
                            else
                            {
                                AppState.Devices.SpeakText(ProcessMeterAnnouncement(AppState.ConfigModules.VehicleSettings.AudioSettings.StartOfMeteredFareAnnouncementText, currentJob, null));
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advertises a meter-on beacon only when beacons are enabled, the current job's meter is
        /// on and the beacon timer is idle, so repeated calls do not stack advertisements. The
        /// result is kept in _LastMeterOnBeacon, and the timer starts only if advertising
        /// succeeded.
        /// </summary>
        private async Task CheckTripStartBeaconAsync()
        {
            if (IsBeaconEnabled && IsMeterOnForCurrentJob && !_MeterOnBeaconTimer.IsRunning)
            {
                _LastMeterOnBeacon = await AppState.Devices.StartAdvertisingMeterOnBeaconAsync();
                if (_LastMeterOnBeacon.IsSuccess)
                {
                    _MeterOnBeaconTimer.Start(false, false);
                }
            }
        }

        /// <summary>
        /// Show the Payment Dialog
        /// </summary>
        public void ShowPaymentViewForCurrentJob()
        {
            // With no current job nothing happens. Otherwise the soft meter is collapsed first.
            // The price-on-completion view is used when the user may change the price, and the
            // payment view is used otherwise.
            if (TryGetCurrentJob(out var currentJob))
            {
                AppState.SoftMeter.Visibility = SoftMeter.SoftMeterVisibility.Collapsed;
                if (currentJob.CanUserModifyPrice)
                {
                    _ = AppState.PageNav.NavigateAsync<PriceOnCompletionViewModel>(false);
                }
                else
                {
                    _ = AppState.PageNav.NavigateAsync<PaymentViewModel>(false);
                }
            }
        }

        /// <summary>
        /// Returns true once meter-off handling has begun, including when it still waits on the
        /// driver's answer to a prompt. Returns false when logged off, when there is no current
        /// job, or when the job's meter never started. The external-job flag, progressive fare
        /// timestamp and beacon are cleared before any of these checks, so they are reset even when
        /// false is returned.
        /// </summary>
        public bool TrySetMeterOff(
            bool isLostOrNoMeterOff = false,
            MeterFares meterTotals = null,
            uint meterTripDetailsWaitingTimeSeconds = 0,
            DateTime ? meterClearedDateTimeUTC = null)
        {
            IsOnExternalJob = false;
            _LastProgressiveFareDateTime_UTC = DateTime.MinValue;

            _MeterOnBeaconTimer.Stop();
            AppState.Devices.StopAdvertisingBeacon();
            

            if (!AppState.Vehicle.IsLoggedOn)
            {
                if(AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDriverLogonRemindersEnabled)
                {
                    // When logged off, the reminder is shown after the configured delay, converted
                    // from seconds to milliseconds (a delay of 30 gives 30000 ms). The task is not
                    // awaited, so false is returned straight away.
                    var dummy = Task.Run(async () => {
                        await Task.Delay(AppState.ConfigModules.VehicleSettings.DriverLogonSettings.DriverLogonReminderMessageDelay_s * 1000);
                        MessageData md = new MessageData("", AppState.ConfigModules.VehicleSettings.DriverLogonSettings.DriverLogonReminderMessage, AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDriverLogonRemindersBeepOnReceipt, AppState.ConfigModules.VehicleSettings.DriverLogonSettings.DriverLogonReminderMessageAutohide_s)
                        {
                            ReadAloud = AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDriverLogonRemindersAnnounced
                        };
                        AppState.Messages.DisplayImmediateNotification(md);
                    });
                }
                return false;
            }

            if (TryGetCurrentJob(out var currentJob))
            {
                if (currentJob.IsMeterStarted)
                {
                    // IsMeterOn is cleared only for a job whose meter actually started.
                    IsMeterOn = false;
                    if (currentJob.IsTAXA435Booking)
                    {
                        // Every TAXA435 pickup not yet performed is closed out when the meter
                        // stops.
                        foreach (var jobLocation in currentJob.PickupLocations.Where(l => !l.IsPerformed))
                        {
                            jobLocation.PerformTaxaUnperformedLocation();
                        }
                    }
                    // The off time is stamped in local time, and a MeterOff change is raised, only
                    // while IsMeterFinished is false.
                    if (currentJob.IsMeterFinished == false)
                    {
                        currentJob.MeterOffDateTime = DateTime.Now;
                        RaiseCurrentJobChanged(JobChangeReason.MeterOff);
                    }
                    AppState.PageNav.TryBringAppToForeground();
                    //If address hasn't been added to A435 booking and fare is null fare, move onto 'Wrong Address Screen'.
                    if (currentJob.IsTAXA435Booking && meterTotals != null && meterTotals.IsNullFareByDistance)
                    {
                        MessagePacket.MessageResponse[] available = { new MessagePacket.MessageResponse(AppState.Language.Wrong_Address, BaseViewModel.Color_DefaultButton, () => {}),
                                                                      new MessagePacket.MessageResponse(AppState.Language.NoJob, BaseViewModel.Color_Confirm,() => {continueTrySetMeterOff();})};
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Meter_off_with_less_than_100_meters_driven, "", available, 20, () => { }, PriorityMessageType.None);
                        return true;
                    }
                    else
                    {
                        continueTrySetMeterOff();
                        return true;
                    }
                }
                else
                {
                    return false;
                }

                // Captures the caller's arguments and hands the job to
                // MeterAnnouncementDelayedTrySetMeterOff without awaiting it. Both the prompt path
                // and the direct path share this step.
                void continueTrySetMeterOff()
                {
                    _ = MeterAnnouncementDelayedTrySetMeterOff(currentJob, isLostOrNoMeterOff, meterTotals, meterTripDetailsWaitingTimeSeconds, meterClearedDateTimeUTC);
                }
            }
            return false;
        }

        /// <summary>
        /// Copies a finished job's fares, times and flags into a MeterTripDetailsExtended record
        /// and adds it to the shift history. RealFareCents adds flagfall to the actual fare, for
        /// example 420 + 1580 = 2000. Start and end times are converted to UTC. Any exception is
        /// logged and swallowed, and the trip is then left out of the shift history.
        /// </summary>
        public void AddMeterTripToShiftTotals(JobData job)
        {
            try
            {
                //set from meter
                var trip = new MelbeMex.Taxi.WebAPI.Internal.Model.Mobile.MeterTripDetailsExtended
                {
                    TripId = job.TripId,
                    IsStreetHail = job.IsStreetHail,
                    IsFixedPrice = job.IsFixedPrice,
                    IsFixedPriceEdited = job.IsFixedPriceEdited,
                    IsNoJobCharge = job.IsNoShowMeterFareCharge,
                    DispatchJobNumber = job.JobNumber,
                    MeterStartAreaNumber = (uint)job.MeterOnAreaNumber,
                    MeterStopAreaNumber = (uint)job.MeterOffAreaNumber,
                    PaymentTypes = job.PaymentTypes,
                    NonCashAmountPaidExSurcharge = job.NonCashAmountPaidExCardFee,
                    OwnerSurcharge = job.OwnerSurcharge,
                    IsPaidByCash = job.IsPaidByCash,
                    VehicleID = AppState.Vehicle.VehicleID,
                    DriverNumber = AppState.Vehicle.DriverNumber,
                    TripNumber = job.JobNumber,
                    ShiftNumber = AppState.Vehicle.CurrentShiftNumber,
                    TotalFareCents = (uint)job.AmountPaidExTipExCardFeeCents,
                    ExtrasCents = (uint)job.ExtrasCents,
                    LeviesCents = (uint)job.LeviesCents,
                    TipsCents = (uint)job.TipTotalCents,
                    CreditCardFeeCents = (uint)job.CardFeesTotalCents,
                    DiscountCents = (uint)job.DiscountCents,
                    PromotionCents = (uint)job.PromotionCents,
                    TollsCents = (uint)job.TollCents,
                    TripStartTime = job.MeterOnDateTime.ToUniversalTime(),
                    TripEndTime = job.MeterOffDateTime.ToUniversalTime(),
                    WaitingTimeSecs = (uint)job.WaitTimeWithMeterOn_Seconds,
                    TotalDistanceSinceLastTripMeters = (uint)job.JobDistanceMeters,
                    TaxCents = (uint)job.TaxCents,
                    InitialAmountCents = (uint)job.FlagFallCents,
                    RealFareCents = (uint)(job.FlagFallCents + job.ActualFareCents),
                    FixedFareCents = (uint)job.FixedPriceCents,
                    ItemisedLevies = job.ItemisedLevies,
                    ItemisedExtras = job.ItemisedExtras,
                    ItemisedTolls = job.ItemisedTolls
                };
                // The trip is added only after every field has been mapped, so a failure during
                // mapping adds nothing.
                AppState.Vehicle.AddSoftMeterTripDataToShiftHistory(trip);
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Add To Shift Totals", ex);
            }
        }
        /// <summary>
        /// This will only update the meter tariff on the Current Job if the Current Job Exists and the Meter is Running
        /// </summary>
        public void SetMeterSuppliedTariffOnCurrentJob(int meterSuppliedTariff, int meterSuppliedTariffId = 0)
        {
            // The tariff and its id are stored whenever the driver is logged on and there is a
            // current job. The running-meter and changed-tariff checks control only whether an
            // update packet is sent.
            if (AppState.Vehicle.IsLoggedOn && TryGetCurrentJob(out var currentJob))
            {
                // The comparison must happen before the assignment below overwrites
                // MeterSuppliedTariff. Sending the same tariff again queues no packet.
                if (currentJob.IsMeterRunning && currentJob.MeterSuppliedTariff != meterSuppliedTariff)
                {
                    if(AppState.ConfigModules.VehicleSettings.MeterSettings.SendMeterRateUpdates)
                    {
                        // The JobInfoUpdate is prepared with the configured compression codes and
                        // carries only the tariff number, stored as a byte.
                        var sendTariffPacket = PacketFactory.Instance.PreparePacket<JobInfoUpdate>(new JobInfoUpdate(AppState.ConfigModules.CompressionCodes));
                        sendTariffPacket.TariffNumber = (byte)meterSuppliedTariff;
                        EnqueueInboundJobInfoUpdate(currentJob, sendTariffPacket);
                    }
                }
                currentJob.MeterSuppliedTariff = meterSuppliedTariff;
                currentJob.MeterSuppliedTariffId = meterSuppliedTariffId;
            }
        }

        /// <summary>
        /// This will only update the meter trip id on the Current Job if the Current Job Exists and the Meter is Running
        /// </summary>
        public void UpdateMeterTripIDForCurrentJob(string meterTripID)
        {
            // The trip id is stored for any current job while logged on. The meter's running state
            // is not checked here.
            if (AppState.Vehicle.IsLoggedOn && TryGetCurrentJob(out var currentJob))
            {
                currentJob.MeterTripID = meterTripID;
            }
        }

        /// <summary>
        /// Helper to process Speech Mark ups
        /// </summary>
        public string ProcessMeterAnnouncement(string meterAnnouncementText, JobData currentJob, MeterFares newMeterFare)
        {
            // Replaces every <Tag> in the template with generated text. Unknown tags are replaced
            // by their bare name without brackets. For example, "Fare <TotalText> <Foo>" becomes
            // the total-fare text followed by "Foo". MeterStartText picks its text by start
            // method, falling back to the internal-meter text. Every tag except MeterStartText and
            // TripcomputerText reads from newMeterFare. The three distance tags all call the same
            // generator with TotalDistanceMeters.
            return
            new Regex("<([^>]*)>").Replace(meterAnnouncementText, m =>
            {
                return m.Groups[1].Value switch
                {
                    "MeterStartText" => currentJob.MeterStartMethod switch
                    {
                        MeterStartType.ExternalMeter => AppState.ConfigModules.VehicleSettings.MeterSettings.ExternalAnnouncementFirstText,
                        MeterStartType.ESTMeter => AppState.ConfigModules.VehicleSettings.MeterSettings.ESTMeterAnnouncementFirstText,
                        _ => AppState.ConfigModules.VehicleSettings.MeterSettings.InternalAnnouncementFirstText
                    },
                    "TripcomputerText" => AppState.ConfigModules.VehicleSettings.MeterSettings.GenerateTripComputerAnnouncementText(newMeterFare, currentJob.MeterSuppliedTariffId),
                    "TripdistanceMetreText" => AppState.ConfigModules.VehicleSettings.MeterSettings.GenerateTripDistanceAnnouncementText(newMeterFare.TotalDistanceMeters),
                    "TripdistanceKilometreText" => AppState.ConfigModules.VehicleSettings.MeterSettings.GenerateTripDistanceAnnouncementText(newMeterFare.TotalDistanceMeters),
                    "TripdistanceMileText" => AppState.ConfigModules.VehicleSettings.MeterSettings.GenerateTripDistanceAnnouncementText(newMeterFare.TotalDistanceMeters),
                    "WaitingText" => AppState.ConfigModules.VehicleSettings.MeterSettings.GenerateWaitingTimeAnnouncementText(newMeterFare.WaitingTimeSeconds),
                    "TollsText" => AppState.ConfigModules.VehicleSettings.MeterSettings.GenerateTollsAnnouncementText(newMeterFare.TollCents),
                    "ExtrasText" => AppState.ConfigModules.VehicleSettings.MeterSettings.GenerateExtrasAnnouncementText(newMeterFare.ExtrasCents, newMeterFare.ItemisedExtras),
                    "TaxText" => AppState.ConfigModules.VehicleSettings.MeterSettings.GenerateTaxAnnouncementText(newMeterFare.TaxCents),
                    "LevyText" => AppState.ConfigModules.VehicleSettings.MeterSettings.GenerateLevyAnnouncementText(newMeterFare.LeviesCents),
                    "TotalText" => AppState.ConfigModules.VehicleSettings.MeterSettings.GenerateTotalFareAnnouncementText(newMeterFare.TotalCents),
                    _ => m.Groups[1].Value
                };
            });
        }

        
        /// <summary>
        /// Nothing happens for a null cause, a missing trigger, a trigger id of 0 or a
        /// return-to-boundary trigger. The job's meter must also have started.
        /// </summary>
        public void RecalculateTolls(TollEvent cause)
        {
            if(cause?.TollTrigger == null || cause.TollTrigger.ID == 0 || cause.TollTrigger.IsReturnToBoundary)
            {
                return;
            }

            //processing that updates RunningPriceCents for each TollRoad (and discount reset)
            if(TryGetCurrentJob(out var currentJob) && currentJob.IsMeterStarted)
            {
                // Pricing is reset and every enabled toll event is replayed in order. Each event's
                // price therefore depends on the ones before it, not only on the causing event.
                _TollPricing.Reset(true);
                ushort cumulativeRunningPriceOffsetCents = 0;
                // The running total is computed once and passed to every event. For example,
                // flagfall 360 + fare 1240 + extras 200 gives 1800 cents.
                int runningTotalIncludeFlagFallCents = currentJob.FlagFallCents + currentJob.FareCents + currentJob.ExtrasCents; //unavoidably circular - includes current threshold contribution, which preceeds flagfall - better to clamp a few cents over than to under
                foreach (var item in currentJob.TollEvents)
                {
                    if(item.IsEnabled)
                    {
                        // UpdateTollPrice returns the cumulative offset for this event, and
                        // TotalPriceCents is read after each update. Each enabled event therefore
                        // stores the running totals at its own point in the sequence.
                        cumulativeRunningPriceOffsetCents = _TollPricing.UpdateTollPrice(item.TollRoad, item.TollGantry, item.TollTrigger, item.TimeStamp, runningTotalIncludeFlagFallCents);
                        item.ExtraPriceCents = cumulativeRunningPriceOffsetCents;
                        item.TotalPriceCents = (ushort)_TollPricing.TotalPriceCents;
                    }
                }

                // The accumulated total is narrowed to ushort and stored on the job as a decimal
                // money amount in the current culture.
                var totalExtrasCents = (ushort)_TollPricing.TotalPriceCents;
                currentJob.AutomatedToll = Money.DecimalFromCents(totalExtrasCents, AppState.CurrentCulture); //always store the total, the meter on the other hand now has a meter on toll allowance applied such that these numbers may differ    
                cause.TotalPriceCents = totalExtrasCents;  //assigned for TollsChanged() below BEFORE cumulative min total is applied
                AppState.CommsUdp.SendTollEvent(cause, currentJob.JobIndex);
                // Only a cause with a positive extra price is announced. A disabled cause uses the
                // removed-charge wording instead of the added-charge wording.
                if (AppState.ConfigModules.VehicleSettings.AudioSettings.ArePassengerAnnouncementsEnabled && cause.ExtraPriceCents > 0)
                {
                    string announcementMessage = AppState.Language.Toll_charge_of_x_added_for_gantry;
                    if (!cause.IsEnabled)
                    {
                        announcementMessage = AppState.Language.Toll_charge_of_x_removed_for_gantry;
                    }
                    // The {GantryName} and {Price} placeholders are filled with the gantry's
                    // speech text and the extra price formatted as currency.
                    announcementMessage = announcementMessage.Replace("{GantryName}", cause.TollGantry.TextToSpeech);
                    announcementMessage = announcementMessage.Replace("{Price}", Money.CentsToCurrencyString(cause.ExtraPriceCents, AppState.CurrentCulture, false));
                    AppState.Devices.SpeakText(announcementMessage);
                }

                // The listener receives the causing event's extra cents, the overall total, 1 or 0
                // for enabled, and the root toll road's id, running price, flags and name.
                var tollRoadMessageInfo = new TollUpdateData() 
                {
                    centsExtra = cause.ExtraPriceCents, 
                    centsTotal = totalExtrasCents, 
                    eventFlags = cause.IsEnabled ? 1 : 0, 
                    roadID = cause.RootTollRoad.ID, 
                    roadRunningPriceCents = cause.RootTollRoad.RunningPriceCents, 
                    roadSettings = (byte)cause.RootTollRoad.Flags, 
                    textDisplay = cause.RootTollRoad.Name
                };

                TollsChanged?.Invoke(this, tollRoadMessageInfo);
                // Every toll event raises its property changes, because the replay above may have
                // changed prices on any of them, not just the causing one.
                foreach (var t in currentJob.TollEvents)
                {
                    t.RaiseAllPropertiesChanged();
                }

                RaiseCurrentJobChanged(JobChangeReason.Unspecified);
            }
        }
    }
}
