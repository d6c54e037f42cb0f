/*
 * One leg of a booking: its number, mode, requested time, address, customer contact and
 * on-approach settings.
 */
using MelbeMex.Taxi.WebAPI.Core.Model;
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingLocation
    {
        public int LegNumber { get; set; }
        public BookingLocationMode Mode { get; set; }
        /// <summary>
        /// As in BookingBase, the UTC and local times are stored separately rather than converted
        /// from each other.
        /// </summary>
        public DateTime RequestedDateUTC { get; set; }
        public DateTime RequestedDateLocal { get; set; }

        public Address Address { get; set; }

        public String CustomerName { get; set; }
        public String CustomerPhone { get; set; }

        /// <summary>
        /// On-approach settings come in three pairs, automatic, manual and system, each a switch
        /// with its own distance. This type does not fix the unit of the distance.
        /// </summary>
        public bool AutoOnApproach { get; set; }
        public int AutoOnApproachDistance { get; set; }
        public bool ManualOnApproach { get; set; }
        public int ManualOnApproachDistance { get; set; }
        public bool SystemOnApproach { get; set; }
        public int SystemOnApproachDistance { get; set; }
    }
}
