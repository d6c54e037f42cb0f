/*
 * On-approach report for one booking leg, with three booleans that name how it was triggered.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingOnApproachRequestData : BookingIdentifierContext
    {
        public int LegNumber { get; set; }
        /// <summary>
        /// The three trigger flags are independent, and nothing here prevents more than one from
        /// being true.
        /// </summary>
        public bool IsAutomatic { get; set; }
        public bool IsManual { get; set; }
        public bool IsSystem { get; set; }
    }

    public class BookingOnApproachResponseData : BookingStatus
    { }
}
