namespace TaxiTabletUniversal.Core.Entities.DataUsage
{
    /// <summary>
    /// Bytes one app package received and sent over one connectivity type in a report period.
    /// </summary>
    public class PackageDataUsage
    {
        public string Name { get; set; } = string.Empty;
        public ConnectivityType Connectivity { get; set; }
        public long RxBytes { get; set; }
        public long TxBytes { get; set; }
    }
}
