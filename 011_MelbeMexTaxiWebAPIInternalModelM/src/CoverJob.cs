/*
 * A booking offered as a cover job. It extends the base booking with tolerance, timing, area,
 * pickup, destination and payment fields.
 */
using MelbeMex.Taxi.WebAPI.Core.Model;
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class CoverJob : BookingBase
    {
        public int Tolerance { get; set; }
        public int ShowCoverTolerance { get; set; }
        public int PaybackCount { get; set; }
        public CoverJobFlags Flags { get; set; }
        public int TimerOffset { get; set; }
        /// <summary>
        /// AreaNumber is a string here, while BookingChainItem holds area numbers as int.
        /// </summary>
        public string AreaNumber { get; set; }
        public Address Pickup { get; set; }
        public Address Destination { get; set; }
        public NameIdentifierPair PaymentMethod { get; set; }
    }
}
