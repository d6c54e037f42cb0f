/*
 * Drives an external taxi meter over a serial link using escaped, flag-delimited and checksummed
 * packets, and keeps job state in step with it. Commands are built by CreatePacket and stored in
 * outstandingMessages keyed by time. CheckMessageQueue sends the oldest entry and the retry timer
 * resends it until an Ack with the same sequence number removes it. TryVerifyInboundMessage frames
 * incoming bytes and ExecuteMessageAsync handles them. After binding, an initialise exchange must
 * finish before meter-on and status data are used, because its reply supplies the key and token
 * that authenticate meter-on requests. A 5-second status poll also acts as a 16-second silence
 * watchdog.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Bridges the meter protocol to IMeter: BasicSerialDevice supplies raw bytes to
    /// TryVerifyInboundMessage and hands each framed DalvarixMessage to ExecuteMessageAsync, while
    /// outbound traffic goes through CreatePacket, the timestamp-ordered queue and
    /// SendDataToDevice.
    /// </summary>
    public class DalvarixMeter : BasicSerialDevice<DalvarixMessage>, IMeter
    {
        #region Constants
        /// <summary>
        /// Feedback value passed to enc_lfsr both for deriving the per-meter-type key and for the
        /// key stream used on tokens; tokens only decrypt correctly when the meter derives its
        /// stream from the same value.
        /// </summary>
        private const uint GENERIC_METER_ENCRYPTION_POLY = 0xF0000011;
        private const string EventName = nameof(DalvarixMeter);

        /// <summary>
        /// Framing: 0x7E opens and closes every frame; inside a frame any 0x7E or 0x1B byte is sent
        /// as 0x1B followed by the byte XOR 0x20, so a bare 0x7E can only be a frame boundary.
        /// </summary>
        private const byte _FrameFlag = 0x7E;
        private const byte _FrameEscape = 0x1B;
        private const byte _FrameEscapeMask = 0x20;

        /// <summary>
        /// An unescaped packet starts with _StartOfTransmission and ends with _EndOfTransmission;
        /// _Ack and _Nack take the command position at offset 1 instead of a normal command code.
        /// </summary>
        private const byte _StartOfTransmission = 0x01;
        private const byte _EndOfTransmission = 0x04;
        private const byte _Ack = 0x06;
        private const byte _Nack = 0x15;

        /// <summary>
        /// Command codes this device sends to the meter, placed at offset 1 of the packet by
        /// CreatePacket.
        /// </summary>
        private const byte _MDT_Meter_Meter_Initialize = 0xC0;
        private const byte _MDT_Meter_Meter_On_Enable = 0xC2;
        private const byte _MDT_Meter_Meter_Status_Request = 0xC4;
        private const byte _MDT_Meter_Set_Fixed_Price = 0xC6;
        private const byte _MDT_Meter_Set_Next_Rate = 0xC7;

        /// <summary>
        /// Command codes received from the meter; Initialize and Status share values with the
        /// outbound set, and ExecuteMessageAsync only ever compares them against inbound packets.
        /// </summary>
        private const byte _Meter_MDT_Meter_Initialize = 0xC0;
        private const byte _Meter_MDT_Meter_On_Request = 0xC1;
        private const byte _Meter_MDT_Meter_Off = 0xC3;
        private const byte _Meter_MDT_Meter_Status_Response = 0xC4;
        private const byte _Meter_MDT_Meter_Extra_Event = 0xC9;
        private const byte _Meter_MDT_Meter_Toll_Event = 0xCA;
        #endregion

        #region Initialization, Dispose, General Properties
        /// <summary>
        /// Timers are created stopped: OnSerialIOBound starts the 5-second status poll that calls
        /// RequestMeterStatus, and CheckMessageQueue starts the 1.5-second retry timer whenever it
        /// sends; the job-change subscription made here is removed in Dispose.
        /// </summary>
        public DalvarixMeter() : base(false)
        {
            this._NetworkAddressData = new NetworkAddressData(string.Empty, 0, string.Empty, string.Empty);
            outstandingMessages = new ConcurrentDictionary<DateTime, MeterQueueMessage>();

            this._SendStatusRequestTimer = new PCLTimer(RequestMeterStatus, 5000);
            this._RetryTimer = new PCLTimer(CheckRetries, 1500);

            AppState.Jobs.CurrentJobChanged += JobState_CurrentJobChanged;

            this.AddNetworkServiceTypeForDiscoveryAsync("_fwpmeter._tcp");
        }

        /// <summary>
        /// Retry tick: the timer is stopped under _sync so it cannot fire again mid-resend, then
        /// CheckMessageQueue resends the oldest entry and restarts the timer, so the timer only
        /// runs while something is waiting for an Ack.
        /// </summary>
        private void CheckRetries()
        {
            lock (this._sync)
            {
                _RetryTimer.Stop();
            }

            CheckMessageQueue();
        }

        /// <summary>
        /// The base class is disposed before the timers, and the CurrentJobChanged handler is
        /// removed last so AppState no longer calls into this instance after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Logger.LogInformation(EventName, "Dispose()", LogPriority.Low);

            base.Dispose(disposing);

            _RetryTimer.Dispose();
            _SendStatusRequestTimer.Dispose();

            AppState.Jobs.CurrentJobChanged -= JobState_CurrentJobChanged;
        }

        /// <summary>
        /// Flags value reporting both Unknown and Meter; returned unchanged by DeviceRoles.
        /// </summary>
        private DeviceRole _DeviceRoles = DeviceRole.Unknown | DeviceRole.Meter;
        public override DeviceRole DeviceRoles
        {
            get { return this._DeviceRoles; }
        }

        public override string DeviceName
        {
            get { return "Dalvarix Meter"; }
        }


        #endregion

        #region Connecting and Disconnecting

        /// <summary>
        /// Stops polling and retries so nothing is queued against a closed link, then
        /// SetEnabled(false) hands tolling and meter info announcements back to the application
        /// side.
        /// </summary>
        protected override void PreDisconnectAction()
        {
            base.PreDisconnectAction();

            this.StopTimers();
            this.SetEnabled(false);
        }

        /// <summary>
        /// Reads the optional DisableProtocol270 key: an empty value or "true" in any case with
        /// surrounding spaces (e.g. " TRUE ") sets the switch, any other value such as "false" or
        /// "0" clears it, and a missing key leaves the current setting alone.
        /// </summary>
        protected override void ApplyConfigurationParameters()
        {
            base.ApplyConfigurationParameters();
            if (_ConfigurationParameters.TryGetValue("DisableProtocol270", out string value))
            {
                _DisableProtocol270 = string.IsNullOrEmpty(value) || (value.Trim().ToLower() == "true");
                Logger.LogInformation(EventName, $"Setting _DisableProtocol270 to {_DisableProtocol270}", LogPriority.Low);
            }
        }

        /// <summary>
        /// False until an initialise response has been parsed into _LastMeterInfo, so status polls
        /// before that use the shorter non-270 layout.
        /// </summary>
        private bool MeterSupportsProtocol270 => _LastMeterInfo is not null && _LastMeterInfo.ProtocolVersion >= 270;
        /// <summary>
        /// The extended status layout and meter-reported on/off times are used only when the switch
        /// is off and the meter reported version 270 or higher; e.g. a meter answering 240 keeps
        /// the short layout even with the switch off.
        /// </summary>
        private bool UseProtocol270 => !_DisableProtocol270 && MeterSupportsProtocol270;

        /// <summary>
        /// The protocol 270 seems to work okay with the CTP3 meter now, but I provided a switch to switch it off if it needed turning off in the future
        /// </summary>
        private bool _DisableProtocol270; // A workaround for CTP3 meter ver 2.06 and earlier when used with a new unit and new configuration
        /// <summary>
        /// Version advertised in the initialise request: 270 unless the switch is set, then 240;
        /// unlike UseProtocol270 it does not depend on what the meter replied.
        /// </summary>
        private int _SupportedProtocolVersion => !_DisableProtocol270 ? 270 : 240;

        /// <summary>
        /// Queues a next-rate message with rate 0xFF and all flag bits clear, ahead of normally
        /// queued traffic.
        /// </summary>
        private void SendClearNextRate()
        {
            var message = new SetNextRateMessage(0xFF);
            SendMessageToDeviceViaQueueHighPriority(CreatePacket(_MDT_Meter_Set_Next_Rate, out var sequenceNumber, message.ToByte()), sequenceNumber, _MDT_Meter_Set_Next_Rate, $"clearnextrate");
        }

        /// <summary>
        /// Chooses what to push to the meter for the current job: a changed fixed price, a
        /// next-rate message for dispatched bookings, nothing for a street hail, or, with no job,
        /// either a pending driver fixed price or a clear of the next rate.
        /// </summary>
        private void PrepareMeterForJob(JobData currentJob)
        {
            if (currentJob != null)
            {
                // Only a changed price is resent: e.g. job fixed at 2500 cents while
                // _FixedPriceCents is 2500 sends nothing, whereas a job fixed at 3000 calls
                // SetFixedPrice(3000), which records the new value.
                if (currentJob.IsFixedPrice && currentJob.FixedPriceCents != _FixedPriceCents)
                {
                    SetFixedPrice(currentJob.FixedPriceCents); // SendFixedPrice is called inside SetFixedPrice
                }
                else if (!currentJob.IsFixedPrice)
                {
                    // Prepare the meter for a booking or SH

                    if (currentJob.IsDispatchedBooking)
                    {
                        // A job packet tariff fixes the rate and locks the driver out of changing
                        // it; e.g. TariffNumber 3 sends rate 3 with AllowDriverToChangeRate and
                        // AllowNullFare false, while no tariff sends rate 0 with both true.
                        int tariff = currentJob.JobPacket.IsTariffNumberPresent ? currentJob.JobPacket.TariffNumber : 0;
                        var message = new SetNextRateMessage((byte)tariff)
                        {
                            AllowDriverToChangeRate = tariff == 0,
                            AllowNullFare = tariff == 0,
                            IsBooking = currentJob.IsDispatchedBooking,
                            HOVFare = currentJob.JobPacket.HovSurchargePresent,
                            LuxuryFare = currentJob.JobPacket.LuxurySurchargePresent,
                            NoLevy = currentJob.JobPacket.NoLevyCharge,                         
                            Access = currentJob.JobPacket.WatSurchargePresent,
                        };
                        SendMessageToDeviceViaQueueHighPriority(CreatePacket(_MDT_Meter_Set_Next_Rate, out var sequenceNumber, message.ToByte()), sequenceNumber, _MDT_Meter_Set_Next_Rate, $"set next rate {message.ToString()}");
                    }

                    // Local fixed-price tracking is reset here without sending a clear, so for a
                    // street hail this branch sends nothing to the meter at all.
                    _IsFixedPriceSet = false;
                    _FixedPriceCents = 0;
                }
            }
            else
            {
                // With no job onboard, a fixed price the driver agreed in advance is converted to
                // cents using the current culture and sent; otherwise any next rate on the meter
                // is cleared.
                if (AppState.Vehicle.IsDriverFixedPricePending)
                {
                    int price = TaxiTabletUniversal.Money.DecimalToCents(AppState.Vehicle.PendingDriverFixedPrice, AppState.CurrentCulture);
                    this.SetFixedPrice(price);
                }
                else
                {
                    // Clear any in operation fixed price agreement
                    SendClearNextRate();
                    _IsFixedPriceSet = false;
                    _FixedPriceCents = 0;
                }
            }
        }

        /// <summary>
        /// Ignored until the device is verified, so job changes during connection or after a
        /// failure queue nothing; once verified, the first valid status response applies the
        /// current job anyway through _IsMeterConfiguredForJob.
        /// </summary>
        protected void JobState_CurrentJobChanged(object? sender, JobState.JobChangeData jobChangeData)
        {
            if (IsVerified && jobChangeData.ChangeReason != JobState.JobChangeReason.Unspecified)
            {
                var job = jobChangeData.Job;
                string logMessage;
                if (job != null)
                {
                    // These three reasons mean a different job became current, so the log names it
                    // as the new current job rather than as a change to the same job.
                    if (jobChangeData.ChangeReason == JobState.JobChangeReason.JobFinalized ||
                        jobChangeData.ChangeReason == JobState.JobChangeReason.JobRemoved ||
                        jobChangeData.ChangeReason == JobState.JobChangeReason.JobPromotedToCurrent)
                    {
                        logMessage = $"New Current Job is {(job.IsStreetHail ? "Street Hail" : "Booking")} {job.JobNumber}: reason = {jobChangeData.ChangeReason}";
                    }
                    else
                    {
                        logMessage = $"{(job.IsStreetHail ? "Street Hail" : "Booking")} {job.JobNumber} Changed: reason = {jobChangeData.ChangeReason}";
                    }
                }
                else
                {
                    logMessage = $"Job Changed: current job is null, reason = {jobChangeData.ChangeReason}";
                }
                Logger.LogInformation(EventName, logMessage, LogPriority.Low);

                // Only these reasons reconfigure the meter; any other non-Unspecified reason is
                // logged and nothing is sent.
                if (jobChangeData.ChangeReason == JobState.JobChangeReason.JobAccepted ||
                    jobChangeData.ChangeReason == JobState.JobChangeReason.JobFinalized ||
                    jobChangeData.ChangeReason == JobState.JobChangeReason.JobModified ||
                    jobChangeData.ChangeReason == JobState.JobChangeReason.JobRemoved ||
                    jobChangeData.ChangeReason == JobState.JobChangeReason.JobPromotedToCurrent)
                {
                    PrepareMeterForJob(job);
                }
            }
        }

        /// <summary>
        /// The flags are set to the inverse of isEnabled: while the meter is enabled the
        /// application stops doing its own tolling and meter info announcements, and disabling
        /// hands both back.
        /// </summary>
        public void SetEnabled(bool isEnabled)
        {
            // Only local functions are implemented
            AppState.Jobs.IsTollingEnabled = !isEnabled;
            AppState.Jobs.IsMeterInfoAnnouncementEnabled = !isEnabled;

            Logger.LogInformation(EventName, $"SetEnabled {isEnabled}", LogPriority.Low);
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

        #endregion

        #region IMeter Implementation

        /// <summary>
        /// These read from the last parsed initialise response and return empty before the first
        /// one; ResetLocalMeterState does not clear _LastMeterInfo, so values from a previous
        /// session remain until a new response is parsed.
        /// </summary>
        public string? Model => _LastMeterInfo != null ? _LastMeterInfo.MeterModel : string.Empty;

        public string? SerialNumber => _LastMeterInfo != null ? _LastMeterInfo.SerialNumber : string.Empty;

        public string? FirmwareVersion => _LastMeterInfo != null ? _LastMeterInfo.FirmwareVersion : string.Empty;

        public string? TariffTableVersion => _LastMeterInfo != null ? _LastMeterInfo.FareTableVersion : string.Empty;
        public string? MeterSettings => _LastMeterInfo != null ? _LastMeterInfo.MeterInformation : string.Empty;

        public bool CanStartFromApp { get; set; }

        /// <summary>
        /// The price is recorded after sending so PrepareMeterForJob can compare against it and
        /// skip resending an identical fixed price.
        /// </summary>
        public void SetFixedPrice(int priceCents)
        {
            SendFixedPrice(priceCents);
            _IsFixedPriceSet = true;
            _FixedPriceCents = priceCents;
        }

        /// <summary>
        /// A clear is sent only when this instance set a fixed price itself; the local record is
        /// reset in every case.
        /// </summary>
        public void ClearFixedPrice()
        {
            if (_IsFixedPriceSet)
            {
                SendClearNextRate();
            }
            _IsFixedPriceSet = false;
            _FixedPriceCents = 0;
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
            var result = false;

            return result;
        }

        #endregion

        #region Overridden Methods for sending and receiving data

        /// <summary>
        /// Order matters: local state is reset first (queue emptied, timers stopped, not
        /// initialised), then IsVerified is set so job changes and status replies are acted on,
        /// then the initialise request is queued and the status poll is started repeating.
        /// </summary>
        protected override void OnSerialIOBound()
        {
            this.ResetLocalMeterState();

            this.IsVerified = true;

            if (AppState.Vehicle.IsLoggedOn || AppState.CommsUdp.IsInOfflineMode)
            {
                SetEnabled(true);
            }

            RequestMeterInitialize();
            _SendStatusRequestTimer.Start(runOnce: false);
        }

        /// <summary>
        /// Finds one complete frame between two 0x7E flags, unescapes it and checks the length
        /// field, end byte and CRC; on a bad end byte or CRC it moves one byte on and tries again
        /// recursively, and on success advances startIndex past the frame.
        /// </summary>
        protected override bool TryVerifyInboundMessage(
            byte[] buffer,
            ref int startIndex,
            int stopIndex,
            [NotNullWhen(true)] out DalvarixMessage? message)
        {
            // Skips to a flag byte that is not directly followed by another flag, so the closing
            // flag of one frame and the opening flag of the next are treated as one boundary; e.g.
            // 7E 7E 01 stops on the second 7E.
            while ((buffer[startIndex] != _FrameFlag && startIndex < stopIndex) ||
                (startIndex + 1 < stopIndex && buffer[startIndex + 1] == _FrameFlag))
            {
                startIndex++;
            }

            // Scans forward from just after the opening flag for the closing flag, stopping at
            // stopIndex if none is found.
            int i = startIndex + 1;
            for (; i < stopIndex && buffer[i] != _FrameFlag; ++i)
            {
            }

            // No closing flag yet: the frame is incomplete, and startIndex is left on the opening
            // flag.
            if (buffer[i] != _FrameFlag)
            {
                message = null;
                return false;
            }

            // Length of the escaped body between the two flags, which Unescape may shorten.
            var length = i - startIndex - 1;
            var packet = new byte[length];

            Buffer.BlockCopy(buffer, startIndex + 1, packet, 0, length);
            packet = Unescape(packet);

            // Bodies shorter than 7 bytes are rejected before the length bytes at offsets 2 and 3
            // are read.
            if (packet.Length < 7)
            {
                message = null;
                return false;
            }

            // Big-endian data length from offsets 2 and 3; e.g. 00 0A gives 10 data bytes, so
            // packetLength is 18 (5 header, 10 data, 2 CRC, 1 end byte).
            var payloadLength = packet[2] << 8 | packet[3];

            var packetLength = payloadLength + 8;

            // The body is shorter than the length field claims, so no message is produced.
            if (packet.Length < packetLength)
            {
                message = null;
                return false;
            }

            // A wrong end byte means the flag was not a real frame start, so the search restarts
            // one byte further on rather than stalling on it.
            if (packet[packetLength - 1] != _EndOfTransmission)
            {
                startIndex += 1;
                return TryVerifyInboundMessage(buffer, ref startIndex, stopIndex, out message);
            }

            // The CRC sits big-endian just before the end byte and covers everything from the
            // start byte to the end of the data; e.g. an Ack packet of 8 bytes has its CRC at
            // offsets 5 and 6, computed over offsets 0 to 4.
            var crcRead = (ushort)((packet[packetLength - 3] << 8) | packet[packetLength - 2]);
            var crcCalculated = ComputeChecksum(
                packet,
                0,
                packetLength - 3);

            if (crcRead != crcCalculated)
            {
                startIndex += 1;
                return TryVerifyInboundMessage(buffer, ref startIndex, stopIndex, out message);
            }

            // Header layout after unescaping: command at offset 1, sequence number at offset 4,
            // data from offset 5.
            var command = packet[1];
            var sequenceNumber = packet[4];

            var dataSegmentLength = packet.Length - 5 - 3;
            var dataSegment = new byte[dataSegmentLength];
            Array.Copy(packet, 5, dataSegment, 0, dataSegmentLength);

            message = new DalvarixMessage
            {
                Command = command,
                ReceivedSequenceNumber = sequenceNumber,
                DataSegment = dataSegment,
            };

            startIndex += packetLength;
            return true;
        }

        /// <summary>
        /// Every message except Ack and Nack is acknowledged before it is handled, even when it
        /// later fails to parse or is ignored; Ack and initialise replies then remove queued
        /// messages with that sequence number, and exceptions are logged and never reach the
        /// caller.
        /// </summary>
        protected override ValueTask ExecuteMessageAsync(DalvarixMessage message)
        {
            try
            {
                if (message.Command == _Nack || message.Command == _Ack)
                {
                    Logger.LogInformation(EventName, $"Meter Rx {(message.Command == _Nack ? "Nack" : "Ack")}: [{message.ReceivedSequenceNumber.ToString("X")}]", LogPriority.Low);
                }
                else
                {
                    Logger.LogInformation(EventName, $"Meter Rx: [{message.ReceivedSequenceNumber.ToString("X")}], cmd = {message.Command.ToString("X")} : {BitConverter.ToString(message.DataSegment).Replace("-", " ")}", LogPriority.Low);
                }

                // Any received packet, including Ack and Nack, refreshes this time, which the
                // 16-second silence check in RequestMeterStatus reads.
                _LastMeterMessageReceivedUtc = DateTime.UtcNow;
                bool removeSentMessage = false;
                byte removeSentSequenceNumber = 0;

                if (message.Command != _Ack && message.Command != _Nack)
                {
                    SendAcknowledgement(message.ReceivedSequenceNumber);
                }

                switch (message.Command)
                {
                    case _Meter_MDT_Meter_Initialize:
                        {
                            // The response is built with the time stamped into the last initialise
                            // request, because the token inside it is decrypted with a key stream
                            // seeded from that time.
                            InitializeResponseMessage m = new InitializeResponseMessage(_LastInitRequest.InitDataTime);
                            if (m.Parse(message.DataSegment))
                            {
                                _LastMeterInfo = m;
                                _IsMeterInitialised = true;
                                // A successful parse makes the meter data available to the
                                // meter-on and status handlers and restarts the status poll timer.
                                _SendStatusRequestTimer.Restart(false);

                            }
                            // The reply carries the request's sequence number, so it removes the
                            // initialise request from the queue even when parsing fails, which
                            // stops further resends of that request.
                            removeSentMessage = true;
                            removeSentSequenceNumber = message.ReceivedSequenceNumber;
                        }
                        break;

                    case _Meter_MDT_Meter_On_Request:
                        {
                            // Meter-on requests are refused before initialisation because the key
                            // and clear token they are checked against come from _LastMeterInfo.
                            if (!_IsMeterInitialised)
                            {
                                Logger.LogWarning(EventName, "Ignore because we are not initialized yet");
                                break;
                            }

                            MeterOnRequestMessage moReq = new MeterOnRequestMessage(_LastMeterInfo.EncryptionKey);
                            // A request whose decrypted CRC does not match fails Parse and gets no
                            // reply at all.
                            if (moReq.Parse(message.DataSegment))
                            {
                                MeterOnEnableMessage moEnable = new MeterOnEnableMessage(moReq, _LastMeterInfo.EncryptionKey);
                                // The request's random value is echoed inside the encrypted reply.
                                moEnable.Random = moReq.Random;

                                // Permission is decided in order: driver logged on, vehicle
                                // allowed to start the meter, then the current job; no job, a job
                                // whose meter has not started, or a completed job all give
                                // Permitted.
                                if ((moReq.Token == _LastMeterInfo.HighClearToken))
                                {
                                    // grant meter on
                                    if (AppState.Vehicle.IsLoggedOn)
                                    {
                                        if (AppState.Vehicle.CanStartMeter)
                                        {
                                            if (AppState.Jobs.TryGetCurrentJob(out var currentJob))
                                            {
                                                if (!currentJob.IsMeterStarted)
                                                {
                                                    moEnable.MeterOnPermission = MeterOnEnableMessage.MeterOnPermissionType.Permitted;
                                                }
                                                else if (currentJob.IsComplete) // You can start a new fare, even if a hired fare isn't complete
                                                {
                                                    moEnable.MeterOnPermission = MeterOnEnableMessage.MeterOnPermissionType.Permitted;
                                                }
                                                else
                                                {
                                                    moEnable.MeterOnPermission = MeterOnEnableMessage.MeterOnPermissionType.DriverNotAllowedToStartNewFare;
                                                }
                                            }
                                            else
                                            {
                                                moEnable.MeterOnPermission = MeterOnEnableMessage.MeterOnPermissionType.Permitted;
                                            }
                                        }
                                        else
                                        {
                                            moEnable.MeterOnPermission = MeterOnEnableMessage.MeterOnPermissionType.DriverNotAllowedToStartNewFare;
                                        }
                                    }
                                    else
                                    {
                                        moEnable.MeterOnPermission = MeterOnEnableMessage.MeterOnPermissionType.DriverNotLoggedOn;
                                    }
                                }
                                else
                                {
                                    // A wrong token still gets a reply saying so, but the device
                                    // drops to unverified, the queue is emptied and a new
                                    // initialise is queued to obtain fresh tokens; the
                                    // high-priority reply queued next sorts ahead of that
                                    // initialise request.
                                    moEnable.MeterOnPermission = MeterOnEnableMessage.MeterOnPermissionType.InvalidToken;

                                    this.IsVerified = false;
                                    outstandingMessages.Clear();
                                    RequestMeterInitialize();
                                }

                                SendMeterOnEnable(moEnable);
                            }
                            break;
                        }
                    case _Meter_MDT_Meter_Off:
                        {
                            // A meter-off only ends a job whose meter was started by this external
                            // meter and is not yet finished; the meter's own on/off time is passed
                            // only under the 270 layout.
                            var mo = new MeterOffMessage();
                            if (mo.Parse(message.DataSegment))
                            {
                                Logger.LogInformation(EventName, $"_Meter_MDT_Meter_Off : {mo}");
                                if (AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.IsMeterStarted && currentJob.MeterStartMethod == MeterStartType.ExternalMeter && !currentJob.IsMeterFinished)
                                {
                                    var fares = CreateMeterFares(mo);

                                    AppState.Jobs.SetMeterSuppliedTariffOnCurrentJob(mo.MeterRate, 0);
                                    AppState.Jobs.UpdateMeterTripIDForCurrentJob(mo.MeterTripNumber);
                                    AppState.Jobs.TrySetMeterOff(false, fares, 0, UseProtocol270 ? mo.MeterOnOffDateTime : null);
                                }
                            }
                            break;
                        }
                    case _Meter_MDT_Meter_Status_Response: // MDT Meter_Status request & Slave change req
                        {
                            // MDT_Meter_Status_Response <== 0xC4
                            if (!this.IsVerified)
                                break;

                            // A new initialise is sent if none was ever requested, or if one sent
                            // earlier is still unanswered after more than 10 seconds; e.g.
                            // requested at 12:00:00 and still uninitialised when a status arrives
                            // at 12:00:11 gives 11 > 10, so it is resent.
                            if (!_IsMeterInitialiseRequested ||
                                (!_IsMeterInitialised && _LastInitRequest.InitDataTime > DateTime.MinValue && (DateTime.UtcNow - _LastInitRequest.InitDataTime).TotalSeconds > 10))
                            {
                                // We probably got out of step if we send an initialise while we are busy and timing out 
                                // just send another initialise request - we can drop it the next time it is this close to being sent.
                                RequestMeterInitialize();
                            }

                            // Status data is not applied before initialisation, though an
                            // initialise request may just have been queued above.
                            if (!_IsMeterInitialised)
                            {
                                Logger.LogWarning(EventName, "Ignore because we are not initialized yet");
                                break;
                            }

                            var msRes = new MeterStatusResponseMessage();
                            if (msRes.Parse(message.DataSegment))
                            {
                                // A valid status restarts the poll timer.
                                _SendStatusRequestTimer.Restart(true);

                                // While the external meter is running the current job, an off or
                                // not-for-hire status ends the meter with final fares, and any
                                // other status just updates tariff, trip id and running fares.
                                if (AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.IsMeterStarted && currentJob.MeterStartMethod == MeterStartType.ExternalMeter && !currentJob.IsMeterFinished)
                                {
                                    var fares = CreateMeterFares(msRes);
                                    if (msRes.MeterStatus == MeterStatusResponseMessage.MeterStatusType.MeterOff || msRes.MeterStatus == MeterStatusResponseMessage.MeterStatusType.MeterNotForHire)
                                    {
                                        Logger.LogInformation(EventName, "AppState.Jobs.TrySetMeterOff()", LogPriority.Low, new Dictionary<string, object?> { { "Data", $"Status: {msRes.MeterStatus}\nFares: {fares}" } });
                                        AppState.Jobs.SetMeterSuppliedTariffOnCurrentJob(msRes.MeterRate, 0);
                                        AppState.Jobs.UpdateMeterTripIDForCurrentJob(msRes.MeterTripNumber);
                                        AppState.Jobs.TrySetMeterOff(true, fares, 0, UseProtocol270 ? msRes.MeterOnOffDateTime : null);
                                    }
                                    else
                                    {
                                        AppState.Jobs.SetMeterSuppliedTariffOnCurrentJob(msRes.MeterRate, 0);
                                        AppState.Jobs.UpdateMeterTripIDForCurrentJob(msRes.MeterTripNumber);
                                        AppState.Jobs.TrySetCurrentJobFaresFromMeter(fares);
                                    }
                                }
                                else if (msRes.MeterStatus == MeterStatusResponseMessage.MeterStatusType.MeterOn || msRes.MeterStatus == MeterStatusResponseMessage.MeterStatusType.MeterStopped)
                                {
                                    if (AppState.Vehicle.CanStartMeter && !AppState.Jobs.IsMeterOn)
                                    {
                                        // Fares are built from this response before starting so
                                        // the new trip does not inherit values from a previous
                                        // one.
                                        var fares = CreateMeterFares(msRes); // Do it this fare or there may be left over data from a previous fare
                                        AppState.Jobs.SetMeterOn(MeterStartType.ExternalMeter, msRes.MeterRate, true, fares, true, UseProtocol270 ? msRes.MeterOnOffDateTime : null);
                                    }
                                }

                                // After each reset, job settings are pushed once on the first
                                // valid status while the vehicle may start the meter; later
                                // changes arrive through JobState_CurrentJobChanged.
                                if (!_IsMeterConfiguredForJob && AppState.Vehicle.CanStartMeter)
                                {
                                    _IsMeterConfiguredForJob = true;
                                    AppState.Jobs.TryGetCurrentJob(out var jobToPrepare);
                                    Logger.LogInformation(EventName, jobToPrepare != null ? $"Prepare meter for {(jobToPrepare.IsStreetHail ? "Street Hail" : "Booking")} {jobToPrepare.JobNumber}, job state = {jobToPrepare.JobStatus}" : "No jobs onboard, resetting the meter flags");
                                    PrepareMeterForJob(jobToPrepare);
                                }
                            }
                            break;
                        }
                    case _Meter_MDT_Meter_Extra_Event: // 0xC9
                        {
                            // Extras changes are forwarded only when the vehicle settings enable
                            // it and a job is current; the uint amounts are cast to int for the
                            // notification.
                            MeterExtraChangeEventMessage msExtraEvent = new MeterExtraChangeEventMessage();
                            if (msExtraEvent.Parse(message.DataSegment))
                            {
                                Logger.LogInformation(EventName, "MDT meter extras event", LogPriority.Low, new Dictionary<string, object?> { { "Data", msExtraEvent.ToString() } });
                                if (AppState.ConfigModules.VehicleSettings.MeterSettings.SendMeterExtrasChangedNotifications && AppState.Jobs.TryGetCurrentJob(out var currentJob))
                                {
                                    AppState.CommsUdp.SendMeterExtrasChangedNotification(
                                        currentJob.JobIndex,
                                        currentJob.JobNumber,
                                        msExtraEvent.ExtraName,
                                        (int)msExtraEvent.OldExtraChargeCents,
                                        (int)msExtraEvent.NewExtraChargeCents,
                                        (int)msExtraEvent.ExtrasTotalCents);
                                }
                            }
                            break;
                        }
                    case _Meter_MDT_Meter_Toll_Event: // 0xCA
                        {
                            // Toll events are forwarded for the current job, with the charge and
                            // total narrowed to ushort for SendTollEvent.
                            MeterTollEventMessage msTollEvent = new MeterTollEventMessage();
                            if (msTollEvent.Parse(message.DataSegment))
                            {
                                Logger.LogInformation(EventName, "MDT meter toll event", LogPriority.Low, new Dictionary<string, object?> { { "Data", msTollEvent.ToString() } });
                                if (AppState.Jobs.TryGetCurrentJob(out var currentJob))
                                {
                                    AppState.CommsUdp.SendTollEvent(msTollEvent.IsTollAdded, msTollEvent.TollName, (ushort)msTollEvent.TollChargeCents, (ushort)msTollEvent.TollsTotalCents, currentJob.JobIndex);
                                }
                            }
                            break;
                        }
                    case _Ack:
                        {
                            // Marks the acknowledged sequence number for removal from the send
                            // queue after the switch.
                            removeSentMessage = true;
                            removeSentSequenceNumber = message.ReceivedSequenceNumber;
                        }
                        break;
                    case _Nack: // Expected sometimes when the meter is out of step with us - don't log as a warning in the regular logs in this case.
                        {
                            // A Nack removes nothing, so the message stays queued and the next
                            // retry tick sends it again.
                            break;
                        }
                    default:
                        {
                            var cmd = message.Command.ToString("X");
                            // Unknown commands are logged with their data decoded as UTF-8 text.
                            var msg = Encoding.UTF8.GetString(message.DataSegment, 0, message.DataSegment.Length);

                            Logger.LogWarning(EventName, $"Received unhandled command from meter", LogPriority.Low, new Dictionary<string, object?> { { "Data", $"Command 0x{cmd} : {msg}" } });
                            break;
                        }
                }

                // Removal runs under the same lock as CheckMessageQueue so a resend cannot pick an
                // entry that is being removed; when other entries remain, the next one goes out on
                // the following retry tick, not immediately.
                lock (_sync)
                {
                    if (!outstandingMessages.IsEmpty && removeSentMessage)
                    {
                        // Remove all messages for the sequence number received, anything outstanding for this sequence 
                        // number is presumed lost, but is left in the queue and will likely time out and retry anyway 
                        // if not.
                        RemoveFromSendingQueue(removeSentSequenceNumber);

                        if (outstandingMessages.IsEmpty)
                        {
                            _RetryTimer.Stop();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "ExecuteMessage", ex);
            }

            return default;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Stops status polling and retries together.
        /// </summary>
        private void StopTimers()
        {
            _SendStatusRequestTimer.Stop();
            _RetryTimer.Stop();
        }

        /// <summary>
        /// Sets the last-received time to now so the 16-second silence check starts from a fresh
        /// grace period; the meter info, sequence counter and fixed-price record are kept.
        /// </summary>
        private void ResetLocalMeterState()
        {
            this.outstandingMessages.Clear();
            this._LastMeterMessageReceivedUtc = DateTime.UtcNow;
            this._IsMeterInitialised = false;
            this._IsMeterInitialiseRequested = false;
            this._IsMeterConfiguredForJob = false;
            this.StopTimers();
        }

        /// <summary>
        /// Copies the totals and the itemised extras, tolls and levies of a status or meter-off
        /// message into a new MeterFares, so each call starts from empty lists.
        /// </summary>
        private MeterFares CreateMeterFares(MeterStatusResponseBaseMessage meterStatusResponse)
        {
            var fares = new MeterFares
            {
                TotalDistanceMeters = meterStatusResponse.DistanceMeters,
                FareCents = meterStatusResponse.FareCents,
                ExtrasCents = meterStatusResponse.ExtrasCents,
                FlagFallCents = meterStatusResponse.FlagFallCents,
                TollCents = meterStatusResponse.TollsCents,

                // Fares from meters are already inclusive of any Tolls or Levies Anyway
                // That's why we don't add DashLevyCents into the equation here - in fact, this is also why
                // the meter can't automatically give us the "address entered" & "dash levy included" flags.
                // As far as I can make out, we don't get that data back from the meter even if we send it.

                LeviesCents = meterStatusResponse.LeviesCents
            };

            foreach (var extra in meterStatusResponse.ItemisedExtras)
            {
                fares.ItemisedExtras.Add(new ExtraInfo { Name = extra.Name, PriceCents = extra.PriceCents });
            }

            foreach (var tolls in meterStatusResponse.ItemisedTolls)
            {
                fares.ItemisedTolls.Add(new TollInfo { Name = tolls.Name, PriceCents = tolls.PriceCents });
            }

            foreach (var levy in meterStatusResponse.ItemisedLevies)
            {
                fares.ItemisedLevies.Add(new LevyInfo { Name = levy.Name, PriceCents = levy.PriceCents });
            }


            return fares;
        }

        /// <summary>
        /// Removes every queued entry carrying the sequence number; enumerating a
        /// ConcurrentDictionary while removing from it does not throw.
        /// </summary>
        private bool RemoveFromSendingQueue(byte sequenceNumber)
        {
            bool removed = false;

            foreach (KeyValuePair<DateTime, MeterQueueMessage> sendingItem in this.outstandingMessages)
            {
                if (sendingItem.Value.SequenceNumber == sequenceNumber && outstandingMessages.TryRemove(sendingItem.Key))
                {
                    removed = true;
                }
            }

            return removed;
        }

        /// <summary>
        /// The current time as key makes ordering by key first-in first-out; when the retry timer
        /// is idle nothing is in flight, so the message is sent straight away, otherwise it waits
        /// for an Ack or the next retry tick.
        /// </summary>
        private void SendMessageToDeviceViaQueue(byte[] message, byte sequenceNumber, byte messageType, string description)
        {
            DateTime key = DateTime.UtcNow;

            MeterQueueMessage packetMsg = new MeterQueueMessage(message, sequenceNumber, key, messageType, description);

            outstandingMessages.TryAdd(key, packetMsg);

            if (!_RetryTimer.IsRunning)
            {
                CheckMessageQueue();
            }

        }

        /// <summary>
        /// With a key one hour in the past, e.g. created at 10:00:01 it gets key 09:00:01, it sorts
        /// before every normal entry; if another message is in flight, the next retry tick sends
        /// this one instead of resending that.
        /// </summary>
        private void SendMessageToDeviceViaQueueHighPriority(byte[] message, byte sequenceNumber, byte messageType, string description)
        {
            // This will fool it into adding the message to the front
            DateTime key = DateTime.UtcNow - TimeSpan.FromHours(1);

            MeterQueueMessage packetMsg = new MeterQueueMessage(message, sequenceNumber, key, messageType, description);

            outstandingMessages.TryAdd(key, packetMsg);

            if (!_RetryTimer.IsRunning)
            {
                CheckMessageQueue();
            }
        }

        /// <summary>
        /// A queued packet with its sequence number and retry count; being a struct,
        /// CheckMessageQueue changes a copy and must store it back into the dictionary for the
        /// count to persist.
        /// </summary>
        private struct MeterQueueMessage
        {
            public MeterQueueMessage(byte[] data, byte sequenceNumber, DateTime key, byte messageType, string description = "")
            {
                this.Data = data;
                this.UtcLastSent = DateTime.MinValue;
                this.NumberOfRetries = 0;
                this.Description = description;
                this.SequenceNumber = sequenceNumber;
                this.MessageType = messageType;
                this.Key = key;
            }
            public byte[] Data;
            public DateTime UtcLastSent;
            public DateTime Key;
            public int NumberOfRetries;
            public string Description;
            public byte SequenceNumber;
            public byte MessageType;
        }

        /// <summary>
        /// Sends the entry with the smallest key and restarts the retry timer; an entry already
        /// sent four times is not sent again, and instead the device drops to unverified and the
        /// whole queue is discarded.
        /// </summary>
        private void CheckMessageQueue()
        {
            lock (_sync)
            {
                if (!outstandingMessages.IsEmpty)
                {
                    var msg = outstandingMessages.OrderBy(x => x.Key).First().Value;
                    // Trace: the first send makes the count 1 and ticks at 1.5, 3.0 and 4.5
                    // seconds make it 4, so at 6.0 seconds 4 > 3 and the link is given up after
                    // four transmissions.
                    if (msg.NumberOfRetries > 3)
                    {
                        this.IsVerified = false;
                        this.outstandingMessages.Clear();
                        // Clearing the requested flag makes the next handled status reply start a
                        // fresh initialise.
                        _IsMeterInitialiseRequested = false;
                        _RetryTimer.Stop();
                        return;
                    }

                    Logger.LogInformation(EventName, $"Meter Tx: [{msg.SequenceNumber.ToString("X")}], cmd = {msg.MessageType.ToString("X")} : {BitConverter.ToString(msg.Data.ToArray()).Replace("-", " ")}", LogPriority.Low);

                    SendDataToDevice(msg.Data);

                    msg.UtcLastSent = DateTime.UtcNow;
                    msg.NumberOfRetries += 1;

                    _RetryTimer.Start(runOnce: false);

                    // Writes the updated copy back under the same key so the retry count survives
                    // to the next tick.
                    this.outstandingMessages[msg.Key] = msg;
                }
            }
        }

        /// <summary>
        /// Acks bypass the queue: they are sent once, are never retried and echo the received
        /// sequence number instead of taking a new one.
        /// </summary>
        private void SendAcknowledgement(byte ackSequenceNumber)
        {
            var description = $"Meter Tx Ack: [{ackSequenceNumber.ToString("X")}]";
            Logger.LogInformation(EventName, description, LogPriority.Low);

            SendDataToDevice(CreateAckPacket(ackSequenceNumber));
        }

        private void SendFixedPrice(int fixedPriceCents)
        {
            // Whether the meter may add tolls and levies on top of the fixed price comes from the
            // vehicle meter settings; the message is queued ahead of normal traffic.
            var fixedPriceMessage = new SetFixedPriceMessage(fixedPriceCents)
            {
                AllowTolls = AppState.ConfigModules.VehicleSettings.MeterSettings.AddTollsToFixedPriceFares,
                AllowLevies = AppState.ConfigModules.VehicleSettings.MeterSettings.AddLeviesToFixedPriceFares,
            };
            SendMessageToDeviceViaQueueHighPriority(CreatePacket(_MDT_Meter_Set_Fixed_Price, out var sequenceNumber, fixedPriceMessage.ToByte()), sequenceNumber, _MDT_Meter_Set_Fixed_Price, $"set fixed price: {fixedPriceCents}");
        }

        /// <summary>
        /// A new request object is built each time, and CreatePacket calling ToArray stamps its
        /// InitDataTime, which the response is later decrypted with; meter-on and status handling
        /// pause until the reply because _IsMeterInitialised is cleared here.
        /// </summary>
        private void RequestMeterInitialize()
        {
            Logger.LogInformation(EventName, $"RequestMeterInitialize(): Supported Protocol Version = {_SupportedProtocolVersion}");
            _LastInitRequest = new MeterInitializeRequestMessage((short)_SupportedProtocolVersion);
            _IsMeterInitialised = false;
            SendMessageToDeviceViaQueue(CreatePacket(_MDT_Meter_Meter_Initialize, out var sequenceNumber, _LastInitRequest.ToArray()), sequenceNumber, _MDT_Meter_Meter_Initialize, "meter initialize request");
            _IsMeterInitialiseRequested = true;
        }

        /// <summary>
        /// High priority so the permission reply goes ahead of queued status polls.
        /// </summary>
        private void SendMeterOnEnable(MeterOnEnableMessage message)
        {
            Logger.LogInformation(EventName, $"SendMeterOnEnable", LogPriority.Low, new Dictionary<string, object?> { { "Data", message.MeterOnPermission.ToString() } });
            SendMessageToDeviceViaQueueHighPriority(CreatePacket(_MDT_Meter_Meter_On_Enable, out var sequenceNumber, message.ToByte()), sequenceNumber, _MDT_Meter_Meter_On_Enable, "meter on enable" + message.MeterOnPermission.ToString());
        }

        /// <summary>
        /// Runs on every status tick; the silence check comes first, so a meter that stopped
        /// answering is reset instead of polled again.
        /// </summary>
        private void RequestMeterStatus()
        {
            // E.g. last packet at 10:00:00 and a tick at 10:00:17 is 17 seconds > 16, so the local
            // state is reset and the device marked unverified.
            if ((DateTime.UtcNow -_LastMeterMessageReceivedUtc) > TimeSpan.FromSeconds(16))
            {
                var desc = $"no response from meter for > 16 seconds.resetting connection: message last received at {_LastMeterMessageReceivedUtc.ToString("yyyy-MM-ddTHH:mm:ss")}, now - {DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss")}";
                Logger.LogInformation(EventName, desc, LogPriority.Low);
                ResetLocalMeterState();
                IsVerified = false;
                return;
            }

            // Polls are only sent while verified; after the retry limit or a reset the ticks send
            // nothing.
            if (IsVerified)
            {
                var msg = new MeterStatusRequestMessage(UseProtocol270);

                if (AppState.Vehicle.IsLoggedOn)
                {
                    msg.LogonStatus = MeterStatusRequestMessage.LogonStatusType.LoggedOn;
                }
                else
                {
                    // Connection to base takes precedence over offline mode, and a unit that is
                    // neither connected nor offline also reports LoggedOff.
                    if (AppState.CommsUdp.IsConnectedToBase)
                        msg.LogonStatus = MeterStatusRequestMessage.LogonStatusType.LoggedOff;
                    else if (AppState.CommsUdp.IsInOfflineMode)
                        msg.LogonStatus = MeterStatusRequestMessage.LogonStatusType.OfflineMode;
                    else
                        msg.LogonStatus = MeterStatusRequestMessage.LogonStatusType.LoggedOff;
                }

                // Vehicle status, area and properties are filled only for the 270 layout, matching
                // MeterStatusRequestMessage.ToByte, which writes them only when built with that
                // flag.
                if (UseProtocol270)
                {
                    if (AppState.Vehicle.IsStandardPlotted)
                    {
                        msg.VehicleStatus = MeterStatusRequestMessage.VehicleStatusType.Plotted;
                        msg.AreaNumber = (ushort)AppState.Vehicle.PlottedAreaRankNumber;
                    }
                    else
                    {
                        if (AppState.Vehicle.IsGpsWorkAvailable)
                            msg.VehicleStatus = MeterStatusRequestMessage.VehicleStatusType.GPSAvailable;
                        else
                            msg.VehicleStatus = MeterStatusRequestMessage.VehicleStatusType.NotAvailableForWork;

                        // The area number is narrowed to ushort for the two-byte field.
                        msg.AreaNumber = (ushort)AppState.Location.Current.AreaRankNumber; // It is the GPS location according to the firmware docs
                    }

                    // Properties are sent only while logged on; VehicleID and DriverNumber always
                    // go, while SystemID, DriverID, name and tax number go only when present.
                    if (AppState.Vehicle.IsLoggedOn)
                    {
                        if (!string.IsNullOrEmpty(AppState.Vehicle.SystemId))
                        {
                            msg.Properties.Add(new TLV((byte)MeterStatusRequestMessage.TagType.SystemID, new StringProperty(AppState.Vehicle.SystemId).ToArray()));
                        }
                        
                        msg.Properties.Add(new TLV((byte)MeterStatusRequestMessage.TagType.VehicleID, new StringProperty(AppState.Vehicle.VehicleID.ToString()).ToArray()));

                        if (AppState.Vehicle.DriverID > 0)
                        {
                            msg.Properties.Add(new TLV((byte)MeterStatusRequestMessage.TagType.DriverID, new StringProperty(AppState.Vehicle.DriverID.ToString()).ToArray()));
                        }

                        msg.Properties.Add(new TLV((byte)MeterStatusRequestMessage.TagType.DriverNumber, new StringProperty(AppState.Vehicle.DriverNumber.ToString()).ToArray()));

                        // The full name is preferred, falling back to the display name.
                        var driverName = !string.IsNullOrEmpty(AppState.Vehicle.DriverFullName) ? AppState.Vehicle.DriverFullName : AppState.Vehicle.DriverDisplayName;
                        if (!string.IsNullOrEmpty(driverName))
                        {
                            msg.Properties.Add(new TLV((byte)MeterStatusRequestMessage.TagType.DriverName, new StringProperty(driverName).ToArray()));
                        }

                        if (!string.IsNullOrEmpty(AppState.Vehicle.DriverTaxNumber))
                        {
                            msg.Properties.Add(new TLV((byte)MeterStatusRequestMessage.TagType.DriverTaxNumber, new StringProperty(AppState.Vehicle.DriverTaxNumber).ToArray()));
                        }

                        // Trip number and descriptor go only while the current job's meter is
                        // running.
                        if (AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.IsMeterRunning)
                        {
                            if (currentJob.HasValidJobNumber)
                            {
                                msg.Properties.Add(new TLV((byte)MeterStatusRequestMessage.TagType.TripNumber, new StringProperty(currentJob.JobNumber.ToString()).ToArray()));
                            }

                            if (!string.IsNullOrEmpty(currentJob.JobDescriptor))
                            {
                                msg.Properties.Add(new TLV((byte)MeterStatusRequestMessage.TagType.TripDescriptor, new StringProperty(currentJob.JobDescriptor).ToArray()));
                            }
                        }
                    }
                }

                SendMessageToDeviceViaQueue(CreatePacket(_MDT_Meter_Meter_Status_Request, out var sequenceNumber, msg.ToByte()), sequenceNumber, _MDT_Meter_Meter_Status_Request, "status request");

            }
        }

        /// <summary>
        /// A tag-length-value record: one tag byte, a two-byte big-endian length, then the value;
        /// e.g. tag 0x03 with a 3-byte value encodes as 03 00 03 followed by the three bytes.
        /// </summary>
        internal class TLV : ByteConverter
        {
            public byte Tag { get; set; }
            public byte[] Value { get; set; } = Array.Empty<byte>();

            public TLV()
            {
            }

            public TLV(byte tag, byte[] value)
            {
                this.Tag = tag;
                this.Value = value;
            }

            /// <summary>
            /// Any exception while reading, such as a length running past the payload, returns
            /// false; byteIndex may already have moved by then, and a zero length leaves Value
            /// unchanged.
            /// </summary>
            public bool Parse(byte[] payload, ref int byteIndex)
            {
                try
                {
                    ReadBigEndian(payload, ref byteIndex, out byte tag);
                    this.Tag = tag;
                    ReadBigEndian(payload, ref byteIndex, out ushort valueLength);
                    if (valueLength > 0)
                    {
                        this.Value = new byte[valueLength];
                        Buffer.BlockCopy(payload, byteIndex, this.Value, 0, valueLength);
                        byteIndex += valueLength;
                    }
                }
                catch
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Writes tag, length and value in that order, the inverse of Parse.
            /// </summary>
            public byte[] ToArray()
            {
                using var ms = new MemoryStream();
                WriteBigEndian(ms, this.Tag);
                WriteBigEndian(ms, (ushort)this.Value.Length);
                WriteBigEndian(ms, this.Value);
                return ms.ToArray();
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("Tag: ").Append(this.Tag.ToString("X"));
                stringBuilder.Append(" Value: ").Append(BitConverter.ToString(this.Value.ToArray()).Replace("-", " "));
                return stringBuilder.ToString();
            }
        }

        #endregion

        /// <summary>
        /// Encodes a string value for a TLV using WriteUTF8NullTerminatedString with 0 as its last
        /// argument.
        /// </summary>
        internal class StringProperty : ByteConverter
        {
            public string Value { get; set; } = string.Empty;

            public StringProperty()
            {
            }

            public StringProperty(string value)
            {
                Value = value;
            }

            public byte[] ToArray()
            {
                using var ms = new MemoryStream();
                WriteUTF8NullTerminatedString(ms, this.Value, 0);
                return ms.ToArray();
            }
        }

        #region Packet Handling

        /// <summary>
        /// Drops each 0x1B and XORs the following byte with 0x20; e.g. 1B 5E becomes 7E and 1B 3B
        /// becomes 1B, and a 0x1B at the very end is dropped with nothing after it.
        /// </summary>
        private byte[] Unescape(byte[] escapedData)
        {
            var result = new List<byte>();
            var escaped = false;

            foreach (var value in escapedData)
            {
                if (escaped)
                {
                    result.Add((byte)(value ^ _FrameEscapeMask));
                    escaped = false;
                }
                else if (value == _FrameEscape)
                {
                    escaped = true;
                }
                else
                {
                    result.Add(value);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Inverse of Unescape, applied to the whole packet including start byte, CRC and end byte,
        /// before the flags are added.
        /// </summary>
        private byte[] Escape(byte[] data)
        {
            var result = new List<byte>();

            foreach (var value in data)
            {
                if (value == _FrameFlag || value == _FrameEscape)
                {
                    result.Add(_FrameEscape);
                    result.Add((byte)(value ^ _FrameEscapeMask));
                }
                else
                {
                    result.Add(value);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Same layout as CreatePacket with the Ack command and no data, echoing the received
        /// sequence number: 01 06 00 00 seq crcHi crcLo 04 before escaping, and longer if any of
        /// those bytes is 0x7E or 0x1B.
        /// </summary>
        private byte[] CreateAckPacket(byte ackSequence)
        {
            var length = 0;

            var start = 5;
            var footer = 3;
            var packetLength = start + length + footer;

            var packet = new byte[packetLength];

            packet[0] = _StartOfTransmission;
            packet[1] = _Ack;
            packet[2] = (byte)((length >>  8) & 0xFF);
            packet[3] = (byte)((length >>  0) & 0xFF);
            packet[4] = ackSequence;

            var calculatedChecksum = ComputeChecksum(packet, 0, start + length);

            packet[packet.Length - 3] = (byte)((calculatedChecksum >>  8) & 0xFF);
            packet[packet.Length - 2] = (byte)((calculatedChecksum >>  0) & 0xFF);
            packet[packet.Length - 1] = _EndOfTransmission;

            var escaped = Escape(packet);

            var paddedPacket = new byte[escaped.Length + 2];

            Array.Copy(escaped, 0, paddedPacket, 1, escaped.Length);

            paddedPacket[0] = _FrameFlag;
            paddedPacket[paddedPacket.Length - 1] = _FrameFlag;

            return paddedPacket;
        }

        /// <summary>
        /// Builds start byte, command, big-endian length, sequence number, data, CRC and end byte,
        /// escapes them and wraps them in flags; e.g. 2 data bytes give a 10-byte packet with the
        /// CRC over the first 7 bytes.
        /// </summary>
        private byte[] CreatePacket(byte command, out byte ackSequence, byte[]? dataSegment = null)
        {
            // Pre-increment means the first packet gets 1 and the byte wraps from 255 to 0; the
            // number is taken when the packet is built, even if the packet waits in the queue.
            ackSequence = ++_SendingSequenceNumber;

            var length = dataSegment?.Length ?? 0;

            var start = 5;
            var footer = 3;
            var packetLength = start + length + footer;

            var packet = new byte[packetLength];

            packet[0] = _StartOfTransmission;
            packet[1] = command;
            packet[2] = (byte)((length >> 8) & 0xFF);
            packet[3] = (byte)((length >> 0) & 0xFF);
            packet[4] = ackSequence;
            if (length > 0)
            {
                Array.Copy(dataSegment!, 0, packet, start, length);
            }

            var calculatedChecksum = ComputeChecksum(packet, 0, start + length);

            packet[packet.Length - 3] = (byte)((calculatedChecksum >>  8) & 0xFF);
            packet[packet.Length - 2] = (byte)((calculatedChecksum >>  0) & 0xFF);
            packet[packet.Length - 1] = _EndOfTransmission;

            var escaped = Escape(packet);

            var paddedPacket = new byte[escaped.Length + 2];

            Array.Copy(escaped, 0, paddedPacket, 1, escaped.Length);

            paddedPacket[0] = _FrameFlag;
            paddedPacket[paddedPacket.Length - 1] = _FrameFlag;

            return paddedPacket;
        }

        /// <summary>
        /// Starts from 0xFFFF and folds in count bytes from startIndex with the same arithmetic as
        /// crc_ccitt; an incoming frame passes only when this equals the two CRC bytes it carries.
        /// </summary>
        private ushort ComputeChecksum(IList<byte> bytes, int startIndex, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = startIndex; i < startIndex + count; i++)
            {
                crc = (ushort)(((crc & 0xff) << 8) | ((crc ^ (crc >> 4)) >> 8));
                crc ^= (ushort)(((crc & 0xff) << 5) ^ ((crc & 0x0F) << 12));
                crc ^= bytes[i];
            }
            return crc;
        }
        #endregion

        #region Members
        /// <summary>
        /// Last fixed price this instance sent, used to skip resends and to decide whether
        /// ClearFixedPrice sends a clear.
        /// </summary>
        private bool _IsFixedPriceSet;
        private int _FixedPriceCents;
        /// <summary>
        /// Shared by every queued command; Acks echo the received number and never touch it.
        /// </summary>
        private byte _SendingSequenceNumber;

        private PCLTimer _SendStatusRequestTimer;

        /// <summary>
        /// Guards retry timer changes and the pick, send and write-back in CheckMessageQueue; the
        /// dictionary is concurrent, but those steps must happen together.
        /// </summary>
        private object _sync = new object();

        /// <summary>
        /// Starts at construction time so the silence check does not fire before any packet could
        /// arrive.
        /// </summary>
        private DateTime _LastMeterMessageReceivedUtc = DateTime.UtcNow;

        /// <summary>
        /// The placeholder request keeps InitDataTime at DateTime.MinValue, so the 10-second resend
        /// check in status handling cannot fire before a real request has been built.
        /// </summary>
        private MeterInitializeRequestMessage _LastInitRequest = new MeterInitializeRequestMessage(240);
        private bool _IsMeterInitialised = false;
        private bool _IsMeterInitialiseRequested = false;
        /// <summary>
        /// Cleared on reset so the first valid status after a reconnect pushes the current job's
        /// settings once.
        /// </summary>
        private bool _IsMeterConfiguredForJob = false;
        private InitializeResponseMessage? _LastMeterInfo = null;
        #endregion

        #region Outstanding Message Queue
        /// <summary>
        /// Messages awaiting an Ack, keyed by enqueue time; key order is send order, and
        /// high-priority keys sit one hour earlier.
        /// </summary>
        private ConcurrentDictionary<DateTime, MeterQueueMessage> outstandingMessages;
        private PCLTimer _RetryTimer;
        #endregion

        #region Message Classes
        /// <summary>
        /// Request payload: UTC year minus 2000, month, day, hour, minute and second, a two-byte
        /// time zone offset, a two-byte protocol version and, from 270 on, the asset id written
        /// with a limit of 32.
        /// </summary>
        internal class MeterInitializeRequestMessage : ByteConverter
        {
            public MeterInitializeRequestMessage(short supportedProtocolVersion)
            {
                SupportedProtocolVersion = supportedProtocolVersion;
            }

            public short SupportedProtocolVersion { get; set; }
            public DateTime InitDataTime { get; set; } = DateTime.MinValue;

            public byte[] ToArray()
            {
                using var ms = new MemoryStream();

                // Stamped on every call, so each packet built from this object carries the time
                // that the reply will be decrypted with.
                InitDataTime = DateTime.UtcNow;

                // UTC minus local, in minutes: e.g. a zone ten hours ahead of UTC gives -600,
                // written big-endian as FD A8.
                var localTimeZoneDeltaMinutes = (short)(DateTime.UtcNow - DateTime.Now).TotalMinutes;
                var taxiId = AppState.StorageSecure.AssetId;

                ms.WriteByte((byte)(InitDataTime.Year - 2000));
                ms.WriteByte((byte)InitDataTime.Month);
                ms.WriteByte((byte)InitDataTime.Day);
                ms.WriteByte((byte)InitDataTime.Hour);
                ms.WriteByte((byte)InitDataTime.Minute);
                ms.WriteByte((byte)InitDataTime.Second);

                ms.WriteByte((byte)((localTimeZoneDeltaMinutes >> 8) & 0xff));
                ms.WriteByte((byte)(localTimeZoneDeltaMinutes & 0xff));

                ms.WriteByte((byte)((SupportedProtocolVersion >> 8) & 0xff));
                ms.WriteByte((byte)(SupportedProtocolVersion & 0xff));

                if (SupportedProtocolVersion >= 270)
                {
                    WriteUTF8NullTerminatedString(ms, taxiId.ToString(), 32);
                }

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Parses the initialise reply and recovers the clear tokens by decrypting the encoded
        /// token with a key stream seeded from the request's time of day and a key derived from the
        /// meter type.
        /// </summary>
        internal class InitializeResponseMessage :  ByteConverter
        {
            public InitializeResponseMessage(DateTime initDateTime)
            {
                InitDataTime = new(initDateTime.Ticks);
            }

            public string MeterModel { get; private set; } = string.Empty;
            public string SerialNumber { get; private set; } = string.Empty;
            public string FirmwareVersion { get; private set; } = string.Empty;
            public string FareTableVersion { get; private set; } = string.Empty;
            public string MeterInformation { get; private set; } = string.Empty;



            private DateTime InitDataTime { get; set; }
            public byte MeterType { get; private set; }
            public ulong EncodedToken { get; private set; }
            public uint LowClearToken { get; private set; }
            public uint HighClearToken { get; private set; }
            public ushort ProtocolVersion { get; private set; }
            public uint EncryptionKey { get; private set; }
            public byte MeterCapabilities { get; private set; }

            public override string ToString()
            {
                var stringBuilder = new StringBuilder("InitializeResponseMessage:\r\n");

                stringBuilder.Append("   Meter type: ").Append(this.MeterType).Append("\r\n");
                stringBuilder.Append("   EncodedToken: ").Append(this.EncodedToken.ToString("X")).Append("\r\n");
                stringBuilder.Append("   LowClearToken: ").Append(this.LowClearToken.ToString("X")).Append("\r\n");
                stringBuilder.Append("   HighClearToken: ").Append(this.HighClearToken.ToString("X")).Append("\r\n");
                stringBuilder.Append("   ProtocolVersion: ").Append(this.ProtocolVersion).Append("\r\n");
                stringBuilder.Append("   MeterModel: ").Append(MeterModel).Append("\r\n");
                stringBuilder.Append("   SerialNumber: ").Append(SerialNumber).Append("\r\n");
                stringBuilder.Append("   FirmwareVersion: ").Append(FirmwareVersion);
                if (ProtocolVersion >= 270)
                {
                    stringBuilder.Append("\r\n");
                    stringBuilder.Append("   FareTableVersion: ").Append(FareTableVersion).Append("\r\n");
                    stringBuilder.Append("   Meter Capabilities: ").Append(MeterCapabilities);
                    stringBuilder.Append("   Meter Information: ").Append(MeterInformation);
                }

                return stringBuilder.ToString();
            }

            public bool Parse(byte[] payload)
            {
                var success = false;
                // At least 14 bytes: one type byte, eight token bytes, two version bytes and room
                // for the three short strings.
                if (payload.Length >= 14)
                {
                    int index = 0;

                    this.MeterType = payload[index++];

                    ReadBigEndian(payload, ref index, out ulong encodedToken);
                    this.EncodedToken = encodedToken;

                    ReadBigEndian(payload, ref index, out ushort version);
                    this.ProtocolVersion = version;

                    ReadUTF8NullMaxLengthString(payload, ref index, out string stringValue, 10);
                    MeterModel = stringValue;

                    ReadUTF8NullMaxLengthString(payload, ref index, out stringValue, 10);
                    SerialNumber = stringValue;

                    ReadUTF8NullMaxLengthString(payload, ref index, out stringValue, 10);
                    FirmwareVersion = stringValue;

                    // The key depends only on the meter type, so every meter of one type shares
                    // it.
                    this.EncryptionKey = GenerateEncryptionKey(this.MeterType);

                    // Seed is hour, minute and second packed into one value, e.g. 13:45:30 gives
                    // 0x0D2D1E, then XORed with the key; only the time of the request is used, not
                    // its date.
                    var lfsr = (uint)(0 |
                                       (InitDataTime.Hour << 16) |
                                       (InitDataTime.Minute << 8) |
                                       InitDataTime.Second) ^ this.EncryptionKey;

                    // The 64-bit token is split into two 32-bit halves and decrypted as a pair;
                    // the high half is what meter-on requests are compared against.
                    var upper = (uint)((this.EncodedToken >> 32) & 0xFFFFFFFF);
                    var lower = (uint)(this.EncodedToken & 0xFFFFFFFF);

                    Decrypt(ref lfsr, ref upper, ref lower);

                    this.LowClearToken = lower;
                    this.HighClearToken = upper;

                    // The fare table version, capability byte and meter information are read only
                    // from version 270 and only when bytes remain.
                    if (ProtocolVersion >= 270 && payload.Length > index)
                    {
                        ReadUTF8NullMaxLengthString(payload, ref index, out stringValue, 10);
                        this.FareTableVersion = stringValue;

                        MeterCapabilities = payload[index++];

                        ReadUTF8NullMaxLengthString(payload, ref index, out stringValue, 1024);
                        this.MeterInformation = stringValue;
                    }

                    success = true;
                }

                return success;
            }

        }

        /// <summary>
        /// Decrypts a meter-on request with a key stream seeded from the time in the request
        /// itself, and accepts it only when the CRC over the decrypted token and random value
        /// matches the decrypted CRC.
        /// </summary>
        internal class MeterOnRequestMessage : ByteConverter
        {
            public MeterOnRequestMessage(uint EncryptionKey)
            {
                this.EncryptionKey = EncryptionKey;
            }

            uint EncryptionKey { get; set; }
            public byte MeterRate { get; private set; }
            public uint FlagFallCents { get; private set; }
            public uint Token { get; set; }
            public ushort Random { get; set; }
            public ushort CRC16 { get; set; }

            public byte Year { get; private set; }
            public byte Month { get; private set; }
            public byte Day { get; private set; }
            public byte Hours { get; private set; }
            public byte Minutes { get; private set; }
            public byte Seconds { get; private set; }

            public bool Parse(byte[] payload)
            {
                var success = false;
                // 19 bytes: rate 1, flag fall 4, date and time 6, encrypted token 4, encrypted
                // random and CRC 4.
                if (payload.Length >= 19)
                {
                    var index = 0;
                    this.MeterRate = payload[index++];

                    ReadBigEndian(payload, ref index, out uint flagFall);
                    FlagFallCents = flagFall;

                    this.Year = payload[index++];
                    this.Month = payload[index++];
                    this.Day = payload[index++];
                    this.Hours = payload[index++];
                    this.Minutes = payload[index++];
                    this.Seconds = payload[index++];

                    // Only hour, minute and second of the request seed the stream; the date bytes
                    // are kept but not used here.
                    var lfsr = (uint)(0 |
                                  (Hours << 16) |
                                  (Minutes << 8) |
                                  Seconds) ^ this.EncryptionKey;

                    ReadBigEndian(payload, ref index, out uint tokenEnc);
                    ReadBigEndian(payload, ref index, out uint randomcrcEnc);

                    Decrypt(ref lfsr, ref tokenEnc, ref randomcrcEnc);
                    this.Token = tokenEnc;      // in little endian format to the meter
                    // After decryption the second word holds the random value in its high 16 bits
                    // and the CRC in its low 16 bits.
                    this.Random = (ushort)((randomcrcEnc >> 16) & 0xffff);
                    this.CRC16 = (ushort)(randomcrcEnc & 0xffff);


                    // CRC input is the token big-endian followed by the random value, six bytes,
                    // folded in from 0xFFFF.
                    ushort crc16 = 0xFFFF;
                    var crcBuffer = new byte[6];
                    crcBuffer[0] = (byte)((this.Token >> 24) & 0xff);
                    crcBuffer[1] = (byte)((this.Token >> 16) & 0xff);
                    crcBuffer[2] = (byte)((this.Token >> 8) & 0xff);
                    crcBuffer[3] = (byte)(this.Token & 0xff);
                    crcBuffer[4] = (byte)((this.Random >> 8) & 0xff);
                    crcBuffer[5] = (byte)(this.Random & 0xff);
                    crc_ccitt(ref crc16, crcBuffer);

                    if (crc16 == this.CRC16)
                    {
                        success = true;
                    }
                }

                return success;
            }
        }
        /// <summary>
        /// Fields shared by status and meter-off replies: rate 1, flag fall 4, fare 4, extras 4,
        /// tolls 4, distance 4 and date 6, which is 27 bytes, optionally followed by levies 4, a
        /// two-byte TLV block length and the TLVs.
        /// </summary>
        internal class MeterStatusResponseBaseMessage : ByteConverter
        {
            public enum TagType : byte
            {
                MeterTripNumber = 0,
                ItemisedExtras,
                ItemisedTolls,
                ItemisedLevies
            }

            public virtual string MessageName => string.Empty;

            public DateTime MeterOnOffDateTime { get; private set; } = DateTime.MinValue;
            public string MeterTripNumber { get; private set; } = string.Empty;
            public List<PriceComponentRecord> ItemisedExtras { get; private set; } = new List<PriceComponentRecord>();
            public List<PriceComponentRecord> ItemisedTolls { get; private set; } = new List<PriceComponentRecord>();
            public List<PriceComponentRecord> ItemisedLevies { get; private set; } = new List<PriceComponentRecord>();

            public MeterStatusResponseBaseMessage()
            {
            }

            public byte MeterRate { get; private set; }
            public uint FlagFallCents { get; private set; }
            public uint FareCents { get; private set; }
            public uint ExtrasCents { get; private set; }
            public uint TollsCents { get; private set; }
            public uint DistanceMeters { get; private set; }
            public uint LeviesCents { get; private set; }

            public override string ToString()
            {
                var stringBuilder = new StringBuilder();

                stringBuilder.Append("   MeterRate: ").Append(MeterRate).Append("\r\n");
                stringBuilder.Append("   FlagFallCents: ").Append(FlagFallCents).Append("\r\n");
                stringBuilder.Append("   FareCents: ").Append(FareCents).Append("\r\n");
                stringBuilder.Append("   ExtrasCents: ").Append(ExtrasCents).Append("\r\n");
                stringBuilder.Append("   DistanceMeters: ").Append(DistanceMeters).Append("\r\n");
                return stringBuilder.ToString();
            }

            public bool Parse(byte[] payload, int startIndex)
            {
                var success = false;
                try
                {
                    var index = startIndex;

                    this.MeterRate = payload[index++];

                    ReadBigEndian(payload, ref index, out int flagFallCents);
                    // Signed amounts below zero are stored as 0; e.g. -50 becomes 0.
                    this.FlagFallCents = (uint)(flagFallCents > 0 ? flagFallCents : 0);

                    ReadBigEndian(payload, ref index, out int fareCents);
                    this.FareCents = (uint)(fareCents > 0 ? fareCents : 0);

                    ReadBigEndian(payload, ref index, out int extrasCents);
                    this.ExtrasCents = (uint)(extrasCents > 0 ? extrasCents : 0);

                    ReadBigEndian(payload, ref index, out int tollsCents);
                    this.TollsCents = (uint)(tollsCents > 0 ? tollsCents : 0);

                    ReadBigEndian(payload, ref index, out uint distanceMeters);
                    this.DistanceMeters = distanceMeters;

                    var year = payload[index++];
                    var month = payload[index++];
                    var day = payload[index++];
                    var hour = payload[index++];
                    var minute = payload[index++];
                    var second = payload[index++];
                    try
                    {
                        // An impossible date leaves MeterOnOffDateTime at DateTime.MinValue
                        // without failing the parse; valid dates are taken as local time.
                        this.MeterOnOffDateTime = new DateTime(year + 2000, month, day, hour, minute, second, DateTimeKind.Local);
                    }
                    catch
                    {

                    }

                    if (index < payload.Length) // The earlier versions of the meter don't have the next few fields
                    {
                        ReadBigEndian(payload, ref index, out int leviesCents);
                        this.LeviesCents = (uint)(leviesCents > 0 ? leviesCents : 0);

                        ReadBigEndian(payload, ref index, out ushort tlvLength);

                        // TLVs are read only when the declared block fits in the payload, and
                        // index moves past the whole block afterwards however many TLVs were read.
                        if ((tlvLength > 0) && (index + tlvLength <= payload.Length))
                        {
                            var tlvIndex = index;
                            // A TLV that fails to parse ends the loop; the amounts already read
                            // are kept.
                            while (tlvIndex < index + tlvLength)
                            {
                                var tlv = new TLV();
                                if (tlv.Parse(payload, ref tlvIndex))
                                {
                                    if (tlv.Value.Length > 0)
                                    {
                                        int propIndex = 0;
                                        ushort propLength = 0;
                                        switch (tlv.Tag)
                                        {
                                            case (byte)TagType.MeterTripNumber:
                                                {
                                                    ReadUTF8NullMaxLengthString(tlv.Value, ref propIndex, out string tripId, 32);
                                                    this.MeterTripNumber = tripId;
                                                    break;
                                                }
                                            case (byte)TagType.ItemisedExtras:
                                                {
                                                    try
                                                    {
                                                        // Itemised blocks hold a count byte, then per item a
                                                        // two-byte length and a record; propIndex moves by
                                                        // the declared length, not by what the record
                                                        // consumed, so a record may carry trailing bytes.
                                                        ReadBigEndian(tlv.Value, ref propIndex, out byte numberOfItems);
                                                        for (byte itemCount = 0; itemCount < numberOfItems; itemCount++)
                                                        {
                                                            ReadBigEndian(tlv.Value, ref propIndex, out propLength);
                                                            if ((propIndex + propLength) <= tlv.Value.Length)
                                                            {
                                                                var extrasRecord = new PriceComponentRecord();
                                                                var recordIndex = propIndex;
                                                                if (extrasRecord.Parse(tlv.Value, ref recordIndex))
                                                                {
                                                                    this.ItemisedExtras.Add(extrasRecord);
                                                                }
                                                                propIndex += propLength;
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // A failure inside one itemised block is logged and
                                                        // leaves the items read so far; the overall parse
                                                        // still reports success.
                                                        Logger.LogException(EventName, $"{MessageName} - failed to parse Itemized Extras", ex);
                                                    }
                                                    break;
                                                }
                                            case (byte)TagType.ItemisedTolls:
                                                {
                                                    try
                                                    {
                                                        // Same layout and handling as the itemised extras,
                                                        // stored in ItemisedTolls.
                                                        ReadBigEndian(tlv.Value, ref propIndex, out byte numberOfItems);
                                                        for (byte itemCount = 0; itemCount < numberOfItems; itemCount++)
                                                        {
                                                            ReadBigEndian(tlv.Value, ref propIndex, out propLength);
                                                            if ((propIndex + propLength) <= tlv.Value.Length)
                                                            {
                                                                var tollRecord = new PriceComponentRecord();
                                                                var recordIndex = propIndex;
                                                                if (tollRecord.Parse(tlv.Value, ref recordIndex))
                                                                {
                                                                    this.ItemisedTolls.Add(tollRecord);
                                                                }
                                                                propIndex += propLength;
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        Logger.LogException(EventName, $"{MessageName} - failed to parse Itemized Tolls", ex);
                                                    }
                                                    break;
                                                }
                                            case (byte)TagType.ItemisedLevies:
                                                {
                                                    try
                                                    {
                                                        // Same layout and handling as the itemised extras,
                                                        // stored in ItemisedLevies.
                                                        ReadBigEndian(tlv.Value, ref propIndex, out byte numberOfItems);
                                                        for (byte itemCount = 0; itemCount < numberOfItems; itemCount++)
                                                        {
                                                            ReadBigEndian(tlv.Value, ref propIndex, out propLength);
                                                            if ((propIndex + propLength) <= tlv.Value.Length)
                                                            {
                                                                var leviesRecord = new PriceComponentRecord();
                                                                var recordIndex = propIndex;
                                                                if (leviesRecord.Parse(tlv.Value, ref recordIndex))
                                                                {
                                                                    this.ItemisedLevies.Add(leviesRecord);
                                                                }
                                                                propIndex += propLength;
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        Logger.LogException(EventName, $"{MessageName} - failed to parse Itemized Levies", ex);
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }

                            index += tlvLength;
                        }
                    }

                    // Success means no exception outside the itemised blocks; any exception
                    // earlier returns false after logging.
                    success = true;
                }
                catch (Exception ex)
                {
                    Logger.LogException(EventName, $"Failed to parse {MessageName}", ex);
                }

                return success;
            }
        }

        /// <summary>
        /// Meter-off reply whose common fields start at offset 0, so it needs the 27-byte fixed
        /// part.
        /// </summary>
        internal class MeterOffMessage : MeterStatusResponseBaseMessage
        {
            public MeterOffMessage() : base() { }

            public override string MessageName => nameof(MeterOffMessage);

            public override string ToString()
            {
                var stringBuilder = new StringBuilder("MeterOffMessage:\r\n");
                stringBuilder.Append(base.ToString());

                return stringBuilder.ToString();
            }

            public bool Parse(byte[] payload)
            {
                var success = false;
                if (payload.Length >= 27)
                {
                    success = Parse(payload, 0);
                }
                else
                {
                    Logger.LogInformation(EventName, "Failed to parse MeterOffMessage: payload is not long enough");
                }
                return success;
            }
        }

        /// <summary>
        /// Builds the encrypted meter-on reply: permission byte, three zero bytes and the random
        /// value, CRC appended, then both 32-bit words encrypted with the stream seeded from the
        /// request's time.
        /// </summary>
        internal class MeterOnEnableMessage
        {
            /// <summary>
            /// The numeric value is sent as the first plain byte of the reply.
            /// </summary>
            public enum MeterOnPermissionType : int
            {
                Permitted = 0,
                InvalidToken = 1, // Meter is blinking at the driver "Old Device"
                DriverNotLoggedOn = 2,
                DriverNotAllowedToStartNewFare = 3 // Meter is blinking at the driver "Invalid Fare Type"
            }

            private uint _EncryptionKey;
            public MeterOnEnableMessage(MeterOnRequestMessage meterOnRequest, uint EncryptionKey)
            {
                this.MeterOnRequest = meterOnRequest;
                this._EncryptionKey = EncryptionKey;
            }

            public MeterOnPermissionType MeterOnPermission { get; set; }
            private MeterOnRequestMessage MeterOnRequest { get; set; }
            public ushort Random { get; set; }
            public ushort CRC16 { get; set; }

            public byte[] ToByte()
            {
                int capacity = 6;
                List<byte> meterOn = new List<byte>(capacity);
                // SetCount sizes the list so the span can be filled in place; the CRC bytes are
                // appended afterwards, giving 8 bytes.
                CollectionsMarshal.SetCount(meterOn, capacity);
                Span<byte> span = CollectionsMarshal.AsSpan(meterOn);

                var index = 0;
                span[index] = (byte)(MeterOnPermission);
                index++;

                //The Meter device doesnt processes below values hence  it being set as 0s
                span[index] = 0;
                index++;
                span[index] = 0;
                index++;
                span[index] = 0;
                index++;

                span[index] = (byte)((Random >> 8) & 0xff);
                index++;
                span[index] = (byte)((Random >> 0) & 0xff);

                var value_array = meterOn.ToArray();

                ushort crc16 = 0xFFFF;
                crc_ccitt(ref crc16, value_array);

                this.CRC16 = crc16;

                meterOn.Add((byte)((this.CRC16 >> 8) & 0xff));
                meterOn.Add((byte)((this.CRC16 >> 0) & 0xff));

                // Encryption Logic
                var lfsr = (uint)(0 |
                                (this.MeterOnRequest.Hours << 16) |
                                (this.MeterOnRequest.Minutes << 8) |
                                this.MeterOnRequest.Seconds) ^ this._EncryptionKey;

                value_array = meterOn.ToArray();

                uint token = 0x00000000;
                uint randomcrc = 0x00000000;

                // The 8 plain bytes become two big-endian words; e.g. Permitted with random 0x1234
                // is 00 00 00 00 12 34 crcHi crcLo, so the first word is 0 and the second 0x1234
                // followed by the CRC.
                for (int i = 0; i < 4; i++)
                {
                    token |= ((uint)value_array[0 + i] << ((3 - i) * 8));
                }
                for (int i = 0; i < 4; i++)
                {
                    randomcrc |= ((uint)value_array[4 + i] << ((3 - i) * 8));
                }


                Encrypt(ref lfsr, ref token, ref randomcrc);

                var encryptedValues = new byte[8];
                encryptedValues[0] = (byte)((token >> 24) & 0xff);
                encryptedValues[1] = (byte)((token >> 16) & 0xff);
                encryptedValues[2] = (byte)((token >> 8) & 0xff);
                encryptedValues[3] = (byte)((token >> 0) & 0xff);
                encryptedValues[4] = (byte)((randomcrc >> 24) & 0xff);
                encryptedValues[5] = (byte)((randomcrc >> 16) & 0xff);
                encryptedValues[6] = (byte)((randomcrc >> 8) & 0xff);
                encryptedValues[7] = (byte)((randomcrc >> 0) & 0xff);

                return encryptedValues;
            }

        }

        /// <summary>
        /// Status poll payload: UTC date and time 6 bytes, time zone offset 2, logon status 1; the
        /// 270 layout adds vehicle status 1, area 2, a two-byte properties length and the TLV
        /// bytes.
        /// </summary>
        internal class MeterStatusRequestMessage : ByteConverter
        {
            public enum LogonStatusType : byte
            {
                LoggedOff = 0x00, //Other - using this for logged off (at the main menu, driver has to choose an option to get to the jobs screen)
                LoggedOn = 0x01, // Driver is logged on or ready to go
                OfflineMode = 0x02
            }

            public enum TagType : byte
            {
                SystemID = 0,
                VehicleID,
                DriverID,
                DriverNumber,
                DriverName,
                DriverTaxNumber,
                TripNumber,
                TripDescriptor
            }

            public MeterStatusRequestMessage(bool useExtendedProtocol270 = false)
            {
                this.UseExtendedProtocol270 = useExtendedProtocol270;
            }

            public bool UseExtendedProtocol270 { get; private set; }

            public LogonStatusType LogonStatus { get; set; }

            public enum VehicleStatusType : byte
            {
                NotAvailableForWork = 0x00, // Current wording I'm being advised to use with 2.0 firmware = "Not Available For Work", displayed when you need to add an area to your home.
                GPSAvailable = 0x01, // Current wording I'm being advised to use with 2.0 firmware = "Plotted" / "Ready" depending on where you are.
                Plotted = 0x02 // Giving standard works position number as well
            }

            public VehicleStatusType VehicleStatus { get; set; }

            public ushort AreaNumber { get; set; }

            public List<TLV> Properties { get; set; } = new List<TLV>();

            public byte[] ToByte()
            {
                using var ms = new MemoryStream();
                var date = DateTime.UtcNow;
                var localTimeZoneDeltaMinutes = (short)(DateTime.UtcNow - DateTime.Now).TotalMinutes;

                WriteBigEndian(ms, (byte)(date.Year - 2000));
                WriteBigEndian(ms, (byte)date.Month);
                WriteBigEndian(ms, (byte)date.Day);
                WriteBigEndian(ms, (byte)date.Hour);
                WriteBigEndian(ms, (byte)date.Minute);
                WriteBigEndian(ms, (byte)date.Second);
                WriteBigEndian(ms, localTimeZoneDeltaMinutes); // 0-32768
                WriteBigEndian(ms, (byte)LogonStatus); // 0-0x10

                if (this.UseExtendedProtocol270)
                {
                    WriteBigEndian(ms, (byte)VehicleStatus);
                    WriteBigEndian(ms, AreaNumber);

                    using var tlvStream = new MemoryStream();

                    foreach (var property in this.Properties)
                    {
                        WriteBigEndian(tlvStream, property.ToArray());
                    }

                    var propertiesArray = tlvStream.ToArray();
                    // The properties block is length-prefixed; e.g. two TLVs with 3-byte values
                    // are 6 bytes each, so the prefix is 00 0C.
                    WriteBigEndian(ms, (ushort)propertiesArray.Length);
                    WriteBigEndian(ms, propertiesArray);
                }

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Status reply whose first byte is the meter status and whose common fields start at
        /// offset 1, so it needs 28 bytes.
        /// </summary>
        internal class MeterStatusResponseMessage : MeterStatusResponseBaseMessage
        {
            public enum MeterStatusType : int
            {
                MeterOff = 0x00,
                MeterOn = 0x01,
                MeterStopped = 0x02,
                MeterNotForHire = 0x03,
                MeterOnRequested = 0x04,
                Idle = 0x05
            }

            public MeterStatusResponseMessage() : base()
            {
            }

            public override string MessageName => nameof(MeterStatusResponseMessage);

            public MeterStatusType MeterStatus { get; private set; }

            public override string ToString()
            {
                var stringBuilder = new StringBuilder("MeterStatusResponse:\r\n");
                stringBuilder.Append("   MeterStatus: ").Append(MeterStatus.ToString()).Append("\r\n");
                stringBuilder.Append(base.ToString());
                return stringBuilder.ToString();
            }

            public bool Parse(byte[] payload)
            {
                var success = false;
                if (payload.Length >= 28)
                {
                    // The byte is cast without range checking, so values above 5 become unnamed
                    // enum values and match none of the handler's cases.
                    this.MeterStatus = (MeterStatusType)payload[0];
                    success = Parse(payload, 1);
                }
                else
                {
                    Logger.LogInformation(EventName, "Failed to parse MeterStatusResponseMessage: payload is not long enough");
                }

                return success;
            }
        }

        /// <summary>
        /// Payload of a four-byte big-endian amount followed by the description as
        /// NullTerminatedText with 32; e.g. 250 cents gives 00 00 00 FA.
        /// </summary>
        internal class AddExtrasMessage : ByteConverter
        {
            public AddExtrasMessage(int extraAmountCents, string description)
            {
                this.ExtraAmountCents = extraAmountCents;
                this.Description = description;
            }

            public string Description { get; set; } = string.Empty;

            public int ExtraAmountCents { get; set; }

            public byte[] ToByte()
            {
                NullTerminatedText nullTerminatedText;
                int capacity = 4;
                List<byte> result = new List<byte>(capacity);
                CollectionsMarshal.SetCount(result, capacity);
                Span<byte> span = CollectionsMarshal.AsSpan(result);
                int index = 0;

                span[index] = (byte)((this.ExtraAmountCents >> 24) & 0xff);
                index++;
                span[index] = (byte)((this.ExtraAmountCents >> 16) & 0xff);
                index++;
                span[index] = (byte)((this.ExtraAmountCents >> 8) & 0xff);
                index++;
                span[index] = (byte)((this.ExtraAmountCents >> 0) & 0xff);

                nullTerminatedText = new NullTerminatedText(this.Description, 32);
                result.AddRange(nullTerminatedText.ToByte());

                return result.ToArray();
            }
        }

        /// <summary>
        /// Payload of one flag byte, then the price written by WriteBigEndian.
        /// </summary>
        internal class SetFixedPriceMessage : ByteConverter
        {
            public SetFixedPriceMessage(int fixedPriceCents)
            {
                this.FixedPriceCents = fixedPriceCents;
            }

            private enum Flags : byte
            {
                AllowTolls = 0x01,
                AllowLevies = 0x02
            }

            private Flags _Flags;

            /// <summary>
            /// Each property sets or clears its own bit in _Flags, leaving the other bit untouched.
            /// </summary>
            public bool AllowTolls{ 
                get { return (_Flags & Flags.AllowTolls) > 0; }
                set { 
                    if (value)
                        _Flags |= Flags.AllowTolls; 
                    else
                        _Flags &= ~Flags.AllowTolls;
                }
            }
            public bool AllowLevies
            {
                get { return (_Flags & Flags.AllowLevies) > 0; }
                set
                {
                    if (value)
                        _Flags |= Flags.AllowLevies;
                    else
                        _Flags &= ~Flags.AllowLevies;
                }
            }


            public int FixedPriceCents { get; set; } // In Cents 

            public byte[] ToByte()
            {
                using var ms = new MemoryStream();

                WriteBigEndian(ms, (byte)_Flags);
                WriteBigEndian(ms, FixedPriceCents);

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Two-byte payload: the rate, then the flag bits; e.g. rate 0 for a booking gives flags
        /// 0x01 | 0x02 | 0x04 = 0x07, so 00 07, and adding HOV makes it 00 0F.
        /// </summary>
        internal class SetNextRateMessage : ByteConverter
        {
            /// <summary>
            /// Stored as int but sent as one byte; every flag lies in the low seven bits.
            /// </summary>
            private enum SetRateFlags : int
            {
                AllowDriverToChangeRate = 0x01,   //bit 0 = 1 (Driver can manually change Tariff)
                AllowNullFare = 0x02,   //bit 1 = 1 (Driver can activate NULL FARE)
                FareType = 0x04,   //bit 2 = 1 (Booking = not escaped) else   0 (StreetHail; driver can escape)
                HOVFare = 0x08,   //bit 3 = 1 (HOV job)
                LuxuryFare = 0x10,   //bit 4 = 1 (Luxury fare)
                NoLevy = 0x20,   //bit 5 = 1 (No levy)
                Access = 0x40,   //bit 6 = 1 (WAT job)
            }

            public SetNextRateMessage(byte rate)
            {
                this.Rate = rate;
            }

            public byte Rate { get;  set;  }   //  1 = Tariff 1 .... 8 = Tariff 8 in first 3 bits of this byte nothing for 0.  255 for clearing the rate

            private SetRateFlags _SetRateFlag;

            /// <summary>
            /// Each flag property sets or clears only its own bit, so properties can be set in any
            /// order.
            /// </summary>
            public bool AllowDriverToChangeRate
            {
                get { return (_SetRateFlag & SetRateFlags.AllowDriverToChangeRate) > 0; }
                set
                {
                    if (value)
                        _SetRateFlag |= SetRateFlags.AllowDriverToChangeRate;
                    else
                        _SetRateFlag &= ~SetRateFlags.AllowDriverToChangeRate;
                }
            }

            public bool AllowNullFare
            {
                get { return (_SetRateFlag & SetRateFlags.AllowNullFare) > 0; }
                set
                {
                    if (value)
                        _SetRateFlag |= SetRateFlags.AllowNullFare;
                    else
                        _SetRateFlag &= ~SetRateFlags.AllowNullFare;
                }
            }

            public bool IsBooking
            {
                get { return (_SetRateFlag & SetRateFlags.FareType) > 0; }
                set
                {
                    if (value)
                        _SetRateFlag |= SetRateFlags.FareType;
                    else
                        _SetRateFlag &= ~SetRateFlags.FareType;
                }
            }

            public bool HOVFare
            {
                get { return (_SetRateFlag & SetRateFlags.HOVFare) > 0; }
                set
                {
                    if (value)
                        _SetRateFlag |= SetRateFlags.HOVFare;
                    else
                        _SetRateFlag &= ~SetRateFlags.HOVFare;
                }
            }

            public bool LuxuryFare
            {
                get { return (_SetRateFlag & SetRateFlags.LuxuryFare) > 0; }
                set
                {
                    if (value)
                        _SetRateFlag |= SetRateFlags.LuxuryFare;
                    else
                        _SetRateFlag &= ~SetRateFlags.LuxuryFare;
                }
            }

            public bool NoLevy
            {
                get { return (_SetRateFlag & SetRateFlags.NoLevy) > 0; }
                set
                {
                    if (value)
                        _SetRateFlag |= SetRateFlags.NoLevy;
                    else
                        _SetRateFlag &= ~SetRateFlags.NoLevy;
                }
            }

            public bool Access
            {
                get { return (_SetRateFlag & SetRateFlags.Access) > 0; }
                set
                {
                    if (value)
                        _SetRateFlag |= SetRateFlags.Access;
                    else
                        _SetRateFlag &= ~SetRateFlags.Access;
                }
            }

            public byte[] ToByte()
            {
                int capacity = 2;
                List<byte> rateSet = new List<byte>(capacity);
                CollectionsMarshal.SetCount(rateSet, capacity);
                Span<byte> span = CollectionsMarshal.AsSpan(rateSet);
                int index = 0;

                span[index] = this.Rate;
                index++;

                span[index] = (byte)_SetRateFlag;
                return rateSet.ToArray();
            }

            public override string ToString()
            {
                return $"Rate = {Rate}, Flags = {_SetRateFlag}";
            }

        }

        /// <summary>
        /// Extras-change event: extra name read with a limit of 32, then old charge, new charge and
        /// extras total; any read failure is logged and returns false.
        /// </summary>
        internal class MeterExtraChangeEventMessage : ByteConverter
        {
            public string ExtraName { get; private set; } = string.Empty;

            public MeterExtraChangeEventMessage()
            {
            }

            public uint OldExtraChargeCents { get; private set; }
            public uint NewExtraChargeCents { get; private set; }
            public uint ExtrasTotalCents { get; private set; }

            public bool Parse(byte[] payload)
            {
                var success = false;

                try
                {
                    var index = 0;

                    ReadUTF8NullMaxLengthString(payload, ref index, out string extraName, 32);
                    this.ExtraName = extraName;

                    ReadBigEndian(payload, ref index, out uint oldExtraChargeCents);
                    this.OldExtraChargeCents = oldExtraChargeCents;

                    ReadBigEndian(payload, ref index, out uint newExtraChargeCents);
                    this.NewExtraChargeCents = newExtraChargeCents;

                    ReadBigEndian(payload, ref index, out uint extrasTotalCents);
                    this.ExtrasTotalCents = extrasTotalCents;

                    success = true;
                }
                catch (Exception ex)
                {
                    Logger.LogException(EventName, "Failed to parse MeterExtraEventMessage", ex);
                }

                return success;
            }

            public override string ToString()
            {
                var stringBuilder = new StringBuilder("MeterExtraEventMessage:\r\n");
                stringBuilder.Append("   ExtraName: ").Append(this.ExtraName).Append("\r\n");
                stringBuilder.Append("   OldExtraChargeCents: ").Append(this.OldExtraChargeCents).Append("\r\n");
                stringBuilder.Append("   NewExtraChargeCents: ").Append(this.NewExtraChargeCents).Append("\r\n");
                stringBuilder.Append("   ExtrasTotalCents: ").Append(this.ExtrasTotalCents).Append("\r\n");
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Toll event: a flag byte whose bit 0 means removed, the toll name read with a limit of
        /// 32, then the charge and total; e.g. flag byte 0x01 is a removal and 0x00 an addition.
        /// </summary>
        internal class MeterTollEventMessage : ByteConverter
        {
            private enum EventFlags : byte
            {
                TollRemoved = 0x01,

            }

            private EventFlags _EventFlags;

            public string TollName { get; private set; } = string.Empty;

            public MeterTollEventMessage()
            {
            }

            public uint TollChargeCents { get; private set; }
            public uint TollsTotalCents { get; private set; }

            public bool IsTollRemoved
            {
                get { return (_EventFlags & EventFlags.TollRemoved) > 0; }
                set { if (value) _EventFlags |= EventFlags.TollRemoved; else _EventFlags &= ~EventFlags.TollRemoved; }
            }

            /// <summary>
            /// Always the inverse of IsTollRemoved; setting it writes the opposite bit value.
            /// </summary>
            public bool IsTollAdded
            {
                get { return !IsTollRemoved; }
                set { IsTollRemoved = !value; }
            }

            public bool Parse(byte[] payload)
            {
                var success = false;

                try
                {
                    var index = 0;
                    _EventFlags = (EventFlags)payload[index++];
                    ReadUTF8NullMaxLengthString(payload, ref index, out string tollName, 32);
                    this.TollName = tollName;

                    ReadBigEndian(payload, ref index, out uint tollChargeCents);
                    this.TollChargeCents = tollChargeCents;

                    ReadBigEndian(payload, ref index, out uint tollsTotalCents);
                    this.TollsTotalCents = tollsTotalCents;

                    success = true;
                }
                catch (Exception ex)
                {
                    Logger.LogException(EventName, $"Failed to parse {nameof(MeterTollEventMessage)}", ex);
                }

                return success;
            }

            public override string ToString()
            {
                var stringBuilder = new StringBuilder("MeterExtraEventMessage:\r\n");
                stringBuilder.Append("   IsExtraAddedOrRemoved: ").Append(this.IsTollRemoved ? "Removed" : "Added").Append("\r\n");
                stringBuilder.Append("   ExtraName: ").Append(this.TollName).Append("\r\n");
                stringBuilder.Append("   ExtraChargeCents: ").Append(this.TollChargeCents).Append("\r\n");
                stringBuilder.Append("   ExtrasTotalCents: ").Append(this.TollsTotalCents).Append("\r\n");
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// One named price item inside an itemised TLV: name read with a limit of 32, then a price
        /// in cents; a read failure returns false and the caller skips the item.
        /// </summary>
        public class PriceComponentRecord : ByteConverter
        {
            public string Name { get; private set; } = string.Empty;
            public uint PriceCents { get; private set; }

            public bool Parse(byte[] payload, ref int byteIndex)
            {
                try
                {
                    ReadUTF8NullMaxLengthString(payload, ref byteIndex, out string name, 32);
                    this.Name = name;

                    ReadBigEndian(payload, ref byteIndex, out uint priceCents);
                    this.PriceCents = priceCents;
                }
                catch
                {
                    return false;
                }

                return true;
            }

            public override string ToString()
            {
                var stringBuilder = new StringBuilder();

                stringBuilder.Append("Name: ").Append(this.Name).Append("\n");
                stringBuilder.Append("Price Cents: ").Append(this.PriceCents).Append("\n");

                return stringBuilder.ToString();
            }
        }



        #endregion

        #region Dalvarix Meter Encryption

        /// <summary>
        /// Builds a 32-bit seed from bytes computed from the meter type, clocks it through 37 LFSR
        /// steps and XORs the collected bits with MASK, so the key is fixed for each meter type.
        /// </summary>
        private static uint GenerateEncryptionKey(byte meterType)
        {
            const int MASK = unchecked((int)0x82DA2A20);

            uint lfsrValue;

            if (meterType == 11)
            {
                // Ignore Polarity if it's an SR meter
                lfsrValue = (uint)(meterType | 0x32) << 24 |
                        (~(uint)meterType | 0x55) << 16 |
                        (uint)(meterType | 0xAA) << 8 |
                        0x01;
            }
            else
            {
                // For every type but 11 the low seed byte is the inverted type; type 11 uses 0x01
                // there, and that is the only difference.
                lfsrValue = (uint)(meterType | 0x32) << 24 |
                        (~(uint)meterType | 0x55) << 16 |
                        (uint)(meterType | 0xAA) << 8 |
                        (~(uint)meterType & 0xff);
            }

            return unchecked((uint)MASK) ^ enc_lfsr(ref lfsrValue, 37, GENERIC_METER_ENCRYPTION_POLY);
        }

        /// <summary>
        /// Encryption XORs data with a key stream, so applying the same stream again restores the
        /// original.
        /// </summary>
        static void Decrypt(ref uint lfsr, ref uint param1, ref uint param2)
        {
            // Encryption and decryption are intentionally symmetrical
            Encrypt(ref lfsr, ref param1, ref param2);
        }

        /// <summary>
        /// lfsr is advanced by reference: 23 bits are discarded, param1 is XORed with the next 32
        /// bits and param2 with the 32 after; swapping the two words would give the wrong result.
        /// </summary>
        static void Encrypt(ref uint lfsr, ref uint param1, ref uint param2)
        {
            // We never use the first 23 bits, so discard them without storing them
            enc_lfsr(ref lfsr, 23, GENERIC_METER_ENCRYPTION_POLY);

            // Proper binary stream crypto
            param1 = param1 ^ enc_lfsr(ref lfsr, 32, GENERIC_METER_ENCRYPTION_POLY);
            param2 = param2 ^ enc_lfsr(ref lfsr, 32, GENERIC_METER_ENCRYPTION_POLY);
        }

        /// <summary>
        /// One step of the register: shift right and, if the bit shifted out was 1, XOR in the
        /// feedback value; it keeps no state of its own.
        /// </summary>
        private static uint enc_lfsr_OneBit(uint lfsr, uint feedback)
        {
            // Shift right one bit - result will have zero at MSB
            uint A = lfsr >> 1;

            if ((lfsr & 0x01) > 0)
            {
                // If the original LSB was 1, result is A XOR feedback, i.e. 1010 right shift -> 0101 XOR 0110 -> 0011
                A = A ^ feedback;
            }
            // else result just equals A, i.e. 1110 right shift -> 0111 (LSB is zero so no application of feedback)

            // return the new lfsr, we lose the shifted bit off the end
            return A;
        }

        /// <summary>
        /// Each bit shifted out of lfsr enters ret at bit 31 and earlier bits move right; e.g. N =
        /// 3 with bits 1, 0, 1 gives 0xA0000000, and with N = 37 the first five bits fall off the
        /// bottom, leaving the last 32.
        /// </summary>
        private static uint enc_lfsr(ref uint lfsr, int N, uint feedback)
        {
            // store and return the N bits of lfsr shifted out
            uint ret = 0;

            // Push out N bits
            for (var cnt = 0; cnt < N; cnt++)
            {
                ret = ret >> 1;

                if ((lfsr & 0x01) > 0)
                {
                    // If the bit being shifted out is a one, set the equivalent bit in the return value
                    ret |= 0x80000000;
                }

                // Do a bitwise shift on lfsr given the feedback value
                lfsr = enc_lfsr_OneBit(lfsr, feedback);
            }

            return ret;
        }

        /// <summary>
        /// Same update as ComputeChecksum but over a whole array with a caller-supplied starting
        /// value; both callers here start from 0xFFFF, and it protects the meter-on token and
        /// random value.
        /// </summary>
        private static void crc_ccitt(ref ushort CRC, byte[] dat)
        {
            {
                ushort shftCRC;
                uint i;

                for (i = 0; i < dat.Length; i++)
                {
                    shftCRC = (ushort)((CRC & 0xff) << 8);
                    CRC = (ushort)(shftCRC | (((CRC >> 4) ^ CRC) >> 8));
                    CRC = (ushort)(CRC ^ (((CRC & 0xff) << 5) ^
                                                      ((CRC & 0x0F) << 12)));
                    CRC = (ushort)(CRC ^ dat[i]);
                }

            }
        }

        #endregion
        public void CancelMeterJob()
        {
        }
    }
}
