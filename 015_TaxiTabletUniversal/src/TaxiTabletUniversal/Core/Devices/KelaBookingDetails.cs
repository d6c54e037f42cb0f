/*
 * Holds one booking's details as plain settable properties: a numeric step-out order and three
 * string fields.
 */
using Newtonsoft.Json;

namespace TaxiTabletUniversal.Core.Devices
{
    public class KelaBookingDetails
    {
        public int StepOutOrder { get; set; }

        public string KelaBookingID { get; set; }

        public string CustomerName { get; set; }

        public string RFU { get; set; }
    }
}
