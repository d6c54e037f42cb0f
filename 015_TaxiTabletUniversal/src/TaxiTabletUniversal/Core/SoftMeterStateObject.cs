/*
 * Bundles the soft meter's state for one job: a timestamp, location, job number, the stack of fare
 * components, set fare, special extras, a display flag and amounts in cents.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core
{
    public class SoftMeterStateObject
    {
        public DateTime SystemTime_UTC { get; set; }
        public GPSLocation GpsLocation { get; set; }
        public ulong JobNumber { get; set; }
        /// <summary>
        /// Because this is a ConcurrentStack, TryPeek returns the component pushed last.
        /// </summary>
        public ConcurrentStack<FareComponent> FareComponents { get; set; }
        public MeterSetFare SetFare { get; set; }
        /// <summary>
        /// Nullable, so having no extras (null) stays distinct from an empty array.
        /// </summary>
        public ImmutableArray<MeterSpecialExtra>? SpecialExtras { get; set; }
        public bool HideSoftmeterFareDisplay { get; set; }
        
        //All monetary amounts are always in cents for consistency
        public int ExtendedExtraCents { get; set; }
        public int ReturnToBoundaryFeeCents { get; set; }

        /// <summary>
        /// Stamps the current UTC time and creates an empty stack; the other reference properties
        /// stay null.
        /// </summary>
        public SoftMeterStateObject()
        {
            SystemTime_UTC = DateTime.UtcNow;
            FareComponents = new ConcurrentStack<FareComponent>();
        }

        /// <summary>
        /// Stores every argument as given; the fare-component stack is shared with the caller, not
        /// copied.
        /// </summary>
        public SoftMeterStateObject(DateTime systemTime_UTC, GPSLocation gpsLocation, ulong jobNumber, ConcurrentStack<FareComponent> fareComponents, MeterSetFare setFare, ImmutableArray<MeterSpecialExtra>? specialExtras, bool hideSoftmeterFareDisplay, int extendedExtraCents, int returnToBoundaryFeeCents)
        {
            SystemTime_UTC = systemTime_UTC;
            GpsLocation = gpsLocation;
            JobNumber = jobNumber;
            FareComponents = fareComponents;
            SetFare = setFare;
            SpecialExtras = specialExtras;
            HideSoftmeterFareDisplay = hideSoftmeterFareDisplay;
            ExtendedExtraCents = extendedExtraCents;
            ReturnToBoundaryFeeCents = returnToBoundaryFeeCents;
        }
    }
}
