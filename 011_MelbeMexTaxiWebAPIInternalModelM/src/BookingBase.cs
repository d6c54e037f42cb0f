/*
 * Fields shared by full booking details and cover jobs, layered on the booking identifier and
 * request context.
 */
using MelbeMex.Taxi.WebAPI.Core.Model;
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingBase : BookingIdentifierContext
    {
        public NameIdentifierAlias[] Conditions { get; set; }
        public int RingbackCount { get; set; }
        public int Grading { get; set; }
        /// <summary>
        /// The requested time is held twice, as UTC and as local time, and neither one is derived
        /// from the other here.
        /// </summary>
        public DateTime RequestedTimeUTC { get; set; }
        public DateTime RequestedTimeLocal { get; set; }
        public bool IsImmediate { get; set; }
        public int PAX { get; set; }
    }
}
