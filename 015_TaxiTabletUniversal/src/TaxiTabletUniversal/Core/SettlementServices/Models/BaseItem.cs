/*
 * Common base for settlement messages: a fixed message version string plus optional shift and trip
 * ids.
 */
using System;

namespace TaxiTabletUniversal.Core.SettlementServices.Models
{
    public class BaseItem
    {
        public string MessageVersion => "1.0.12";

        public Guid? ShiftId { get; set; }

        public Guid? TripId { get; set; }
    }
}
