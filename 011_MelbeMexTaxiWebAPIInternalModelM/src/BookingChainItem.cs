/*
 * One link in a chain of bookings, holding neighbour links, a sequence, a pickup time, and pickup
 * and drop-off area data.
 */
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingChainItem
    {
        /// <summary>
        /// Every numeric field starts at -1, the time at DateTime.MinValue and the suburbs empty,
        /// so a field never assigned reads as one of these rather than as zero or null.
        /// </summary>
        public int Sequence { get; set; } = -1;
        public long BookingID { get; set; } = -1;
        public long PrevBookingChainID { get; set; } = -1;
        public long NextBookingChainID { get; set; } = -1;
        public DateTime PickUpTime { get; set; } = DateTime.MinValue;
        public string PickUpSuburb { get; set; } = String.Empty;
        public int PickUpAreaNumber { get; set; } = -1;
        public string DropOffSuburb { get; set; } = String.Empty;
        public int DropOffAreaNumber { get; set; } = -1;
    }
}
