/*
 * Data contract that holds an area rank number, a timer state and a timer period in seconds, each
 * member marked for DataContract serialization.
 */
using System.Runtime.Serialization;

namespace TaxiTabletUniversal.Core
{
    [DataContract]
    public class AutoDeplotState
    {
        [DataMember]
        public int AreaRankNumber { get; set; }

        [DataMember]
        public AutoDeplotTimerState TimerState { get; set; }

        [DataMember]
        public int TimerPeriodSecs { get; set; }
    }
}
