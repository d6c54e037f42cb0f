/*
 * Handles the toll and boundary side of the current job, settles and closes jobs and ride shares,
 * turns meter fare updates into spoken announcements, and provides a time-limited payment lock.
 * Fare updates enter through TrySetCurrentJobFaresFromMeter, which stores the new MeterFares and,
 * once the meter is finished, checks meter-off gantries through CheckEventBasedTolling. That check
 * passes each toll it finds to ProcessTollEvent. ProcessTollEvent records a return-to-boundary
 * exit on the job, and TryApplyReturnToBoundaryOnCurrentJob later turns it into a soft meter fee.
 * TryFinalizeJobOrShare decides whether a payment closes the job through FinalizeJobAsync, which
 * resets _TollPricing so the next job starts with no tolls. Shared state includes _TollPricing,
 * _PreviousLocation, _LastProgressiveFareDateTime_UTC and _PaymentLockExpiry.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Linq;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.SettlementServices.Extensions;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.Enums;
using Timer = System.Timers.Timer;

namespace TaxiTabletUniversal.Core.State
{
	public sealed partial class JobState
    {
        #region Tolls

        /// <summary>
        /// Applies one toll event to a job. The levy check is a separate if, so a levy trigger that
        /// is not a return-to-boundary trigger also runs through the toll branch below and is
        /// recorded as a toll too. Onboard jobs are persisted at the end whichever branch ran.
        /// </summary>
        public void ProcessTollEvent(JobData currentJob, TollEvent tollEvent, bool manual = false)
        {
            if (tollEvent.TollTrigger.IsLevy)
            {
                currentJob.AddAutomatedLevy(new LevyInfo { Name = tollEvent.RootTollRoad.Name, PriceCents = tollEvent.ExtraPriceCents });
                AppState.AppAnalytics.Report(AppAnalyticsEvent.TollLevy, AppAnalyticsType.Info, tollEvent, currentJob, manual);
            }
            if (tollEvent.TollTrigger.IsReturnToBoundary)
            {
                string analyticsEntry = string.Empty;
                // Without a soft meter the odometer snapshot is 0, so a later return-to-boundary
                // charge measures distance from zero.
                decimal totalDistanceMeters = AppState.SoftMeter != null ? AppState.SoftMeter.TotalDistance : 0M;
                // An out-of-boundary meter-off gantry stores the event and the distance at exit;
                // TryApplyReturnToBoundaryOnCurrentJob later subtracts that distance from the
                // meter total. An in-boundary gantry clears both, which cancels any pending
                // charge. Any other activation ID leaves the state alone and reports an empty
                // entry.
                if (tollEvent.TollGantry.ActivationEventID == (short)TollGantryActivationEvents.Out_Boundary_MeterOff)
                {
                    currentJob.ReturnToBoundary = tollEvent;
                    currentJob.DistanceTraveledBeforeExitBoundary = totalDistanceMeters;
                    analyticsEntry = $"RTB: Trigger after {totalDistanceMeters:N2}m";
                }
                else if (tollEvent.TollGantry.ActivationEventID == (short)TollGantryActivationEvents.In_Boundary)
                {
                    currentJob.ReturnToBoundary = null;
                    currentJob.DistanceTraveledBeforeExitBoundary = 0;
                    analyticsEntry = $"RTB: Clear after {totalDistanceMeters:N2}m";
                }
                // Reports the trigger's minimum distance in km and its cents-per-km rate, or 0 for
                // both when the trigger is null.
                AppState.AppAnalytics.Report(AppAnalyticsEvent.BoundaryCharge, analyticsEntry, tollEvent?.TollTrigger != null ? tollEvent.TollTrigger.DistanceReturnToBoundaryKm : (ushort)0, tollEvent?.TollTrigger != null ? tollEvent.TollTrigger.ReturnToBoundaryPriceCentsPerKm : (ushort)0);
            }
            else
            {
                // Tolls are zeroed only when all three hold: the job is fixed price, the meter
                // settings do not add tolls to fixed fares, and the soft meter is disabled. The
                // event object itself is changed, so the zero amounts reach Central, the job
                // record and the update sent to subscribers.
                bool removeTollFeesForFixedPriceFare = currentJob.IsFixedPrice && !AppState.ConfigModules.VehicleSettings.MeterSettings.AddTollsToFixedPriceFares && !AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled;
                if (removeTollFeesForFixedPriceFare)
                {
                    tollEvent.ExtraPriceCents = default;
                    tollEvent.TotalPriceCents = default;
                }
                if (currentJob.JobIndex > 0)
                {
                    // Send toll events to Central if job is dispatched from Central.
                    AppState.CommsUdp.SendTollEvent(tollEvent, currentJob.JobIndex);
                    // Marks the event as already sent, set only after SendTollEvent has been
                    // called.
                    tollEvent.SendToBase = true;
                }

                // This is not the exit boundary_MeterOff toll.
                currentJob.AddTollEvent(tollEvent, manual);
                AppState.AppAnalytics.Report(AppAnalyticsEvent.TollCharge, AppAnalyticsType.Info, tollEvent, currentJob, manual);
                // Built after any zeroing, so the extra and total cents already reflect a
                // fixed-price fare. The road's running price comes from the road object rather
                // than the event, so it has to be cleared separately below.
                TollUpdateData tollUpdateData = new TollUpdateData
                {
                    centsExtra = tollEvent.ExtraPriceCents,
                    centsTotal = tollEvent.TotalPriceCents,
                    eventFlags = TollUpdateData.EventFlags.NewTollEvent,
                    roadID = tollEvent.RootTollRoad.ID,
                    roadRunningPriceCents = tollEvent.RootTollRoad.RunningPriceCents,
                    roadSettings = (byte)tollEvent.RootTollRoad.Flags,
                    textDisplay = tollEvent.RootTollRoad.Name
                };
                if (removeTollFeesForFixedPriceFare)
                {
                    tollUpdateData.roadRunningPriceCents = default;
                }
                TollsChanged?.Invoke(this, tollUpdateData);
            }
            PersistOnboardJobs();
        }

        /// <summary>
        /// Looks for gantry tolls of the given activation types on the segment from
        /// _PreviousLocation to the current location. Only the job's flag fall, fare and extras are
        /// passed as the fare. Nothing happens when tolling is disabled.
        /// </summary>
        private void CheckEventBasedTolling(JobData currentJob, List<TollGantryActivationEvents> activationEvents)
        {
            if (IsTollingEnabled)
            {
                int fareCents = currentJob.FlagFallCents + currentJob.FareCents + currentJob.ExtrasCents;
                DateTime currentTime = DateTime.Now;
                // When a test toll time is configured, the clock is replaced by that time plus the
                // time since meter on. For example, a fake time of 08:00 with the meter switched
                // on 10 minutes ago gives 08:10. This keeps time-of-day pricing moving as the trip
                // goes on.
                if (AppState.CityFleetSettings.TollSolutionFakeTime > DateTime.MinValue && currentJob.MeterOnDateTime < DateTime.Now)
                {
                    DateTime fakeOnTime = AppState.CityFleetSettings.TollSolutionFakeTime;
                    currentTime = fakeOnTime.AddMilliseconds((DateTime.Now - currentJob.MeterOnDateTime).TotalMilliseconds);
                }

                if (_TollPricing.CheckEventTolls(_PreviousLocation, AppState.Location.Current, activationEvents, fareCents, currentTime, out List<ITollEvent> tollEvents))
                {
                    // Each returned ITollEvent is cast to TollEvent and processed in the order the
                    // pricing engine returned them.
                    foreach (TollEvent tollEvent in tollEvents)
                    {
                        ProcessTollEvent(currentJob, tollEvent);
                    }
                }
            }
        }
        
        /// <summary>
        /// Charges the return-to-boundary fee that ProcessTollEvent set up. It returns early with
        /// no soft meter, no meter settings, a disabled soft meter, no current job, a fixed-price
        /// job, or no stored return-to-boundary trigger. Any exception is logged and not rethrown.
        /// </summary>
        public void TryApplyReturnToBoundaryOnCurrentJob()
        {
            try
            {
                if (AppState.SoftMeter == null || AppState.ConfigModules?.VehicleSettings?.MeterSettings == null || !AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled)
                {
                    return;
                }
                if (!TryGetCurrentJob(out JobData currentJob) || currentJob.IsFixedPrice ||  currentJob.ReturnToBoundary == null)
                {
                    return;
                }
                TollEvent tollEvent = currentJob.ReturnToBoundary;
                ITollTrigger tollTrigger = tollEvent?.TollTrigger;
                if (tollEvent == null || tollTrigger == null || !tollTrigger.IsReturnToBoundary)
                {
                    return;
                }

                // Distance driven since the exit gantry, in meters, taken from the snapshot stored
                // when the boundary was left.
                decimal distanceTraveledMeters = AppState.SoftMeter.TotalDistance - currentJob.DistanceTraveledBeforeExitBoundary;
                // The minimum-distance check applies only when the trigger sets a minimum and the
                // meter has recorded some distance. For example, exiting at 5,000 m with a total
                // of 12,700 m gives 7,700 m, which passes a 5 km minimum but is cancelled under a
                // 10 km minimum.
                if (tollTrigger.DistanceReturnToBoundaryKm > 0 && AppState.SoftMeter.TotalDistance > 0 && distanceTraveledMeters < tollTrigger.DistanceReturnToBoundaryKm * 1000)
                {
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.BoundaryCharge, $"RTB: Cancel with travel distance {distanceTraveledMeters / 1000:N2}km does not meet the minimum of {tollTrigger.DistanceReturnToBoundaryKm}km", tollTrigger.DistanceReturnToBoundaryKm, tollTrigger.ReturnToBoundaryPriceCentsPerKm);
                    return;
                }

                // Only whole kilometers are charged. Continuing the example, 7,700 m rounds down
                // to 7 km, and at 150 cents per km the fee is 1,050 cents. Under 1 km, or a zero
                // rate, gives a fee of 0 and the charge is cancelled below.
                decimal returnToBoundaryDistanceKm = Math.Floor(distanceTraveledMeters / 1000);
                decimal returnToBoundaryFeeCents = returnToBoundaryDistanceKm * tollTrigger.ReturnToBoundaryPriceCentsPerKm;
                if (returnToBoundaryFeeCents <= 0)
                {
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.BoundaryCharge, $"RTB: Cancel with total fee $0.00 on round down travel distance {returnToBoundaryDistanceKm:N2}km from {distanceTraveledMeters / 1000}km", tollTrigger.DistanceReturnToBoundaryKm, tollTrigger.ReturnToBoundaryPriceCentsPerKm);
                    return;
                }
                // The fee is applied only when the job already has meter fares. It replaces the
                // soft meter's return-to-boundary amount rather than adding to it, so repeated
                // calls do not stack charges.
                if (currentJob.MeterFareData != null && AppState.SoftMeter != null)
                {
                    AppState.SoftMeter.ReturnToBoundaryFeeCents = (int)returnToBoundaryFeeCents;
                    AppState.SoftMeter.RefreshMeterDisplay();
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.BoundaryCharge, $"RTB: Charge ${returnToBoundaryFeeCents / 100:N2} on total {distanceTraveledMeters:N2}m after {currentJob.DistanceTraveledBeforeExitBoundary:N2}m", tollTrigger.DistanceReturnToBoundaryKm, tollTrigger.ReturnToBoundaryPriceCentsPerKm);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Apply RTB Exception", ex);
            }
        }

        /// <summary>
        /// Recalculates the distance- and time-based extended extras for the current job from the
        /// soft meter totals. Each call starts from zero, so the result reflects the current totals
        /// and is not added to earlier results. Exceptions are logged and not rethrown.
        /// </summary>
        public void TryApplyMeterExtendedExtrasOnCurrentJob()
        {
            try
            {
                // Speaks only a positive amount with a non-empty announcement, and only when both
                // the vehicle and the audio settings allow announcements. The {@Amount}
                // placeholder is replaced with the amount formatted in the current culture.
                Action<string, int> speakExtraCentsCharge = (string announcement, int amount) =>
                {
                    if (amount > 0 && !string.IsNullOrEmpty(announcement) && AppState.Vehicle.EnableMeterAnnouncements && AppState.ConfigModules.VehicleSettings.AudioSettings.ArePassengerAnnouncementsEnabled)
                    {
                        string amountString = Money.CentsToCurrencyString(amount, AppState.CurrentCulture);
                        string speakText = announcement.Replace("{@Amount}", amountString);
                        AppState.Devices.SpeakText(speakText);
                    }
                };
                // Logs each applied extra under its name with spaces removed, with a snapshot of
                // meter distance, journey time and the extra's settings.
                Action <MeterExtendedExtra> analyticsMeterExtendedExtra = (MeterExtendedExtra meterExtendedExtra) => 
                {
                    string amountString = Money.CentsToCurrencyString(meterExtendedExtra.Price, AppState.CurrentCulture);
                    Logger.LogInformation(meterExtendedExtra.Name.Replace(" ", string.Empty), $"Applied {amountString} for {meterExtendedExtra.Description}", new Dictionary<string, object>() { { "Data", new Dictionary<string, object>() { { "TotalDistance", AppState.SoftMeter.TotalDistance }, { "JourneyTime", AppState.SoftMeter.JourneyTime }, { "Type", meterExtendedExtra.Type }, { "Rate", meterExtendedExtra.Rate }, { "BlockSize", meterExtendedExtra.BlockSize }, { "Price", meterExtendedExtra.Price }, { "Conditions", meterExtendedExtra.Conditions }, { "Name", meterExtendedExtra.Name }, { "Description", meterExtendedExtra.Description }, { "Announcement", meterExtendedExtra.Announcement } } } });
                };

                // The reset happens before the eligibility checks, so a job that does not qualify,
                // such as a fixed-price or driver-set fare, ends with no extended extra charge.
                AppState.SoftMeter.ExtendedExtraCents = 0;
                if (AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled && AppState.CityFleetSettings.MeterExtendedExtras.Count > 0 && AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob != null && !currentJob.IsFixedPrice && !currentJob.IsDriverSetFare)
                {
                    // Only extras the driver has selected and whose Tag holds a MeterExtendedExtra
                    // are priced. The price is written back onto that MeterExtendedExtra object.
                    foreach (MeterExtendedExtra meterExtendedExtra in AppState.SoftMeter.SpecialExtrasList.Where(x => x.IsSelected && x.Tag is MeterExtendedExtra).Select(x => x.Tag as MeterExtendedExtra))
                    {
                        if (meterExtendedExtra.Type == MeterExtendedExtraType.Distance)
                        {
                            // Counts whole distance blocks. With a 2 km block, 4,500 m gives 2
                            // blocks, so the price is twice the rate. A zero-quantity extra is
                            // still logged, but nothing is spoken for it.
                            int qty = (int)Math.Floor(AppState.SoftMeter.TotalDistance / (decimal)(meterExtendedExtra.BlockSize * 1000)); // Block size in KMs
                            meterExtendedExtra.Price = qty * meterExtendedExtra.Rate;
                            AppState.SoftMeter.ExtendedExtraCents += meterExtendedExtra.Price;
                            AppState.SoftMeter.RefreshMeterDisplay();
                            speakExtraCentsCharge(meterExtendedExtra.Announcement, meterExtendedExtra.Price);
                            analyticsMeterExtendedExtra(meterExtendedExtra);
                        }
                        else if (meterExtendedExtra.Type == MeterExtendedExtraType.Time)
                        {
                            // Counts whole time blocks, with the block size multiplied by 60. With
                            // a 5-minute block, a JourneyTime of 1,020 gives 3 blocks. The
                            // announcement is repeated on every call while the price stays
                            // positive.
                            int qty = (int)Math.Floor(AppState.SoftMeter.JourneyTime / (decimal)(meterExtendedExtra.BlockSize * 60)); // Block size in mins
                            meterExtendedExtra.Price = qty * meterExtendedExtra.Rate;
                            AppState.SoftMeter.ExtendedExtraCents += meterExtendedExtra.Price;
                            AppState.SoftMeter.RefreshMeterDisplay();
                            speakExtraCentsCharge(meterExtendedExtra.Announcement, meterExtendedExtra.Price);
                            analyticsMeterExtendedExtra(meterExtendedExtra);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Apply Meter Extended Extras Exception", ex);
            }
        }

		/// <summary>
		/// Removes the price-on-completion and prepayment pages from the navigation back stack.
		/// </summary>
		private async Task RemovePrepaymentScreenAsync()
		{
			AppState.PageNav.RemoveAllInstancesFromBackStackAsync(typeof(PriceOnCompletionViewModel));
			await AppState.PageNav.RemoveAllInstancesFromBackStackAsync(typeof(PrepaymentViewModel));
		}

		/// <summary>
		/// Decides what a payment outcome means for the job. While the meter is still running it
		/// can settle a share or a driver fixed-price prepayment, and once the meter is finished it
		/// can close the job. When nothing is settled it only notifies the devices that the payment
		/// changed. canReversePayment holds the job open in the single-hire branch and in the
		/// branch where all shares are settled.
		/// </summary>
		public void TryFinalizeJobOrShare(JobData jobData, bool canReversePayment = false)
        {
            if (jobData.IsMeterFinished == false)
            {
                // Covers the case where no manual share is pending and the current share has
                // nothing left to pay.
                if (jobData.IsManualRideSharePending == false && jobData.RemainderDue_Share <= 0M)
                {
                    jobData.FinalizePayingRideShare();

					// With the soft meter still running, the meter is shown maximized and the job
					// page is opened so the trip can go on.
					if (AppState.SoftMeter.IsRunning)
					{
						AppState.SoftMeter.Visibility = SoftMeter.SoftMeterVisibility.Maximized;
						AppState.PageNav.NavigateAsync<JobViewModel>(false);
					}
					else if (jobData.IsPrepaidDriverFixedPrice)
					{
						RemovePrepaymentScreenAsync();    // "Drop" the Prepayment screen from the Navigation Stack.
                        PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.PrepaymentCompleted, null, "Starting Meter"));    // Raise the Event that the Prepayment has been completed.
                    }
				}
                else if (jobData.IsMultiHire && jobData.OnboardRideShares.TryGetValue(jobData.PayingRideShareId, out RideShare payingRideShare) && payingRideShare?.RemainderDue <= 0M)
                {
                    // Only paying share is settled. Do not close off the job yet, but finalize the paying share (lock share fares).
                    jobData.FinalizePayingRideShare();
                    // After only the paying share of a multi-hire is settled, the meter's time
                    // charging is switched off and the payment pages are removed while the other
                    // shares ride on.
                    AppState.SoftMeter.IsTimeOff = true;
                    AppState.SoftMeter.Visibility = SoftMeter.SoftMeterVisibility.Maximized;
                    AppState.PageNav.RemoveAllInstancesFromBackStackAsync(typeof(PriceOnCompletionViewModel));
                    AppState.PageNav.RemoveAllInstancesFromBackStackAsync(typeof(PaymentViewModel));
                }
                else
                {
                    AppState.Devices.NotifyPaymentModified(jobData);
                }
            }
            else if (jobData.IsMeterFinished)
            {
                // A multi-hire job with no paying share ID left has every share settled.
                if (jobData.IsMultiHire)
                {
                    // This is a multi-hire job
                    if (string.IsNullOrEmpty(jobData.PayingRideShareId))
                    {
                        // All shares are settled. Close off the job.
                        jobData.FinalizePayingRideShare();
                        // The closing status is NoShowAndPaid for a no-show meter fare charge and
                        // Completed otherwise.
                        if (jobData.IsPaidInFull && !canReversePayment)
                        {
                            // Close off the job.
                            FinalizeJobAsync(jobData, jobData.IsNoShowMeterFareCharge ? JobStatusType.NoShowAndPaid : JobStatusType.Completed);
                        }
                        else
                        {
                            AppState.Devices.NotifyPaymentModified(jobData);
                        }
                    }
                    else if (jobData.OnboardRideShares.TryGetValue(jobData.PayingRideShareId, out RideShare payingRideShare) && payingRideShare?.RemainderDue <= 0M)
                    {
                        // Only paying share is settled. Do not close off the job yet, but finalize the paying share (lock share fares).
                        jobData.FinalizePayingRideShare();
                        if (jobData.IsPaidInFull)
                        {
                            // Close off the job.
                            FinalizeJobAsync(jobData, jobData.IsNoShowMeterFareCharge ? JobStatusType.NoShowAndPaid : JobStatusType.Completed);
                        }
                        else
                        {
                            AppState.Devices.NotifyPaymentModified(jobData);
                        }
                    }
                    else
                    {
                        AppState.Devices.NotifyPaymentModified(jobData);
                    }
                }
                else
                {
                    // This is a single hire (script or regular).
                    jobData.FinalizePayingRideShare();
                    if (jobData.IsPaidInFull && !canReversePayment)
                    {
                        FinalizeJobAsync(jobData, jobData.IsNoShowMeterFareCharge ? JobStatusType.NoShowAndPaid : JobStatusType.Completed);
                    }
                    else
                    {
                        AppState.Devices.NotifyPaymentModified(jobData);
                    }
                }
            }
        }

        /// <summary>
        /// Closes a job. It stamps the finalize time, settles the tip, discount and
        /// foreign-currency totals, records trip data, deallocates the job, resets tolls, chooses
        /// where to navigate, swaps the meter-on alerts for meter-off alerts, and adds to the
        /// lifetime totals. The current-job change and the trip-end beacon handling run even when
        /// jobData is null.
        /// </summary>
        private async Task FinalizeJobAsync(JobData jobData, JobStatusType jobStatusType)
        {
            AppState.Devices.ClearPaymentScreen();

            IsDigitallyConnected = false;

            if (jobData != null)
            {
                jobData.FinalizeDateTime = DateTime.Now;
                jobData.SettlePOCTipField();
                AppState.Devices.SetDiscount(jobData.DiscountCents);
                jobData.PopulateForeignCurrencyTotals();

                // Shift totals and the trip push are done only for Completed soft meter trips, so
                // a no-show is left out. The trip push is awaited before the job is deallocated.
                if (jobStatusType == JobStatusType.Completed && AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled)
                {
                    AddMeterTripToShiftTotals(jobData);
                    if (AppState.SettlementWeb.IsDriverShiftDataReportingEnabled)
                    {
                        await AppState.SettlementWeb.PushTripDataAsync(jobData.ToTrip());
                    }
                }

                TryDeallocateJobAsync(jobData.JobIndex, jobStatusType);
                // includeGantry also clears the gantry state, which stops a meter-off gantry
                // passed on this trip from charging the next job.
                _TollPricing.Reset(includeGantry: true); // Reset the tolling state so that the next job does not contain any left over tolls.

                // Navigation picks the first match: the immediate meter-off plot action, then the
                // home page after a successful card-not-present message, then the past job page if
                // the driver may see the job.
                if (AppState.ConfigModules.VehicleSettings.PlotSettings.IsMeterOffActionPerformedImmediately)
                {
                    await Task.Delay(150); // Let the job table event get processed first.
                    AppState.ExecuteOnMainThreadAsync(() =>
                    {
                        AppState.Vehicle.MeterOffPlotAction(jobData);
                    });
                }
                else if(jobData.DisplayCnpSuccessfulMessage)
                {
                    AppState.PageNav.GoHomeAsync();
                }
                else if (CanDisplayJobToDriver(jobData))
                {
                    AppState.PageNav.NavigateAsync<PastJobViewModel, JobParameter>(new JobParameter(jobData.JobIndex, jobData.JobNumber, true), true);
                }

                // Stop Alerts since we're not onboard any more.
                _driverAlertsManager.StopAlerts("MeterOn");
                _driverAlertsManager.StopAlerts("MeterOnHail");
                _driverAlertsManager.StopAlerts("MeterOnBooking");

                // Start any configured "When Meter Turns Off Alerts" if the trip is completed.
                if (jobStatusType == JobStatusType.Completed)
                {
                    _driverAlertsManager.StartAlerts("MeterOff", jobData.JobPacket.FleetSequenceNumber, jobData.JobPacket.JobConditions);
                    if (jobData.IsDispatchedBooking)
                    {
                        _driverAlertsManager.StartAlerts("MeterOffBooking", jobData.JobPacket.FleetSequenceNumber, jobData.JobPacket.JobConditions);
                    }
                    else if (!AppState.ConfigModules.VehicleSettings.JobSettings.DoNotShowStreetHails)
                    {
                        _driverAlertsManager.StartAlerts("MeterOffHail", jobData.JobPacket.FleetSequenceNumber, jobData.JobPacket.JobConditions);
                    }
                }

                JobFinalized?.Invoke(this, jobData.JobIndex);

                try
                {
                    // Lifetime fare, toll, levy, tip and tax totals are added only for jobs with a
                    // positive total. The metered fare is flag fall plus fare plus extras minus
                    // discount, converted to cents. Distance is added separately whenever it is
                    // positive. A failure here is logged and does not stop the steps after it.
                    if (jobData.Total > 0)
                    {
                        AppState.Storage.LifetimeAccumulatedMeteredFareCents += Money.DecimalToCents(jobData.FlagFall + jobData.ActualFare + jobData.Extras - jobData.Discount, AppState.CurrentCulture);
                        AppState.Storage.LifetimeAccumulatedTollsCents += jobData.TollCents;
                        AppState.Storage.LifetimeAccumulatedLeviesCents += jobData.LeviesCents;
                        AppState.Storage.LifetimeAccumulatedTipsCents += jobData.TipTotalCents;
                        AppState.Storage.LifetimeAccumulatedTaxCents += jobData.TaxCents;
                        AppState.Storage.SaveLifetimeAccumulatedPriceDetails();
                    }
                    if (jobData.JobDistanceMeters > 0)
                    {
                        AppState.Storage.LifetimeJobMeters += jobData.JobDistanceMeters;
                    }
                    Logger.LogInformation("Lifetime Totals", "Lifetime Totals Accumulated");
                }
                catch (Exception ex)
                {
                    Logger.LogException("Lifetime totals", "Issue in accumulating lifetime totals", ex);
                }
                if (jobStatusType == JobStatusType.Completed)
                {
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.Payment, jobData);
                }
            }

            RaiseCurrentJobChanged(JobChangeReason.JobFinalized);

            // If a meter-on beacon was active, a trip-end beacon is advertised with the same two
            // stored values. After 30 seconds advertising stops, unless the meter-on beacon timer
            // has started again for a new trip.
            if (_LastMeterOnBeacon.Item1 == true)
            {
                AppState.Devices.StartAdvertisingTripEndBeacon(_LastMeterOnBeacon.Item2, _LastMeterOnBeacon.Item3);
                Task.Run(async () => 
                {
                    await Task.Delay(30000);
                    if (!_MeterOnBeaconTimer.IsStarted)
                        AppState.Devices.StopAdvertisingBeacon();
                });
            }
        }

        /// <summary>
        /// Passes a fixed-price breakdown to the current job. It does nothing when there is no
        /// current job.
        /// </summary>
        public void TryUpdateFixedPriceBreakdownToPOC(MeterFares meterFares)
        {
            if (TryGetCurrentJob(out JobData jobData))
            {
                jobData.UpdateFixedPriceOnPOC(meterFares);
            }
        }

        /// <summary>
        /// Stores new meter fares on the current job, runs meter-off tolling once the meter is
        /// finished, persists jobs, raises the change event, and then speaks any extras,
        /// progressive total, boundary or end-of-fare announcements.
        /// </summary>
        public void TrySetCurrentJobFaresFromMeter(MeterFares meterFares)
        {
            if (TryGetCurrentJob(out JobData jobData))
            {
                // The old total, the extras change and the previous fares are all read before
                // MeterFareData is replaced. The announcement logic below compares old values
                // against new ones.
                decimal originalTotalCents = jobData.MeterFareData?.TotalCents ?? 0M;
                decimal extrasChange = meterFares.ExtrasCents - jobData.ExtrasCents;
                MeterFares previousMeterFares = jobData.MeterFareData;
                jobData.MeterFareData = meterFares;

                // If the fare is finished perform tolling based on meter off gantries. CheckEventTolling() is called every seconds
                if (jobData.IsMeterFinished)
                {
                    CheckEventBasedTolling(jobData, MeterOffActiviationEvents);
                }
                else
                {
                    // Sometimes the the Meter needs more than a second to initialize or a distance/time threshold was not hit yet. Keep updating the Meter Start Charging DateTime until the Meter starts charging.
                    if (jobData.MeterFareData.TotalCents > 0 && !jobData.HasMeterStartedCharging)
                    {
                        // Only while the meter has a positive total and charging has not yet been
                        // flagged as started.
                        jobData.MeterStartChargingDateTime = jobData.MeterOnDateTime;
                    }
                }

                PersistOnboardJobs();

                RaiseCurrentJobChanged(jobData.IsMeterFinished ? JobChangeReason.MeterOff : JobChangeReason.MeterOn); 
                
                // First handle extras change in PA
                if (jobData.IsMeterFinished == false && AppState.ConfigModules.VehicleSettings.AudioSettings.AreMeterAnnouncementsEnabled && AppState.Vehicle.EnableMeterAnnouncements)
                {
                    string speakText = string.Empty;

                    // The size of the extras change is stored on the job as a positive number
                    // before the increase or decrease text is processed.
                    if (AppState.ConfigModules.VehicleSettings.AudioSettings.IsExtrasValueChangeAnnouncementEnabled)
                    {
                        if (extrasChange > 0)
                        {
                            jobData.ExtrasChangeCents = extrasChange;
                            string announceExtrasIncrease = ProcessMeterAnnouncement(AppState.ConfigModules.VehicleSettings.AudioSettings.ExtrasIncreaseAnnouncementText, jobData, meterFares);
                            speakText += announceExtrasIncrease;
                        }
                        else if (extrasChange < 0)
                        {
                            jobData.ExtrasChangeCents = -extrasChange;
                            string announceExtrasDecrease = ProcessMeterAnnouncement(AppState.ConfigModules.VehicleSettings.AudioSettings.ExtrasDecreaseAnnouncementText, jobData, meterFares);
                            speakText += announceExtrasDecrease;
                        }
                    }

                    // Progressive totals are announced only for metered fares whose total went up,
                    // and only with a positive interval. This also keeps the modulo below from
                    // dividing by zero.
                    if (!jobData.IsFixedPrice && meterFares.TotalCents > originalTotalCents && AppState.ConfigModules.VehicleSettings.AudioSettings.IsProgressiveFareTotalAnnouncementEnabled)
                    {
                        int totalRateCents = AppState.ConfigModules.VehicleSettings.AudioSettings.ProgressiveFareTotalIntervalCents;
                        if (totalRateCents > 0)
                        {
                            // Check Total Progressive Announcement - You can have a time gap between announcements set via Service Points app
                            TimeSpan timeSinceLastProgressiveAnnouncement = DateTime.UtcNow - _LastProgressiveFareDateTime_UTC;
                            // The time gap is measured from the last progressive announcement
                            // actually spoken, because the timestamp is updated only when one is
                            // made.
                            if (timeSinceLastProgressiveAnnouncement.TotalSeconds >= AppState.ConfigModules.VehicleSettings.AudioSettings.ProgressiveFareTotalMinimumTimeIntervalSeconds)
                            {
                                int startingValueCents = AppState.ConfigModules.VehicleSettings.AudioSettings.ProgressiveFareTotalStartingValueCents;
                                // Example with a 1,000-cent starting value and a 500-cent
                                // interval. Going from 900 to 1,000 is the first announcement.
                                // Going from 1,200 to 1,500 lands exactly on a step. Going from
                                // 1,450 to 1,520 crosses the 1,500 step, since the remainder drops
                                // from 450 to 20. Going from 1,520 to 1,600 does not announce,
                                // since the remainder rises from 20 to 100.
                                bool initializeAnnoucementFirstTime = originalTotalCents < startingValueCents && meterFares.TotalCents >= startingValueCents;
                                bool subsequentnAnnouncement = originalTotalCents >= startingValueCents && (((meterFares.TotalCents - startingValueCents) % totalRateCents == 0) || (meterFares.TotalCents > originalTotalCents && meterFares.TotalCents < (originalTotalCents + totalRateCents) && (meterFares.TotalCents - startingValueCents) % totalRateCents < (originalTotalCents - startingValueCents) % totalRateCents));
                                if (initializeAnnoucementFirstTime || subsequentnAnnouncement)
                                {
                                    string announceTotal = ProcessMeterAnnouncement(AppState.ConfigModules.VehicleSettings.AudioSettings.ProgressiveFareTotalAnnouncementText, jobData, meterFares);
                                    speakText += announceTotal;
                                    _LastProgressiveFareDateTime_UTC = DateTime.UtcNow;
                                }
                            }
                        }
                    }

                    // Extras and progressive texts are joined and spoken as one utterance.
                    if (!string.IsNullOrEmpty(speakText))
                    {
                        AppState.Devices.SpeakText(speakText);
                    }
                }

                // Then handle the business of Meter Info announcements (arrive/waiting/total)
                if (jobData.JobPacket.HasLocationEventMessages == false)
                {
                    // Boundary charge changes are found by comparing the previous and new
                    // return-to-boundary fees, so a change is only announced when previous fares
                    // exist. addSpeakText starts as null, and appending the total to null gives
                    // just the total text. Fixed-price and driver-set fares announce the meter's
                    // total, and other fares announce the job's total.
                    if (IsMeterInfoAnnouncementEnabled && AppState.ConfigModules.VehicleSettings.AudioSettings.ArePassengerAnnouncementsEnabled)
                    {
                        string addSpeakText = null;
                        if (previousMeterFares != null && meterFares.ReturnToBoundaryFee == 0 && previousMeterFares.ReturnToBoundaryFee > 0)
                        {
                            addSpeakText = AppState.Language.Return_to_boundary_charge_has_been_cleared + ". ";
                        }
                        else if (previousMeterFares != null && meterFares.ReturnToBoundaryFee > 0 && previousMeterFares.ReturnToBoundaryFee == 0)
                        {
                            addSpeakText = AppState.Language.Return_to_boundary_charge_has_started + ". ";
                        }
                        if (jobData.IsMeterFinished && jobData.Total > 0)
                        {
                            decimal totalPrice = jobData.IsFixedPrice || jobData.IsDriverSetFare ? meterFares.Total : jobData.Total;
                            addSpeakText += string.Format(AppState.Language.AnnounceJobTotalPrice, totalPrice.ToString("C"));
                        }
                        if (addSpeakText != null)
                        {
                            AppState.Devices.SpeakText(addSpeakText);
                        }
                    }
                    else if (AppState.Vehicle.EnableMeterAnnouncements && AppState.ConfigModules.VehicleSettings.AudioSettings.IsEndOfFareAnnouncementEnabled && jobData.IsMeterFinished && jobData.Total > 0)
                    {
                        // When meter info announcements are off, an end-of-fare announcement can
                        // be made instead. The meter fares are passed only for fixed-price or
                        // driver-set fares, and null otherwise.
                        MeterFares meterFaresOrNull = jobData.IsFixedPrice || jobData.IsDriverSetFare ? meterFares : null;
                        AppState.Devices.SpeakText(ProcessMeterAnnouncement(AppState.ConfigModules.VehicleSettings.AudioSettings.EndOfFareAnnouncementText, jobData, meterFaresOrNull));
                    }
                }

                if (jobData.IsTAXA435Booking)
                {
                    // Since the meter just picked up the job and has started, attempt to enable charged for start to begin charging start fare. This is to cover the limits (MeterRateDistance/MeterRateTime).
                    if (jobData.IsMeterRunning)
                    {
                        TAXA_CheckIfNeedToStartChargingMeterFare();

                        // The first valid pickup access location is performed at most once,
                        // because IsPerformed is checked first. The task is discarded and not
                        // awaited.
                        JobLocation accessLocation = jobData.FirstAccessJobValidPickupLocation;
                        if (accessLocation != null && accessLocation.IsPerformed == false && !jobData.IsMeterFareNullOrNullByDistance)
                        {
                            _ = accessLocation.PerformAsync();
                        }
                    } 
                }
            }
        }

        #endregion

        #region Payment Tracking

        /// <summary>
        /// Reserves the payment lock by setting an expiry 60 seconds ahead. The check and the
        /// reservation happen together inside _PaymentLock, so two callers cannot both succeed. The
        /// status event is raised outside the lock and only when the lock was taken.
        /// </summary>
        public bool TryGetPaymentLock()
        {
            bool paymentLockSucceeded;
            lock (_PaymentLock)
            {   
                if (IsPaymentLocked == false)
                {
                    // No payments are in progress. Reserve the lock.
                    _PaymentLockExpiry = DateTime.UtcNow.AddSeconds(60);
                    paymentLockSucceeded = true;
                }
                else
                {
                    // Payment are in progress. Defer this call.
                    paymentLockSucceeded = false;
                }
            }
            if (paymentLockSucceeded)
            {
                PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.Unspecified, null, null));
            }
            return paymentLockSucceeded;
        }

        /// <summary>
        /// Clears the reservation by setting the expiry back to DateTime.MinValue, then raises the
        /// Unspecified status event so listeners can update.
        /// </summary>
        public void ReleasePaymentLock()
        {
			_PaymentLockExpiry = DateTime.MinValue;
			PaymentStatusUpdated?.Invoke(this, (PaymentStatusTypes.Unspecified, null, null));
        }

        #endregion
	}
}
