/*
 * Holds one trip's fare details; lists start empty and both GPS locations start as new objects.
 */
using System;
using System.Collections.Generic;

namespace ObdaZo.Messages {

    public class Fare {
        /// <summary>
        /// Defaults to construction time in local time, so an unset start and end give a near-zero
        /// duration.
        /// </summary>
        public DateTime StartTimeIso { get; set; } = DateTime.UtcNow.ToLocalTime();
        public DateTime EndTimeIso { get; set; } = DateTime.UtcNow.ToLocalTime();

        public string CurrencyCode { get; set; } = "AUD";
        public TripLocation PickUpGps { get; set; } = new ();
        public TripLocation DropOffGps { get; set; } = new ();
        public bool IsMetered { get; set; }
        public bool IsBooked { get; set; }

        /// <summary>
        /// Length of the trip
        /// </summary>
        public decimal MetersTravelled { get; set; }

        /// <summary>
        /// Whole cents as int, so 1234 means 12.34 in CurrencyCode.
        /// </summary>
        public int FareTotalAmountCents { get; set; }
        public int FlagFallAmountCents { get; set; }
        public int MeteredAmountCents { get; set; }
        public List<TripLocation> Waypoints { get; set; } = [];
        public List<TariffMessage> Tariffs { get; set; } = [];
    }
}
