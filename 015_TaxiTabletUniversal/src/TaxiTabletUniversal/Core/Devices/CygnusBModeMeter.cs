using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// This driver polls the meter for its mode and journey state, maps the mode onto the app's
    /// meter on/off, and pushes fares to the current job while the meter is on.
    /// </summary>
    public class CygnusBModeMeter : BasicSerialDevice<CommandDataMessage>, IMeter
    {
        #region Constants
        public enum CygnusMeterModes
        {
            Off = 0,
            ForHire = 1,
            Hired = 2,
            Stopped = 3,
            Total = 4,
            /// <summary>
            /// NotSet is the starting value, so the first real mode always counts as a change and
            /// fires the meter transition.
            /// </summary>
            NotSet = 193
        }
		
        private const byte _StartOfHeader = 0xF1;
        private const byte _StartOfTransmission = 0xF2;
        private const byte _ChecksumSeed = 0x55;

        // Outgoing
        private const byte _MeterRateRequest = 0xC2;                // Can be used by the MDT to request that a Fare Change announcement
        private const byte _MeterModeRequest = 0xC4;                // Can be used by the MDT to request the meter mode
        private const byte _TotalsRequest = 0xC5;                   // Can be user by the MDT in request the totals from the meter in the same way buttons work.  Useful if using te meter to act as the fare PB as well.
        private const byte _MdtAcknowledgement = 0xC6;              // This should basically echo the message back with CHK & ETX ie: F1 F2 ML C6 CHK ETX
        private const byte _MdtType = 0xC7;                         // Basically just informs the meter what device is running back - don't really need to bother sending.
        private const byte _EnhancedJourneyRequest = 0xCA;          // Can be used by the MDT to request what state in the meter state machine the unit is.  One essentually polls this to receive the meter stop distance and time.
        private const byte _MeterInformationRequest = 0xCB;         // This is used to request that the meter sends back information about itself - serial number, firmware versions, cab number and driver number.
        private const byte _BootloaderRequestMessage = 0xCC;        // Used to send the meter into bootlader mode.
        private const byte _MdtStatusMessage = 0xCE;                // Tells the meter what the mdt is doing - could be used to display the app state (off, waiting, on job) on the meter.
        private const byte _CalibrationRequest = 0xC8;

        // Incoming
        private const byte _MeterRate = 0xC2;                        // This is the reply from the meter with the current fare rate.
        private const byte _MeterMode = 0xC4;                        // The meter responds to a mode request with the mode.
        private const byte _MdtTypeAcknowledgement = 0xC6;           // This should simply echo the message sent.
        private const byte _MeterOff = 0xC7;                         // THe meter sends the off packed to indicate that it is no longer talking i.e. it has complete a shift.
        private const byte _EnhancedJourneyMessage = 0xCA;           // THe meter response to the Enhanced Journey Request - second bye is 1=Off, 3=Hired, 4=Total/Sumary Mode.
        private const byte _MeterInformationMessage = 0xCB;          // The Meter send this if the button is pressed on the meter or the Meter Information Request is sent.
        private const byte _ButtonPressMessage = 0xCD;               // The Meter sends this when it gets a Totals request and the data segment is from the erequest.
        private const byte _MeterSerialNumberMessage = 0xC1;         // Currently unused.
        private const byte _MeterCalibrationMessage = 0xC8;          // This messages is used to get into calibration mode by the controller.  Currently not implemented.

       
        /// <summary>
        /// This value is declared here but no code in this class reads it.
        /// </summary>
        private const double _EventResetSeconds = 5;

        #endregion Constants


        #region Fields

        PCLTimer _PollTimer;
        List<byte> incomingMessage;
        DeviceRole _DeviceRoles = DeviceRole.AutoFareProvider;
        DateTime _LastMeterOnEvent = DateTime.MinValue;
        DateTime _LastMeterOffEvent = DateTime.MinValue;
        CygnusMeterModes _currentMeterMode = CygnusMeterModes.NotSet;

        #endregion Fields

        #region Constructor

        public CygnusBModeMeter()
           : base(false)
        {
            _PollTimer = new PCLTimer(PollMeter, 1000);
            _PollTimer.Start(startImmediately: false, runOnce: false);
            
            incomingMessage = new List<byte>();
        }

        #endregion Constructor

        #region Properties

        public override DeviceRole DeviceRoles
        {
            get
            {
                return _DeviceRoles;
            }
        }

        public override string DeviceName => "Cygnus Meter Mode B";

        #endregion Properties

        #region IMeter Implementation

        public bool CanStartFromApp { get; set; }

        /// <summary>
        /// Nothing is sent unless someone is logged on. When for hire, only the plain mode is
        /// requested. Otherwise the enhanced journey request is sent, so fares can be read as well.
        /// </summary>
        void PollMeter()
        {
            if (AppState.Vehicle.IsLoggedOn)
            {
                if (CurrentMeterMode == CygnusMeterModes.ForHire)
                    SendMeterModeRequest();
                else
                    SendEnhancedJourneyDetailsRequest();
            }
        }


        public void SendEnhancedJourneyDetailsRequest()
        {
           
            SendDataToDevice(CreatePacket(_EnhancedJourneyRequest));
        }
        
        #region IMeter Members


        public void SetFixedPriceRateNumber(int rateNumber)
        {

        }

        public void SetEnabled(bool isEnabled)
        {

        }

        public void SetHired()
        {

        }

        public void ResetVacant()
        {

        }

        public void PersistNullFareTrip()
        {

        }

        public string Model
        {
            get { return "CygnusBModel"; }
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

        public void SetFixedPrice(int priceCents)
        {

        }

        public void ClearFixedPrice()
        {

        }

        public void SetExtras(IList<int> extrasCents)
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

        // No request to have the meter reflect info about the shift.
        public void RequestDiagnosticShiftInformation()
        {

        }

        public bool Supports(MeterSupport support)
        {
            return false;
        }
        #endregion

        #endregion IMeter Implementation

        #region BasicSerialDevice

        protected override void OnSerialIOBound()
        {
            IsVerified = true;
        }

        /// <summary>
        /// The frame is SOH, STX, ML, CMD, data, CHK, and its total length is ML + 3. A result of
        /// false with startIndex left on an SOH means "wait for more bytes".
        /// </summary>
        protected override bool TryVerifyInboundMessage(byte[] buffer, ref int startIndex, int stopIndex, out CommandDataMessage message)
        {
            // Some trim of excess SOH
            // process from the front
            if (startIndex > stopIndex)
            {
                startIndex = stopIndex;
            }

            // SOH +STX + ML + CMD + CHK + ETX
            while (startIndex < stopIndex && buffer[startIndex] != _StartOfHeader)
            {
                startIndex++;
            }

            int length = stopIndex - startIndex;
            if (length < 5)
            {
                // no hope with less than this
                message = null;
                return false;
            }

            // A false SOH is stepped past by one byte, and the search starts again from there.
            if (buffer[startIndex + 1] != _StartOfTransmission)
            {
                // Start at next SOH
                startIndex++;
                return TryVerifyInboundMessage(buffer, ref startIndex, stopIndex, out message);
            }


            // ML counts the command byte, the data and the checksum. ML 2 means no data: a 5-byte
            // frame.
            int messageLength = buffer[startIndex + 2];
            int totalLength = messageLength + 3;

            if (length < totalLength)
            {
                message = null;
                return false;
            }
            // verfiy the rest of the buffer and then return from there.
            if (ComputeChecksum(buffer, startIndex) != buffer[startIndex + totalLength - 1])
            {
                // Start at next SOH
                startIndex++;
                return TryVerifyInboundMessage(buffer, ref startIndex, stopIndex, out message);
            }

            byte command = buffer[startIndex + 3];

            // An ML below 2 would make this negative, and array creation would throw.
            int dataSegmentLength = ((int)messageLength) - 2;
            byte[] dataSegment = new byte[dataSegmentLength];
            if (dataSegmentLength > 0)
                Array.Copy(buffer.ToArray(), startIndex + 4, dataSegment, 0, dataSegmentLength);

            message = new CommandDataMessage { Command = command, DataSegment = dataSegment };

            // No issues, move to next message.
            startIndex += totalLength;
            return true;
        }

        protected override ValueTask ExecuteMessageAsync(CommandDataMessage message)
        {
            // Replies are sorted by their command byte. The mode reply is matched by the request
            // constant, which has the same value.
            switch (message.Command)
            {
                case _TotalsRequest:
                case _MdtType: // Response from MdtType?
                    ParseTotalsRequestMessageResponse(message.DataSegment);
                    break;
                case _MeterModeRequest:
                    ParseMeterModeMessage(message.DataSegment);
                    break;
                case _EnhancedJourneyMessage:
                    ParseEnhancedJourneyMessage(message.DataSegment);
                    break;
                default:
                    break;
            }

			return default;
		}
        
        private void SendFareRequest()
        {
            var command = _TotalsRequest;
            SendDataToDevice(CreatePacket(command));
        }

        private void SendMeterModeRequest()
        {
            var command = _MeterModeRequest;
            SendDataToDevice(CreatePacket(command));
        }

        private void ParseMeterModeMessage(byte[] data)
        {
            // An empty data segment leaves the current mode unchanged.
            if (data.Length == 0)
                return;

            // The raw byte is cast straight to the enum. A value outside the named members still
            // counts as a change, but no transition case runs for it.
            CurrentMeterMode = (CygnusMeterModes)(int)data[0];
        }

        private void ParseTotalsRequestMessageResponse(byte[] data)
        {
            if (data.Length == 0)
                return;

            // Fares are applied only during a live metered trip, so stray totals never touch a job
            // that is not on the meter.
            if (AppState.Vehicle.IsLoggedOn && AppState.Jobs.IsMeterOn)
            {
                int totalFareCents = 0;

                // Each value is two bytes, whole units and then cents. Bytes 12 and 34 give 1234
                // cents. Byte 2 is skipped.
                if (data.Length > 0)
                    totalFareCents += (100 * data[0]);

                if (data.Length > 1)
                    totalFareCents += data[1];

                short totalExtrasCents = 0;

                // The most this can reach is 255*100 + 255 = 25755, which fits in a short.
                if (data.Length > 3)
                    totalExtrasCents += (short)(100 * data[3]);

                if (data.Length > 4)
                    totalExtrasCents += data[4];

                var fares = new MeterFares
                {
                    FareCents = (decimal)totalFareCents,
                    ExtrasCents = (decimal)totalExtrasCents
                };

                AppState.Jobs.TrySetCurrentJobFaresFromMeter(fares);
            }

        }
       
        private void ParseEnhancedJourneyMessage(byte[] data)
        {
            if (data.Length == 0)
                return;

            // Only the low nibble carries the mode. The high bits are ignored.
            var rawMode = (byte)(data[0] & 0x0F);

            // Setting the mode here may call SetMeterOn or TrySetMeterOff before the fare check
            // below, so that check sees the updated meter state.
            CurrentMeterMode = rawMode switch
            {
                1 => CygnusMeterModes.Off,
                4 => CygnusMeterModes.ForHire,
                6 => CygnusMeterModes.Hired,
                7 => CygnusMeterModes.Stopped,
                8 => CygnusMeterModes.Total,
                _ => CygnusMeterModes.NotSet
            };

            // No fares are sent while for hire. Zero values are skipped below, so an empty reply
            // never clears a fare already set.
            if (AppState.Vehicle.IsLoggedOn && AppState.Jobs.IsMeterOn && CurrentMeterMode != CygnusMeterModes.ForHire)
            {
                int totalFareCents = 0;

                // The fare is a 4-byte int at offset 1 and the extras a 2-byte short at offset 5,
                // read in the host's byte order by BitConverter.
                if (data.Length > 4)
                    totalFareCents = BitConverter.ToInt32(data, 1);

                short totalExtrasCents = 0;

                if (data.Length > 6)
                    totalExtrasCents = BitConverter.ToInt16(data, 5);

                if (totalFareCents > 0 || totalExtrasCents > 0)
                {
                    var fares = new MeterFares
                    {
                        FareCents = (decimal)totalFareCents,
                        ExtrasCents = (decimal)totalExtrasCents
                    };

                    AppState.Jobs.TrySetCurrentJobFaresFromMeter(fares);
                }
            }
        }

        private byte[] CreatePacket(byte command, byte[] dataSegment = null)
        {
            int dataSegmentLength = dataSegment != null ? dataSegment.Length : 0;
            // The 5 fixed bytes are SOH, STX, ML, CMD and CHK. ML is the data length plus 2, which
            // is why Convert.ToByte throws above 253 bytes of data.
            int packetLength = 5 + dataSegmentLength;
            byte[] packet = new byte[packetLength];
            packet[0] = _StartOfHeader;
            packet[1] = _StartOfTransmission;
            packet[2] = Convert.ToByte(dataSegmentLength + 2);

            if (dataSegmentLength > 0)
            {
                Array.Copy(dataSegment, 0, packet, 3, dataSegmentLength);
            }

            packet[packet.Length - 2] = command;
            // The checksum is computed last, once every byte it covers is in place.
            packet[packet.Length - 1] = ComputeChecksum(packet, 0);

            return packet;
        }

        /// <summary>
        /// The checksum adds ML bytes starting at the ML byte onto a 0x55 seed, with byte
        /// wraparound, then takes the two's complement. For C4 with no data: 0x55+0x02+0xC4 wraps
        /// to 0x1B, which gives 0xE5.
        /// </summary>
        private byte ComputeChecksum(IList<byte> bytes, int startIndex)
        {
            byte messageLength = bytes[startIndex + 2];
            byte checksum = _ChecksumSeed;

            // Start at the command.
            for (int index = 0; index < messageLength; index++)
            {
                checksum += (byte)bytes[startIndex + index + 2];
            }

            checksum = (byte)((~(byte)(checksum) & 0xFF) + 1);
            return checksum;
        }


        #endregion BasicSerialDevice

        #region Unbilled Trip

        public void CancelMeterJob()
        {
            
        }
        #endregion

        private CygnusMeterModes CurrentMeterMode
        {
            get { return _currentMeterMode; }
            set
            {
                // Transitions fire only on a change, so repeated polls of the same mode do not
                // restart or stop the meter.
                if (_currentMeterMode == value)
                    return;

                _currentMeterMode = value;

                switch (_currentMeterMode)
                {
                    case CygnusMeterModes.Off:
                    // For hire is also treated as meter off, so ending a hire turns the app meter
                    // off.
                    case CygnusMeterModes.ForHire:
                        // Meter is off
                        AppState.Jobs.TrySetMeterOff(false, null);
                        break;
                    case CygnusMeterModes.Hired:
                        // Meter is on
                        AppState.Jobs.SetMeterOn(MeterStartType.ExternalMeter, 0, false, null, false, null, null, 0);
                        break;
                    // Stopped and Total leave the app meter as it is. A stopped trip stays on the
                    // meter until the mode becomes Off or ForHire.
                    case CygnusMeterModes.Stopped:
                        break;
                }
            }
        }
    }
}
