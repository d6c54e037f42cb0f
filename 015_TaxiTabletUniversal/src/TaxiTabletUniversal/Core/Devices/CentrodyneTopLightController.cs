/*
 * Drives a top-light relay over a serial link and turns relay activity back into meter events. The
 * controller works out the relay state from AppState when logon status or the current job changes,
 * or when serial IO is bound, then sends one of two fixed frames. The monitor maps relay on and
 * off actions to SetMeterOn and TrySetMeterOff on AppState.Jobs, with a short hold-off after each
 * off. The two classes share only AppState: the monitor writes the meter flag that the controller
 * reads.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using TaxiTabletUniversal.Core.Centrodyne;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Plugins;
using static TaxiTabletUniversal.Core.State.JobState;
using static TaxiTabletUniversal.Core.State.VehicleState;

namespace TaxiTabletUniversal.Core.Devices
{
    public class CentrodyneTopLightController : BasicSerialDevice<string>
    {
        public override DeviceRole DeviceRoles => DeviceRole.NONE;
        public override string DeviceName => "Top Light Controller";

        /// <summary>
        /// SwitchRelay writes these frames unchanged, and the off and on frames differ in one byte
        /// only.
        /// </summary>
        private readonly byte[] _SwitchRelayOffMessage = new byte[] { 2, 4, 9, 3 };
        private readonly byte[] _SwitchRelayOnMessage = new byte[] { 2, 4, 1, 3 };

        public CentrodyneTopLightController()
            : base(false)
        {
            // Dispose removes both subscriptions. Without that, AppState would keep this instance
            // reachable and its handlers firing.
            AppState.Vehicle.LogonStatusChanged += VehicleState_LogonStatusChanged;
            AppState.Jobs.CurrentJobChanged += JobState_CurrentJobChanged;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            AppState.Vehicle.LogonStatusChanged -= VehicleState_LogonStatusChanged;
            AppState.Jobs.CurrentJobChanged -= JobState_CurrentJobChanged;
        }

        /// <summary>
        /// Sends the current state as soon as the port is ready, so the light is correct even if no
        /// state event follows.
        /// </summary>
        protected override void OnSerialIOBound()
        {
            IsVerified = true;

            RefreshRelay();
        }

        /// <summary>
        /// Inbound bytes are never accepted as a message, so ExecuteMessageAsync has no work to do.
        /// </summary>
        protected override bool TryVerifyInboundMessage(byte[] buffer, ref int startIndex, int stopIndex, out string message)
        {
            message = "";
            return false;
        }

        protected override ValueTask ExecuteMessageAsync(string message) => new ValueTask();

        private void VehicleState_LogonStatusChanged(object sender, (bool isLoggedOn, VehicleState.BaseLogonStatuses baseStatus, int terminalId) e)
        {
            RefreshRelay();
        }

        protected virtual void JobState_CurrentJobChanged(object sender, JobChangeData jobChangeData)
        {
            RefreshRelay();
        }

        protected void RefreshRelay()
        {
            // For example, logged on with the meter off gives on, while the meter on or being
            // logged off gives off.
            var switchOn = AppState.Vehicle.IsLoggedOn && !AppState.Jobs.IsMeterOn;
            SwitchRelay(switchOn);
        }

        private void SwitchRelay(bool switchOn)
        {
            SendDataToDevice(switchOn ? _SwitchRelayOnMessage : _SwitchRelayOffMessage);
        }
    }

    public class CentrodyneTopLightMonitor : CentrodyneRelayMonitor, IMeter
    {
        const double _MinimumMeterEventSeperationSeconds = 2.0;

        public override DeviceRole DeviceRoles => DeviceRole.METER;
        public override string DeviceName => "Top Light Monitor";

        DateTime _LastMeterVacantInvoke = DateTime.MinValue;

        public CentrodyneTopLightMonitor()
        {
        }

        protected override void OnAction()
        {
            // Ignores an on that comes within two seconds of the last off. An off at 10.0 s blocks
            // an on at 11.5 s but not one at 12.1 s. Starting from MinValue lets the first on
            // through.
            if ((DateTime.Now - _LastMeterVacantInvoke).TotalSeconds > _MinimumMeterEventSeperationSeconds)
                AppState.Jobs.SetMeterOn(MeterStartType.ExternalMeter);
        }

        protected override void OffAction()
        {
            AppState.Jobs.TrySetMeterOff();
            _LastMeterVacantInvoke = DateTime.Now;
        }

        #region IMeter

        /// <summary>
        /// These IMeter members are stubs. Commands do nothing, identity strings are empty and
        /// Supports always reports false.
        /// </summary>
        public void SetEnabled(bool isEnabled) { }
        public void SetHired() { }
        public void ResetVacant() { }

        public void PersistNullFareTrip() { }

        public string Model => "";

        public string SerialNumber => "";

        public string FirmwareVersion => "";

        public string TariffTableVersion => "";

        public string MeterSettings => "";

        public bool CanStartFromApp { get; set; }

        public void SetFixedPrice(int priceCents) { }

        public void ClearFixedPrice() { }

        public void SetExtras(System.Collections.Generic.IList<int> extrasCents) { }

        public void SetDiscount(int discountCents) { }

        public void SetTariff(int tariffNumber) { }

        public void OpenShift(int driverNumber, bool closePreviousShift) { }

        public void CloseShiftAndRetrieveShiftDetails() { }

        public void RequestCurrentShiftDetails() { }

        public void RequestDiagnosticShiftInformation() { }

        public bool Supports(MeterSupport support) => false;

        public void CancelMeterJob() { }

        #endregion
    }
}
