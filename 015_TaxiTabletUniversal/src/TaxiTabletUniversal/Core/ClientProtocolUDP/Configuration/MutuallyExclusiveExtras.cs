/*
 * Holds a group name and a list of extra IDs; both start empty rather than null.
 */
using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.ClientProtocolUDP.Configuration
{
    public class MutuallyExclusiveExtras
    {
        public string GroupName { get; set; } = string.Empty;
        public List<int> ExtraIDs { get; set; } = new List<int>();
    }
}
