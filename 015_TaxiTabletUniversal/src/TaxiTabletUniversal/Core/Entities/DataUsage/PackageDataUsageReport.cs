using System;
using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.Entities.DataUsage
{
    /// <summary>
    /// One period's data usage: per package and connectivity, with mobile and Wi-Fi totals.
    /// Start and end are UTC.
    /// </summary>
    public class PackageDataUsageReport
    {
        public PeriodType Period { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public long TotalRxBytesMobile { get; set; }
        public long TotalTxBytesMobile { get; set; }
        public long TotalRxBytesWifi { get; set; }
        public long TotalTxBytesWifi { get; set; }
        public List<PackageDataUsage> Usages { get; set; } = new();
    }
}
