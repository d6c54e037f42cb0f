using Newtonsoft.Json;

namespace TaxiTabletUniversal.Core.SettlementServices.Models
{
    public class ItemisedItem
    {
        // tariff_set_id, base_fare, per_distance, per_overspeed, per_time, premium_time, peak_fare, minimum
        public string Code { get; set; }

        // internal tariff id
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Subcode { get; set; }

        /// <summary>
        /// A loosely typed value that is left out of the JSON when null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public object Value { get; set; }

        /// <summary>
        /// Holds whole cents.
        /// </summary>
        public int AmountCents { get; set; }
    }
}
