using System;
using System.Linq;
using System.Threading.Tasks;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.Devices
{
	/// <summary>
	/// Implements the older Centrodyne Z064 to control a relay.
	/// </summary>
	public class CentrodyneZ064 : BasicSerialDevice<byte[]>, ITxRx
	{
        /// <summary>
        /// The base constructor gets false here, as in both meter drivers. Subscribing in the
        /// constructor means the relay follows logon and job changes for as long as this instance
        /// exists.
        /// </summary>
        public CentrodyneZ064() : base(false)
        {
            AppState.Vehicle.LogonStatusChanged += VehicleState_LogonStatusChanged;
            AppState.Jobs.CurrentJobChanged += JobState_CurrentJobChanged;
        }

        /// <summary>
        /// The two handlers unsubscribed below are static AppState events. Unless they are removed,
        /// the state objects keep this device alive and keep sending relay commands to it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            AppState.Vehicle.LogonStatusChanged -= VehicleState_LogonStatusChanged;
            AppState.Jobs.CurrentJobChanged -= JobState_CurrentJobChanged;
        }


        // Commands
        private readonly byte[] _RelayOffRequest = new byte[4] { 0x02, 0x04, 0x09, 0x03 };
        private readonly byte[] _RelayOnRequest = new byte[4] { 0x02, 0x04, 0x01, 0x03 };
        private readonly byte[] _RelayStateRequest = new byte[4] { 0x02, 0x04, 0x06, 0x03 }; // This command is not currently used.

        // Responses
        private readonly byte[] _RelayOnResponse = new byte[4] { 0x02, 0x05, 0x09, 0x03 };
        private readonly byte[] _RelayOffResponse = new byte[4] { 0x02, 0x05, 0x01, 0x03 };

        private readonly byte[] _MonitorStateRequest = new byte[4] { 0x02, 0x07, 0x01, 0x03 };

        private readonly byte[] _MonitorOffResponse = new byte[4] { 0x02, 0x08, 0x09, 0x03 };
        private readonly byte[] _MonitorOnResponse = new byte[4] { 0x02, 0x08, 0x01, 0x03 };

        /// <summary>
        /// This inverts the relay logic, for wiring where the load is driven when the relay is off.
        /// </summary>
        private bool _IsActiveLow = false;

        public override DeviceRole DeviceRoles => DeviceRole.InputOutput;

		public override string DeviceName => "Z064";

		public IOConnectionHandler ConnectionHandler { get => TxRx?.ConnectionHandler; set { if (TxRx != null) TxRx.ConnectionHandler = value; } }
		public IOErrorHandler ErrorHandler { get => TxRx?.ErrorHandler; set { if (TxRx != null) TxRx.ErrorHandler = value; } }
		public IORxHandler RxHandler { get; set; }


        protected override void ApplyConfigurationParameters()
        {
            base.ApplyConfigurationParameters();

            // The relay is refreshed after ActiveLow is read, so the first command already uses
            // the configured polarity.
            _IsActiveLow = ParseBooleanParameter("ActiveLow");

            // Device needs to be reset each time its connection is verified/re-verified
            RefreshRelay();
        }

        public void TxBytes(byte[] data, byte channel = 0, WriteType writeType = WriteType.Text)
		{
			// The channel and writeType arguments are ignored. Data always goes out on channel 0
			// as WriteType.Text.
			TxRx?.TxBytes(data, 0, WriteType.Text);
		}

		protected override void OnSerialIOBound()
		{
			IsVerified = true;


            // Turn the relay on or off depending on the vehicle and meter state.
            RefreshRelay();
		}

		/// <summary>
		/// This has no framing. Whatever bytes have arrived are taken as one message and consumed,
		/// so a 4-byte response split across two reads becomes two messages that match nothing.
		/// </summary>
		protected override bool TryVerifyInboundMessage(byte[] buffer, ref int startIndex, int stopIndex, out byte[] message)
		{
			// This clamps startIndex so the length below can never be negative.
			if (startIndex > stopIndex)
				startIndex = stopIndex;

			int length = stopIndex - startIndex;
			message = new byte[length];
			Buffer.BlockCopy(buffer, startIndex, message, 0, length);
			startIndex += length;

			return length > 0;
		}

		protected override ValueTask ExecuteMessageAsync(byte[] message)
		{
			// Relay acknowledgements are dropped here. Only monitor responses and unrecognised
			// bytes go further.
			if (message.SequenceEqual(_MonitorOnResponse))
			{
				MonitorOnAction();
			}
			else if (message.SequenceEqual(_MonitorOffResponse))
			{
				MonitorOffAction();
			}
			else if (!message.SequenceEqual(_RelayOnResponse) && !message.SequenceEqual(_RelayOffResponse))
			{
				RxHandler?.Invoke(this, message, 0);
			}

			return default;
		}

		/// <summary>
		/// Do something when the monitor state is on - in this implementation nothing.
		/// </summary>
		protected virtual void MonitorOnAction()
		{
		}

		/// <summary>
		/// Do something when the monitor state is off - in this implementation nothing.
		/// </summary>
		protected virtual void MonitorOffAction()
		{
		}



        private void VehicleState_LogonStatusChanged(object sender, (bool isLoggedOn, VehicleState.BaseLogonStatuses status, int bitNumber) e)
            => RefreshRelay();

        // When the job is changed, ensure that the relays are normal
        protected virtual void JobState_CurrentJobChanged(object sender, JobState.JobChangeData jobChangeData)
        {
            // Any job change resends the relay state, whatever the change was.
            RefreshRelay();
        }


        protected void RefreshRelay()
        {
            // The relay is on only when logged on with the meter off, and ActiveLow flips that.
            // Logged on, meter off, ActiveLow false gives true (on). The same state with ActiveLow
            // true gives false.
            var result = (AppState.Vehicle.IsLoggedOn && !AppState.Jobs.IsMeterOn) ^ _IsActiveLow;
            SwitchRelay(result);
        }

        // Turn on/off pin
        private void SwitchRelay(bool switchOn)
        {
            // Set the relay
            SendDataToDevice(switchOn ? _RelayOnRequest : _RelayOffRequest);
        }
    }
}
