namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces
{
    /// <summary>
    /// Links a schedule to a road price. PricePercentage is in hundredths of a percent, so 1234
    /// means 12.34%.
    /// </summary>
    public interface ITollSchedulePrice
    {
        /// <summary>
        /// Overall number of bytes for this message (don't change value)
        /// </summary>
        ushort Size { get; set; }
        /// <summary>
        /// The unique ITollSchedulePrice ID
        /// </summary>
        ushort ID { get; set; }
        /// <summary>
        /// The unique ITollSchedule ID (ITollSchedule.ID) that this ITollSchedulePrice belongs to
        /// </summary>
        ushort ScheduleID { get; set; }
        /// <summary>
        /// The ITollRoad ID this ITollSchedulePrice is applied to
        /// </summary>
        ushort ObjectID { get; set; }
        /// <summary>
        /// The price of the ITollRoad in cents
        /// </summary>
        ushort PriceCents { get; set; }
        /// <summary>
        /// The percentage charged for the road (rounded to two decimal places, e.g. 1234 = 12.34%)
        /// </summary>
        uint PricePercentage { get; set; }
    }
}
