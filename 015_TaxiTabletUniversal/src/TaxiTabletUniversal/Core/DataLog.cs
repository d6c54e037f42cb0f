using System.Collections.Concurrent;
using System.Runtime.Serialization;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// The data the app sent and received in one calendar month (UTC): UDP bytes each way and
    /// the requests and bytes per web address.
    /// </summary>
    [DataContract]
    public class DataLog
    {
        [DataMember]
        public string YearMonth { get; set; } = GetYearMonth(DateTime.UtcNow);

        [DataMember]
        public long UdpToBase { get; set; }

        [DataMember]
        public long UdpFromBase { get; set; }

        [DataMember]
        public ConcurrentDictionary<string, WebDownloadDetail> HttpRequests { get; set; } = new ConcurrentDictionary<string, WebDownloadDetail>();

        public static string GetYearMonth(DateTime dateTime) => dateTime.ToString("yyyy-MM");
    }
}
