using TaxiTabletUniversal.Core.Devices;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// A device whose connection changed, and whether it is now connected.
    /// </summary>
    public class ConnectionSummary
    {
        public ConnectionSummary(IODevice device, bool isConnected)
        {
            Device = device;
            IsConnected = isConnected;
        }

        public IODevice Device { get; }

        public bool IsConnected { get; }
    }
}
