/*
 * Holds the job-state partial class's nested helper types and a few small members: enums for
 * acknowledgement, change and payment status, small structs pairing a job with a status or change
 * reason, and a comparer that ranks cover-job responses. TryUpdateCurrentJobSoftMeterTariff
 * reapplies the packet tariff to a running in-app soft meter, and PenaltyMessageHandler records
 * the malicious-offline penalty in fields held on the shared JobState.Instance. ExpectingAJobState
 * is a value snapshot whose expiry is worked out from its set time each time it is read.
 */
using DataMeshGroup.Fusion.Model;
using JetBrains.Annotations;
using Microsoft.VisualStudio.Threading;
using Newtonsoft.Json;
using Serilog.Events;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using TaxiTabletUniversal.Core.Analytics;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;
using TaxiTabletUniversal.Core.ViewModels.BELBENIA;
using Payload = TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Message.Entities;
using TaxiTabletUniversal.Message.Events;
using TaxiTabletUniversal.Message.Enums;
using System.ServiceModel.Channels;

namespace TaxiTabletUniversal.Core.State
{
    public sealed partial class JobState
    {
        /// <summary>
        /// Returns true whenever no exception occurs, including when the conditions below are not
        /// met and nothing changes; false means the tariff update threw and was logged.
        /// </summary>
        private bool TryUpdateCurrentJobSoftMeterTariff(JobData job)
        {
            try
            {
                // Only an in-app soft meter that is running and not fixed-price takes the tariff;
                // a meter started any other way is left alone.
                if (AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled &&
                        job.IsMeterRunning &&
                        job.MeterStartMethod == MeterStartType.InApp &&
                        !job.IsFixedPrice)
                {
                    if (job.JobPacket.IsSoftMeterConfigPresent)
                    {
                        AppState.SoftMeter.MeterOn(job.JobPacket.SoftMeterTariff, false);
                    }

                    // This flag is read after MeterOn has been called. Stopping the timer before
                    // playing the announcement keeps the timer from also firing it later.
                    if (!AppState.SoftMeter.IsManualTariffSelected && _SoftMeterStartOfFareAnnouncementTimer.IsRunning)
                    {
                        _SoftMeterStartOfFareAnnouncementTimer.Stop();

                        if (AppState.Vehicle.EnableMeterAnnouncements && AppState.ConfigModules.VehicleSettings.AudioSettings.IsStartOfFareAnnouncementEnabled)
                        {
                            PlaySoftMeterStartOfFareAnnouncement();
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.LogException("Job", "Error on applying new tariff", ex);
            }

            return false;
        }

        private void PenaltyMessageHandler(
            object recipient,
            PenaltyMessageEventArgs e
            )
        {
            // Only MaliciousOffline messages are handled; any other penalty kind is ignored.
            if(e.Message is Penalty.MaliciousOffline)
            {
                var data = (MaliciousOffline)e.Data;
                _isOnMaliciousOfflinePenalty = data.IsPenalty;
                // The reason is parsed ignoring case, so "wrongaddress" and "WrongAddress" map to
                // the same member. A null or unknown reason becomes NotSpecified.
                _isOnMaliciousOfflinePenaltyReason = Enum.TryParse(data.PenaltyReason, true, out Payload.JobNotSuitableRequest.NotSuitableReasonType result) ? result : Payload.JobNotSuitableRequest.NotSuitableReasonType.NotSpecified;
                return;

            }
        }

        /// <summary>
        /// One shared instance, created when the type is initialized; the penalty fields above live
        /// on it.
        /// </summary>
        public static JobState Instance { get; } = new JobState();

        /// <summary>
        /// Starts the queue check without awaiting it, so control returns before the check
        /// finishes.
        /// </summary>
        void TriggerQueueCheck()
        {
            this.CheckJobAndMessageQueuesAsync();
        }

        public struct JobStatusInfo
        {
            public int JobIndex { get; set; }
            public Payload.JobStatusType JobStatus { get; set; }

        }

        /// <summary>
        /// The last three names are aliases: each has the same value as the member it is set to, so
        /// a switch cannot use both names as cases. Which of the two names ToString returns is not
        /// defined.
        /// </summary>
        public enum JobAcknowledgeType
        {
            Accept_Manual,
            Accept_TimeExpiry,
            Reject_Manual,
            Reject_TimeExpiry,
            Reject_ByMeterOn,
            Reject_ByAppShutdown,
            Accept_Keyboard = Accept_Manual,
            Accepted = Accept_TimeExpiry,
            UnableToRespond = Reject_TimeExpiry
        }

        public enum JobChangeReason
        {
            Unspecified,
            JobAccepted,
            JobPromotedToCurrent,
            MeterOn,
            MeterOff,
            LastMeterFareUpdate,
            JobFinalized,
            JobRemoved,
            JobModified,
            StreetHailAck,
            JobUpdate,
            SetDriver,
            JobLocationArrive,
            JobLocationPerform,
            ArrivalTime,
            WrongAddress,
            NoJob,
            NullFare,
            PromotionAdded,
            PromotionRemoved,
            DigitalReceiptUpdated,
            JobCompleted,
            JobDeallocated,
            JobDeclined,
            JobAllocated,
            // Names the views use for the changes above that move the current access location.
            JobLegChanged = JobLocationArrive,
            JobLocationChanged = JobLocationPerform,
            JobLegListChanged = JobModified,
            CurrentJobChanged = JobPromotedToCurrent,
            // The job put on board once accepted (a booking the base dispatched, or another job).
            JobAdded = JobAccepted,
            /// <summary>
            /// Both names share JobAccepted's value, so a handler cannot tell a dispatched job from
            /// one added another way.
            /// </summary>
            JobDispatched = JobAccepted,
        }

        /// <summary>
        /// No values are set, so each member's number follows its position. Inserting a member
        /// shifts every later number, which matters wherever these are stored or sent as integers.
        /// </summary>
        public enum PaymentStatusTypes
        {
            Unspecified,
            BalanceInquiryStarted,
            BalanceInquirySuccess,
            BalanceInquiryFailure,
            AccountTipAdded,
            AccountPaymentReady,
            AccountPaymentStartedDisplayRequest,
            AccountPaymentReceivedDisplayRequest,
            AccountPaymentPortionStartedDisplayRequest,
            AccountPaymentPortionReceivedDisplayRequest,
            AccountPaymentAccepted,
            CnpPaymentReady,
            CnpPaymentSuccessful,
            CnpPaymentDuplicate,
            CnpPaymentSystemError,
            CnpPaymentOtherIssues,
            CnpPaymentDeclined,
            CardPaymentStarted,
            CardPaymentAccepted,
            CardPaymentDeclined,
            CardPaymentDuplicate,
            CardPaymentReversed,
            CardPaymentFareSent,
            CardPaymentRemainderFareSent,
            CardPaymentFailed,
            CardPaymentTimeOut,
            CardPaymentConnectionError,
            CardPaymentInProgress,
            CardPaymentTransactionDuplicate,

            CashPaymentAdded,

            PaymentProcessEnding,
            PaymentProcessComplete,
            PartialPaymentPortionCompleted,
            CardPaymentAcceptedDisplayRequest,
            CashPaymentAcceptedDisplayRequest,
            PaymentProcessCancelled,
            PaymentProcessEndingWithError,
            PaymentTerminalError,
            PaymentTerminalNotPresent,
            PrepaymentCompleted
        }

        /// <summary>
        /// A job paired with why it changed. Because several JobChangeReason names share a value, a
        /// handler sees only the underlying value.
        /// </summary>
        public struct JobChangeData
        {
            public JobData Job { get; set; }
            public JobChangeReason ChangeReason { get; set; }
        }

        /// <summary>
        /// State of being expecting an advance job or cover job
        /// </summary>
        public struct ExpectingAJobState
        {
            /// <summary>
            /// The job index this state is relating to
            /// </summary>
            public int JobIndex { get; }

            /// <summary>
            /// The time this state was set, in UTC time
            /// </summary>
            public DateTime SetTime_Utc { get; }

            /// <summary>
            /// The expiry time for this state, in UTC time
            /// </summary>
            public DateTime Expiry => SetTime_Utc.AddSeconds(_CoverJobLockExpirySeconds);

            /// <summary>
            /// Whether the vehicle is truely expecting a job, having a job index, and the expiry time is in the future
            /// </summary>
            public bool IsExpectingAJob => JobIndex > 0 && Expiry > DateTime.UtcNow;

            /// <summary>
            /// Constuctor
            /// </summary>
            public ExpectingAJobState(int jobIndex)
            {
                JobIndex = jobIndex;
                SetTime_Utc = DateTime.UtcNow;
            }

            /// <summary>
            /// True only while a job is still expected and the offer is for a different index.
            /// Expecting job 5, an offer for 7 gives true and an offer for 5 gives false; after
            /// expiry both give false.
            /// </summary>
            public bool IsUnexpectedJobOffer(int jobIndex)
            {
                return (IsExpectingAJob && (JobIndex != jobIndex));
            }
        }

        /// <summary>
        /// In an ascending sort, lower roster-area priority comes first, then higher Grading, then
        /// the response whose MIF is nearer the vehicle's current location. With equal priorities
        /// and gradings of 3 and 5, the grading-5 response comes first.
        /// </summary>
        internal class CoverJobComparer : IComparer<CoverJobResponse>
        {
            public int Compare(CoverJobResponse x, CoverJobResponse y)
            {
                byte xAreaPriority = AppState.Vehicle.GetRosterAreaPriority(x);
                byte yAreaPriority = AppState.Vehicle.GetRosterAreaPriority(y);
                if (xAreaPriority > yAreaPriority)
                {
                    return 1;
                }
                else if (xAreaPriority < yAreaPriority)
                {
                    return -1;
                }
                // The signs are reversed here compared with area priority, so a higher Grading
                // sorts earlier.
                if (x.Grading < y.Grading)
                {
                    return 1;
                }
                else if (x.Grading > y.Grading)
                {
                    return -1;
                }
                else
                {
                    // Distances are worked out again on every comparison, so a sort's result
                    // depends on where the vehicle is while it runs.
                    double xMIFDistance = AppState.Location.GetDistanceMeters(x.Mif);
                    double yMIFDistance = AppState.Location.GetDistanceMeters(y.Mif);

                    if (xMIFDistance > yMIFDistance)
                    {
                        return 1;
                    }
                    else if (xMIFDistance < yMIFDistance)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        public struct TollUpdateData
        {
            /// <summary>
            /// Amounts are in whole cents and unsigned, while roadRunningPriceCents is a signed
            /// 32-bit value.
            /// </summary>
            public uint centsTotal;
            public uint centsExtra;
            public ushort roadID;
            public Int32 roadRunningPriceCents;
            public byte roadSettings;
            public string textDisplay;
            public int eventFlags;

            /// <summary>
            /// Values of eventFlags: 1 for a toll added (or enabled), 0 for one removed.
            /// </summary>
            public static class EventFlags
            {
                /// <summary>
                /// The only flag value named here; code tests eventFlags against this constant.
                /// </summary>
                public const int NewTollEvent = 1;
            }
        }
    }
}
