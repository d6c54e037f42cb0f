/*
 * Defines the trip message posted to the settlement service and its parts: shift identifiers, GPS
 * points, meter diagnostics, itemised amounts, payments and a list of trip ids. One TripItem is
 * queued per event and serialised whole, so nested objects and lists become nested JSON.
 */
using System;
using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.SettlementServices.Models
{
    public class ShiftItem
    {
        // DriverIvtServicesProvider.ShiftStatus.ivtShiftNumber or DriverIvtServicesProvider.ShiftAcknowledgement.ivtShiftNumber
        public string ShiftNumber { get; set; }

        // DriverIvtServicesProvider.ShiftStatus.timestampISO-8601 or DriverIvtServicesProvider.ShiftAcknowledgement.timestampISO-8601
        public DateTime? TimestampIso { get; set; }
    }

    public class TripGpsItem
    {
        /// <summary>
        /// The explicit names "lat" and "lon" are written as given rather than camel-cased.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("lat")]
        public double Latitude { get; set; }

        [Newtonsoft.Json.JsonProperty("lon")]
        public double Longitude { get; set; }

        // address or nearby place
        public string ShortDescription { get; set; }

        public DateTime? TimestampIso { get; set; }
    }

    /// <summary>
    /// The Action value also picks the log prefix when sending: "eos" gives a shift prefix built
    /// from ShiftId, and any other value gives a job prefix built from BookingId or TripNumber.
    /// </summary>
    public class TripItem : BaseItem
    {
        // Json output of
        // Semel integration: 
        //  - JobIvtServicesProvider.JobStarted.
        //  - JobIvtServicesProvider.JobCompleted.
        //  - JobIvtServicesProvider.JobRejected.
        //  - JobIvtServicesProvider.JobCancelled
        //  - JobIvtServicesProvider.JobUpdated
        // Compliax Integration
        // - AvServicesProvider.StiMessage.

        //shift_start
        //shift_end
        //job_start
        //job_stop
        //job_update
        //job_reject
        //job_cancel
        //job_end
        public string Action { get; set; }

        public string LorririaSystemId { get; set; }

        /// <summary>
        /// When BookingId is empty or starts with "-", the send log uses TripNumber instead; for
        /// example, a BookingId of "-1" falls back to TripNumber.
        /// </summary>
        public string BookingId { get; set; }

        public string TripNumber { get; set; }

        public string CarNumber { get; set; }

        public string DriverNumber { get; set; }

        public string DriverAppVersion { get; set; }

        // SharedName, Street, Summon, HiredCar
        public string TripType { get; set; }

        public int? TotalTripFareCents { get; set; }

        public decimal? TotalTripDistanceMeters { get; set; }

        public TripGpsItem TripStartLocation { get; set; }

        public TripGpsItem TripEndLocation { get; set; }

        public List<TripGpsItem> TripRoute { get; set; }

        /// <summary>
        /// Unlike the other lists here, MeterComponents and UpdatePayments are left out of the JSON
        /// when null; the other null lists are written as null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<MeterDiagnosticItem> MeterComponents { get; set; }

        public List<ItemisedItem> ItemisedTripAmounts { get; set; }

        public List<PaymentItem> Payments { get; set; }

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<PaymentItem> UpdatePayments { get; set; }

        public int? TotalMultiHireAmountCents { get; set; }

        // DriverIvtServicesProvider.JobStarted.PrepaidAmountCents
        public int? PrepaidAmountCents { get; set; }

        public object PaymentTerminal { get; set; }

        public ShiftItem ShiftStart { get; set; }

        public ShiftItem ShiftEnd { get; set; }

        /// <summary>
        /// Holds only trip ids, not nested trip messages.
        /// </summary>
        public IList<TripListItem> Trips { get; set; }
    }
}
