/*
 * Immutable snapshot of the device's network state: the MAUI access level, connection profiles,
 * mobile network details, and whether Wi-Fi and mobile data are switched on.
 */
using Microsoft.Maui.Networking;
using System.Collections.Generic;

namespace TaxiTabletUniversal.Message.Entities
{
    public record ActiveNetwork
    {
        public required NetworkAccess NetworkAccess { get; init; }
        public required List<ConnectionProfile> Profiles { get; init; }
        public required MobileNetwork MobileNetwork { get; init; }
        public required bool IsWifiEnabled { get; init; }
        public required bool IsMobileDataEnabled { get; init; }
        /// <summary>
        /// True only for full internet access; other NetworkAccess values such as
        /// ConstrainedInternet or Local give false.
        /// </summary>
        public bool HasInternetConnection => NetworkAccess == NetworkAccess.Internet;
    }
}
