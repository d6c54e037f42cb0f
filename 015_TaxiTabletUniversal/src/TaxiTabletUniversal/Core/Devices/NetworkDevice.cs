using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Tablet notionally connected to G2 Server (14.4k equiv platform) via "base" (NOT 7PP or LCPP).
    /// </summary>
    public class NetworkDevice : Device
    {
        public override DeviceRole DeviceRoles
        {
            get { return DeviceRole.Base; }
        }

        public override string DeviceName
        {
            get { return AppState.Language.Network; }
        }

        /// <summary>
        /// Reports false while the UDP comms object does not exist yet, rather than throwing.
        /// </summary>
        public override bool IsConnected
        {
            get
            {
                if (AppState.CommsUdp == null)
                {
                    return false;
                }
                return AppState.CommsUdp.IsConnectedToBase;
            }
        }

        public override bool IsDisconnected
        {
            get { return !IsConnected; }
        }
    }
}
