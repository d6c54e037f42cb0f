using System;
using System.Globalization;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// The dispatch endpoint written as a username and password, for builds set up through the
    /// setup screen's credential fields. Both are typed on the lower-case alphanumeric keypad
    /// (letters, digits, '-' and '.'):
    /// the username is the server's host name or IPv4 address, e.g. "dispatch.example.com";
    /// the password is the port and the asset ID in decimal joined by '-', e.g. "3000-1234".
    /// </summary>
    public static class StoreFriendlyEncoding
    {
        private const char PortAndAssetIDSeparator = '-';

        public static bool TryDecodeNetworkAddress(string text, out string address)
        {
            var hostNameType = Uri.CheckHostName(text);
            address = hostNameType == UriHostNameType.Dns || hostNameType == UriHostNameType.IPv4 ? text : "";
            return address.Length > 0;
        }

        /// <summary>
        /// A zero port or asset ID is refused, as the setup screen counts either as not set.
        /// </summary>
        public static bool TryDecodePortAndAssetID(string text, out ushort port, out uint assetID)
        {
            port = 0;
            assetID = 0;
            var parts = text.Split(PortAndAssetIDSeparator);
            return parts.Length == 2
                && ushort.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out port)
                && uint.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out assetID)
                && port > 0 && assetID > 0;
        }
    }
}
