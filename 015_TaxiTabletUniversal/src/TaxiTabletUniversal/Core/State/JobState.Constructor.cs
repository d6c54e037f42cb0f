using System;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.State
{
    /// <summary>
    /// The constructor and the members the other pieces of JobState share.
    /// </summary>
    public sealed partial class JobState
    {
        private JobState()
        {
            _JobAndMessageQueueTimer = new PCLTimer(() => _ = CheckJobAndMessageQueuesAsync(), 10000);
            _JobOfferTimer = new PCLTimer(JobOfferTimerTick, JobOfferTimerEnd, 1000, 0);
            _SoftMeterStartOfFareAnnouncementTimer = new PCLTimer(null, PlaySoftMeterStartOfFareAnnouncement, 3000, 1);
            _JobArrivalTimeTimer = new PCLTimer(null, JobArrivalTimeHasCome, 60000, 1);
            // The meter-on beacon is advertised for the beacon duration and then stopped.
            _MeterOnBeaconTimer = new PCLTimer(null, () => AppState.Devices.StopAdvertisingBeacon(), 0, 1);

            _JobAndMessageQueueTimer.Start(false, false);
        }

        /// <summary>
        /// Checks the card's balance with the card gateway for the job (0 and no job data for a
        /// check before any job) and then frees the payment lock.
        /// </summary>
        private async Task<BalanceInquiryResult> ProcessBalanceInquiryThenReleaseLockAsync(ulong jobNumber, JobData? jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            try
            {
                return await AppState.CityFleetSettings.CardAuthorizationService.TryBalanceInquiryAsync(jobNumber, jobData!, creditCardPaymentDetails);
            }
            finally
            {
                ReleasePaymentLock();
            }
        }

        /// <summary>
        /// Waits for a start-of-fare announcement still playing, then sets the meter off with the
        /// meter's totals and shows the payment.
        /// </summary>
        private async Task MeterAnnouncementDelayedTrySetMeterOff(JobData currentJob, bool isLostOrNoMeterOff, MeterFares meterTotals, uint meterTripDetailsWaitingTimeSeconds, DateTime? meterClearedDateTimeUTC)
        {
            if (_SoftMeterStartOfFareAnnouncementTimer.IsRunning)
            {
                _SoftMeterStartOfFareAnnouncementTimer.Stop();
                await Task.Delay(TimeSpan.FromSeconds(1));
            }

            currentJob.IsLostOrNoMeterOff = isLostOrNoMeterOff;
            currentJob.MeterTripDetailsWaitingTimeSeconds = meterTripDetailsWaitingTimeSeconds;
            currentJob.MeterClearedDateTime = meterClearedDateTimeUTC?.ToLocalTime();
            if (meterTotals != null)
            {
                currentJob.MeterFareData = meterTotals;
            }

            PersistJob(currentJob.JobNumber);
            ShowPaymentViewForCurrentJob();
        }
    }
}
