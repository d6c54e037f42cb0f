/*
 * Switches a serial relay from job state. On every current-job change it sends one of two fixed
 * four-byte commands, depending on whether the meter is on. Nothing is ever read back: inbound
 * verification always fails, execution does nothing, and the device counts as verified once serial
 * IO is bound.
 */
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices
{
    public class WingoneerRelayController : BasicSerialDevice<int>
    {
        public override DeviceRole DeviceRoles => DeviceRole.Meter;

        public override string DeviceName => @"Top Light Controller";

        private readonly byte[] _MeterOnMessage = new byte[] { 0xA0, 0x01, 0x01, 0xA2 };
        private readonly byte[] _MeterOffMessage = new byte[] { 0xA0, 0x01, 0x00, 0xA1 };

        public WingoneerRelayController() : base(useZ064: false)
        {
            AppState.Jobs.CurrentJobChanged += JobState_CurrentJobChanged;
        }

        protected override void OnSerialIOBound() => IsVerified = true;

        /// <summary>
        /// The device never sends data
        /// </summary>
        protected override bool TryVerifyInboundMessage(byte[] buffer, ref int startIndex, int stopIndex, out int message)
        {
            message = 0;
            return false;
        }

        protected override ValueTask ExecuteMessageAsync(int message) => ValueTask.CompletedTask;

        /// <summary>
        /// Sends on every change, even when the meter state has not changed.
        /// </summary>
        protected void JobState_CurrentJobChanged(object? sender, JobState.JobChangeData jobChangeData)
        {
            if (AppState.Jobs.IsMeterOn)
            {
                SendDataToDevice(_MeterOnMessage);
            }
            else
            {
                SendDataToDevice(_MeterOffMessage);
            }
        }
    }
}
