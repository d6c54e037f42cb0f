using System.Threading.Tasks;
using TaxiTabletUniversal.Core.Devices;

namespace TaxiTabletUniversal.Core.Centrodyne
{
    /// <summary>
    /// Watches a Centrodyne relay. The unit reports the relay in the frame the top light
    /// controller switches it with: STX, 0x04, the state, ETX, where state 1 is on and 9 is off.
    /// Each change of state runs OnAction or OffAction once; a repeated report runs nothing.
    /// </summary>
    public abstract class CentrodyneRelayMonitor : BasicSerialDevice<string>
    {
        private const byte STX = 2;
        private const byte RelayFrame = 4;
        private const byte ETX = 3;
        private const byte RelayOn = 1;
        private const byte RelayOff = 9;

        private bool? _RelayOn;

        protected CentrodyneRelayMonitor()
            : base(false)
        {
        }

        public bool? IsRelayOn => _RelayOn;

        protected abstract void OnAction();

        protected abstract void OffAction();

        /// <summary>
        /// The relay unit never answers a request, so the bound port is the verification.
        /// </summary>
        protected override void OnSerialIOBound()
        {
            IsVerified = true;
        }

        /// <summary>
        /// Bytes before an STX, and frames that are not relay frames, are skipped; a frame not yet
        /// complete is left in the buffer.
        /// </summary>
        protected override bool TryVerifyInboundMessage(byte[] buffer, ref int startIndex, int stopIndex, out string message)
        {
            message = null;
            while (startIndex < stopIndex)
            {
                if (buffer[startIndex] != STX)
                {
                    startIndex++;
                    continue;
                }
                if (stopIndex - startIndex < 4)
                    return false;
                byte state = buffer[startIndex + 2];
                if (buffer[startIndex + 1] == RelayFrame && buffer[startIndex + 3] == ETX && (state == RelayOn || state == RelayOff))
                {
                    message = state == RelayOn ? "on" : "off";
                    startIndex += 4;
                    return true;
                }
                startIndex++;
            }
            return false;
        }

        protected override ValueTask ExecuteMessageAsync(string message)
        {
            bool relayOn = message == "on";
            if (_RelayOn != relayOn)
            {
                _RelayOn = relayOn;
                if (relayOn)
                    OnAction();
                else
                    OffAction();
            }
            return default;
        }
    }
}
