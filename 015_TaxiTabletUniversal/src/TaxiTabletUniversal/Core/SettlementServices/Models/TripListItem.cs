/*
 * Minimal entry holding one optional trip id for a message's Trips list.
 */
using System;

namespace TaxiTabletUniversal.Core.SettlementServices.Models
{
    public class TripListItem
    {
        public Guid? TripId { get; set; }
    }
}
