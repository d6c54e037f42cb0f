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
    /// This driver reacts to messages the meter sends by itself and sends no polls. Every frame
    /// received is acknowledged first.
    /// </summary>
    public class CygnusMeter : BasicSerialDevice<CommandDataMessage>, IMeter
    {
        #region Constants

        public enum CygnusMeterModes
        {
            Off = 0,
            ForHire = 1,
            Hired = 2,
            Stopped = 3,
            Total = 4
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
        /// This is the minimum gap between two accepted engage-start events, and between two
        /// engage-stop events. It stops repeated meter frames from starting or billing a job twice.
        /// </summary>
        private const double _EventResetSeconds = 5;

        #endregion Constants


        #region Fields

        DeviceRole _DeviceRoles = DeviceRole.AutoFareProvider;

        DateTime _LastMeterOnEvent = DateTime.MinValue;
        DateTime _LastMeterOffEvent = DateTime.MinValue;
        
        #endregion Fields

        #region Constructor

        public CygnusMeter()
           : base(false)
        {
           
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

        public override string DeviceName => "Cygnus Meter";

        #endregion Properties

        #region IMeter Implementation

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
            get { return "Cygnus"; }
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
        /// This is the same framing as the B-mode parser: the total length is ML + 3, and the
        /// search moves on one byte after a bad STX or checksum.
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

            if (buffer[startIndex + 1] != _StartOfTransmission)
            {
                // Start at next SOH
                startIndex++;
                return TryVerifyInboundMessage(buffer, ref startIndex, stopIndex, out message);
            }


            // An ML below 2 makes the data length negative, and the array creation below throws.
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
            // The acknowledgement goes out before any handling, and it is sent for unknown
            // commands too.
            SendAcknowledgement();
            switch (message.Command)
            {
                case _EnhancedJourneyMessage:
                    ParseEnhancedJourneyMessage(message.DataSegment);
                    break;
                case _MeterInformationMessage:
                    ParseMeterInformationMessage(message.DataSegment);
                    break;
                case _MdtStatusMessage:
                    SendMdtStatus();
                    break;
                case _MeterSerialNumberMessage:
                    break;
                case _MeterRate:
                    break;
                case _MeterMode:
                    break;
                case _TotalsRequest:
                    break;
                case _MdtTypeAcknowledgement:
                    break;
                case _MeterOff:
                    break;
                case _MeterCalibrationMessage:
                    break;
                case _ButtonPressMessage:
                    break;
            }

			return default;
		}
        
        private void SendFareRequest()
        {
            var command = _TotalsRequest;
            SendDataToDevice(CreatePacket(command));
        }

        /// <summary>
        /// The most active state wins: meter on beats on job, which beats logged on.
        /// </summary>
        private void SendMdtStatus()
        {
            byte currentStatus = 0x00; // Sign off
            if (AppState.Jobs.IsMeterOn)
                currentStatus = 0x03; // on meter

            else if (AppState.Jobs.IsOnJob)
                currentStatus = 0x02; // on job

            else if (AppState.Vehicle.IsLoggedOn)
                currentStatus = 0x01; // waiting

            // The segment is 4 bytes, and only the first is set. The rest stay zero.
            var dataSegment = new byte[4];
            dataSegment[0] = currentStatus;
            SendDataToDevice(CreatePacket(_MdtStatusMessage, dataSegment));
        }
        
        private void ParseEnhancedJourneyMessage(byte[] data)
        {
            // Anything shorter than 24 bytes is dropped whole, so the fixed reads at offsets 1 to
            // 6 below always stay in range.
            if (data.Length < 24)
                return;

            var reasonCode = (data[0] & 0x0F);

            switch (reasonCode)
            {
                // Normal
                case 0:
                // Fare Reset
                case 1:
                // Shift Closed. The following meter code has been recognised: 905
                case 2:
                // Power restored                
                case 3:
                    break;
        
                // Meter Power On
                case 4:
                    // Will be the vacant meter - do nothing
                break;

                // Fare Key - Means the vacant/meter mode was turned on?
                case 5:
                break;

                // Engage Start
                case 6:
                    // This starts the meter only when logged on and not already metering, and at
                    // most once per 5 seconds.
                    if (AppState.Vehicle.IsLoggedOn && !AppState.Jobs.IsMeterOn)
                    {
                        // The timestamp starts at MinValue, so the first event always passes this
                        // check.
                        if ((DateTime.Now - _LastMeterOnEvent).TotalSeconds > _EventResetSeconds)
                        {
                            _LastMeterOnEvent = DateTime.Now;
                            AppState.Jobs.SetMeterOn(MeterStartType.ExternalMeter, 0, false, null, useMeterFareForFixedPriceJobs: false, null, null, 0);
                        }
                    }

                    break;
        
                // Engage Stop
                case 7:             
                    // Fares are taken from the stop event, read as a host-order int at offset 1
                    // and a short at offset 5. This does not itself turn the meter off.
                    if (AppState.Vehicle.IsLoggedOn && AppState.Jobs.IsMeterOn)
                    {
                        if ((DateTime.Now - _LastMeterOffEvent).TotalSeconds > _EventResetSeconds)
                        {
                            _LastMeterOffEvent = DateTime.Now;
                            var totalFareCents = BitConverter.ToInt32(data, 1);
                            var totalExtrasCents = BitConverter.ToInt16(data, 5);
                            var fares = new MeterFares
                            {
                                FareCents = (decimal)totalFareCents,
                                ExtrasCents = (decimal)totalExtrasCents
                            };
                            AppState.Jobs.TrySetCurrentJobFaresFromMeter(fares);
                        }
                    }
                    break;

                // Meter key pressed?
                case 8:
                // Unused?
                case 9:
                    break;
            }
        }

        private void ParseMeterInformationMessage(byte[] data)
        {
            if (data.Length == 0)
                return;

            // Session state
            var sessionState = data[0];

            switch(sessionState)
            {
                // Only session state 1 turns the app meter off. The other values are ignored.
                case 1:
                    AppState.Jobs.TrySetMeterOff(false, null);
                    break;

                case 0:                
                case 2:                    
                case 3:                    
                case 4:
                    // not used?
                break;
            }
        }

        private void SendAcknowledgement()
        {
            SendDataToDevice(CreatePacket(_MdtAcknowledgement));
        }

        private byte[] CreatePacket(byte command, byte[] dataSegment = null)
        {
            int dataSegmentLength = dataSegment != null ? dataSegment.Length : 0;
            int packetLength = 5 + dataSegmentLength;
            byte[] packet = new byte[packetLength];
            packet[0] = _StartOfHeader;
            packet[1] = _StartOfTransmission;
            packet[2] = Convert.ToByte(dataSegmentLength + 2);

            if (dataSegmentLength > 0)
            {
                Array.Copy(dataSegment, 0, packet, 4, dataSegmentLength);
            }

            packet[3] = command;
            packet[packet.Length - 1] = ComputeChecksum(packet, 0);

            return packet;
        }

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
    }
}
