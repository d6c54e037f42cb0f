/*
 * Turns a serial text stream into meter on and off events for the job state. The serial layer
 * passes TryVerifyInboundMessage a byte range, which is decoded as UTF-8 and accepted whole once
 * it contains either configured fragment. ExecuteMessageAsync then sends off to
 * AppState.Jobs.TrySetMeterOff and on to SetMeterOn. An on that arrives within two seconds of the
 * last handled off is dropped. The IMeter commands do nothing here, and the low variant swaps the
 * two fragments so the same wire text has the opposite meaning.
 */
using System;
using System.Threading.Tasks;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.Devices
{
    public class LinkSpriteMeter : SerialDevice<string>, IMeter
    {
        #region Properties

        public override DeviceRole DeviceRoles
        {
            get { return _DeviceRoles; }
        }

        public override string DeviceName
        {
            get { return _DeviceName; }
        }
        #endregion

        #region Instance Variables

        protected string _DeviceName;

        protected string _MeterOnFragment;
        protected string _MeterOffFragment;

        private const double _MinimumMeterEventSeperationSeconds = 2;

        private DeviceRole _DeviceRoles = DeviceRole.WaitingMeter;
        /// <summary>
        /// Starts at DateTime.MinValue so that the first on after startup always passes the
        /// separation check.
        /// </summary>
        private DateTime _LastMeterVacantInvoke = DateTime.MinValue;

        #endregion

        #region Constructors

        public LinkSpriteMeter()
            : base(false,65536)
        {
            _DeviceName = "LinkSprite Meter (High)";

            _MeterOnFragment = "meter_on";
            _MeterOffFragment = "meter_off";
        }
        #endregion

        #region IMeter Members
        public void SetEnabled(bool isEnabled)
        {
            return;
        
        }

        public void SetHired()
        {
        }
        public void ResetVacant()
        {
            return;
        }

        public void PersistNullFareTrip()
        {
            return;
        }

        public string Model
        {
            get { return "LinkSprite"; }
        }

        public string SerialNumber
        {
            get { return ""; }
        }
        public string FirmwareVersion
        {
            get { return ""; }
        }
        public string TariffTableVersion
        {
            get { return ""; }
        }
        public string MeterSettings
        {
            get { return ""; }
        }
        public bool CanStartFromApp { get; set; }
        public void SetFixedPrice(int priceCents)
        {
        }
        public void ClearFixedPrice()
        {
        }
        public void SetExtras(System.Collections.Generic.IList<int> extrasCents)
        {
        }
        public void SetDiscount(int discountCents)
        {
        }
        public void SetTariff(int tariffNumber)
        {
        }
        public void OpenShift(int driverNumber, bool closePreviousShift)
        {
        }
        public void CloseShiftAndRetrieveShiftDetails()
        {
        }
        public void RequestCurrentShiftDetails()
        {
        }
        public void RequestDiagnosticShiftInformation()
        {
        }
        /// <summary>
        /// Returns false for every MeterSupport value, so any capability check against this meter
        /// finds nothing.
        /// </summary>
        public bool Supports(MeterSupport support)
        {
            return false;
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Marks the device as verified as soon as the serial port is bound, without exchanging any
        /// handshake.
        /// </summary>
        protected override void OnSerialIOBound()
        {
            IsVerified = true;
        }

        protected override bool TryVerifyInboundMessage(byte[] buffer, ref int startIndex, int stopIndex, out string message)
        {
            int length = stopIndex - startIndex;

            message = System.Text.Encoding.UTF8.GetString(buffer, startIndex, length);

            // On a match, moving startIndex to stopIndex consumes the whole decoded range. On no
            // match, startIndex is left alone, although message is still set.
            if (message.Contains(_MeterOffFragment) || message.Contains(_MeterOnFragment))
            {
                startIndex += length;
                return true;
            }

            return false;
        }

        protected override ValueTask ExecuteMessageAsync(string message)
        {
            // Off is tested first, so text that holds both fragments counts as off.
            if (message.Contains(_MeterOffFragment))
            {
                AppState.Jobs.TrySetMeterOff();
                _LastMeterVacantInvoke = DateTime.Now;
            }
            else if (message.Contains(_MeterOnFragment))
            {
                // For example, an off handled at 10.0 s and an on at 11.5 s give 1.5, which is not
                // above 2, so the on is ignored. An on at 12.5 s would start the meter.
                if ((DateTime.Now - _LastMeterVacantInvoke).TotalSeconds > _MinimumMeterEventSeperationSeconds)
                {
                    AppState.Jobs.SetMeterOn(MeterStartType.ExternalMeter);
                }
            }
        
			return default;
        }
        public void CancelMeterJob()
        {
        }
        #endregion
    }
    public class LinkSpriteMeterLow : LinkSpriteMeter
    {
        #region Constuctors
        public LinkSpriteMeterLow()
        {
            _DeviceName = "LinkSprite Meter (Low)";

            // The base constructor runs first and sets the high values. These lines then swap
            // them, so the text meter_off starts the meter and meter_on stops it.
            _MeterOnFragment = "meter_off";
            _MeterOffFragment = "meter_on";
        }
        #endregion
    }
}
