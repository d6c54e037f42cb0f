/*
 * Drives a taxi meter over a serial link. Outgoing requests are built into checksummed frames,
 * queued under time keys, and resent until the meter acknowledges them. Incoming bytes are split
 * into packets, acknowledged, grouped between start and end of transmission markers, and
 * dispatched by their two-character command. A timer polls the meter for status, and each extended
 * status reply drives the trip lifecycle in the shared application state: meter on and off, fares,
 * simulated key presses, and retrieval of trip and shift records. An open inbound exchange pauses
 * the outgoing queue, and repeated delivery failures or meter silence drop the verified state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Devices.Digitax;
using TaxiTabletUniversal.Core.Devices.Digitax.Messages;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;
using JobState = TaxiTabletUniversal.Core.State.JobState;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using Serilog;
using VehicleState = TaxiTabletUniversal.Core.State.VehicleState;

namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Inbound data reaches the base class as a list of MeterPacket per received chunk, and the
    /// base class hands each list back to ExecuteMessageAsync. Roof light control is carried out
    /// through the meter's taxi light request.
    /// </summary>
    public class DigitaxSerialMeter : BleSerialDevice<List<DigitaxSerialMeter.MeterPacket>>, IMeter, IRoofLightControl
    {
        /// <summary>
        /// One packet parsed from the wire, or a one-byte marker (ack, nack, start or end of
        /// transmission) that carries only Command. IsValid is true only when the checksum matched.
        /// Data holds the bytes between the 15-byte header and the checksum.
        /// </summary>
        public class MeterPacket
        {
            public byte Command { get; set; }
            public byte Subcommand { get; set; }
            public byte SequenceNumber { get; set; }
            public bool IsValid { get; set; }

            public byte[] Data { get; set; } = [];
        }

        /// <summary>
        /// Collects the packets of one inbound exchange, opened by a start of transmission marker
        /// and closed by an end of transmission marker. Its command pair is taken from the first
        /// packet added, and Data joins the payloads of all its packets in sequence-number order.
        /// </summary>
        private class MeterMessage : ICloneable
        {
            public byte Command
            {
                get; set;
            }

            public byte Subcommand
            {
                get; set;
            }

            public bool HasPackets
            {
                get { return Packets != null && Packets.Count > 0; }
            }

            /// <summary>
            /// True only when the stored packets already hold this sequence number and this packet
            /// has the same command pair as the first stored packet. With no packets it is false.
            /// </summary>
            public bool HasPacket(MeterPacket packet)
            {
                return HasPackets &&
                    Packets[0].Command == packet.Command &&
                    Packets[0].Subcommand == packet.Subcommand &&
                    Packets.FirstOrDefault(p => p.SequenceNumber == packet.SequenceNumber) != null;
            }

            /// <summary>
            /// A packet repeated with the same pair and sequence number, as when the meter resends,
            /// is skipped, so payload bytes are not duplicated. A packet with a different pair
            /// would still be added here; ExecuteMessageAsync filters those out before calling.
            /// </summary>
            public void AddPacket(MeterPacket packet)
            {
                if(HasPacket(packet))
                    return;
            
                Packets.Add(packet);
            }

            /// <summary>
            /// Rebuilt on every read. Example: packets with sequence numbers 2 then 1, carrying
            /// [C,D] and [A,B], give [A,B,C,D]. With no packets the result is an empty array.
            /// </summary>
            public byte[] Data
            {
                get
                {
                    byte[] data = [];
                    if(HasPackets)
                    {
                        using(var ms = new MemoryStream())
                        {
                            foreach(var packet in Packets.OrderBy(p => p.SequenceNumber))
                                ms.Write(packet.Data, 0, packet.Data.Length);

                            data = ms.ToArray();
                        }
                    }
                    return data;
                }
            }

            /// <summary>
            /// The copy gets its own packet list, but the packet objects in that list are shared
            /// with the source.
            /// </summary>
            public object Clone()
            {
                return new MeterMessage()
                {
                    Command = this.Command,
                    Subcommand = this.Subcommand,
                    Packets = this.Packets.ToList(),
                };
            }

            private List<MeterPacket> Packets = [];
        }

        /// <summary>
        /// An outgoing frame that waits in _OutgoingMessages until the meter acknowledges it. Key
        /// is both its dictionary key and its place in the send order. NumberOfRetries counts
        /// transmissions, so 0 means the frame was never sent, which is what
        /// TryRemoveAllUnsentMessagesFromSendingQueue checks for.
        /// </summary>
        private class MeterQueueMessage
        {
            public MeterQueueMessage(byte[] data, byte sequenceNumber, DateTime key, byte command, byte subcommand, string description = "")
            {
                Data = data;
                // MinValue marks a message that has not been sent yet; CheckMessageQueue stamps
                // the time of each transmission.
                UtcLastSent = DateTime.MinValue;
                NumberOfRetries = 0;
                Description = description;
                SequenceNumber = sequenceNumber;
                Command = command;
                Subcommand = subcommand;
                Key = key;
            }

            public byte[] Data;
            public DateTime UtcLastSent;
            public DateTime Key;
            public int NumberOfRetries;
            public string Description;
            public byte SequenceNumber;
            public byte Command;
            public byte Subcommand;
        }

        private const bool IsDetailedDebug = false;

        /// <summary>
        /// When true, each outgoing command gets its high bit set, packets end with the end of
        /// transmission byte instead of end of packet, and every payload is serialised in its
        /// binary form. A subclass can override this.
        /// </summary>
        protected virtual bool SendDataInBinaryVariant => true;

        /// <summary>
        /// Set by SetHired and cleared when a Hired status arrives. While it is set, a ForHire
        /// status makes the handler press OP on the meter instead of turning the app's meter off.
        /// </summary>
        private bool _isSetHiredClicked;
        private bool _IsKeyboardDisabled;

        /// <summary>
        /// Only a change of value has any effect. Enable and disable requests that are queued but
        /// unsent are dropped first, so the meter receives only the latest choice. A disable asks
        /// the meter for 60 seconds and restarts the 60-second timer. When the timer fires,
        /// MeterKeyboardDisableTimeout clears the backing field without sending anything, and
        /// CheckMeterEnable sets the property again, which sends a fresh 60-second disable for as
        /// long as the condition holds.
        /// </summary>
        public bool IsKeyboardDisabled 
        { 
            get => _IsKeyboardDisabled;
            set
            {
                if (_IsKeyboardDisabled != value)
                {
                    _IsKeyboardDisabled = value;

                    TryRemoveAllUnsentMessagesFromSendingQueue(Digitax.OutCommands.SetKeyboardDisable, Digitax.OutSubCommands.KeyboardDisableRequest);
                    TryRemoveAllUnsentMessagesFromSendingQueue(Digitax.OutCommands.SetKeyboardDisable, Digitax.OutSubCommands.KeyboardDisableTimeoutRequest);
                    if (value)
                    {
                        SendKeyboardDisableRequest(60);
                        _MeterKeyboardDisableTimer.Restart(false); // reset 60 seconds before taking action
                    }
                    else
                    {
                        SendKeyboardEnableRequest();
                        _MeterKeyboardDisableTimer.Stop();
                    }
                }
            }
        }
        /// <summary>
        /// Set only from configuration. It switches status parsing, fare adjustment, shift closing,
        /// stopping and spooler use to the Vellazo behaviour.
        /// </summary>
        public bool UseVellazoSpec { get; private set; }
        public bool IsDisposed { get; private set; }
        protected const string EventName = "Digitax";
        /// <summary>
        /// Set by CancelMeterJob. While it is set, status replies in Hired or
        /// StoppedPaymentCanRestart zero the fares and press keys to end the trip, and the next
        /// ForHire status clears it together with IsSpoolerUpdated.
        /// </summary>
        private bool IsTripCancelled { get; set; }
        /// <summary>
        /// Keeps the receipt for a cancelled or stopped trip from being queued to the printer
        /// spooler more than once per trip.
        /// </summary>
        private bool IsSpoolerUpdated { get; set; }


        /// <summary>
        /// Framing bytes. Ack, nack and start of transmission are recognised anywhere in the
        /// inbound stream, even inside a packet. Start of packet begins capturing, and end of
        /// packet or end of transmission ends it.
        /// </summary>
        private const byte _StartOfTransmission = 0x01;
        private const byte _StartOfPacket = 0x02;
        private const byte _EndOfPacket = 0x03;
        private const byte _EndOfTransmission = 0x04;
        private const byte _Ack = 0x06;
        private const byte _Nack = 0x15;

        /// <summary>
        /// Meter key codes sent in key-press commands. The status handler presses key 4 then OP, or
        /// OP alone, to move the meter between its trip states.
        /// </summary>
        private const byte _Key4 = 0x2;
        private const byte _KeyOp = 0x01;

        /// <summary>
        /// Device addresses. Every outgoing packet is addressed from the MDT to the taximeter.
        /// </summary>
        private const ushort _DeviceID_Taximeter = 0x0001;  // Digitax
        private const ushort _DeviceID_MDT = 0x0002;        // MDT
        private const ushort _DeviceID_Printer = 0x0004;    // Digitax Printer

        /// <summary>
        /// Commands that ExecuteMessageAsync treats as one-byte markers rather than as data
        /// packets.
        /// </summary>
        private readonly byte[] SpecialCommands = [_Ack, _Nack, _StartOfTransmission, _EndOfTransmission];

        private readonly DeviceRole _DeviceRoles = DeviceRole.Meter;

        /// <summary>
        /// Capture state is kept across receive calls, so a packet split over several chunks is
        /// rebuilt in full before it is parsed.
        /// </summary>
        private MemoryStream _inboundPacket = new MemoryStream();
        private bool _capturingPacket = false;

        /// <summary>
        /// Incremented before each use, and as a byte it wraps from 255 to 0, so the first message
        /// gets 2. It is used only to match acknowledgements to queued messages.
        /// </summary>
        private byte _SendingSequenceNumber = 1;

        /// <summary>
        /// Guards picking, sending and acknowledging queue entries together with the retry timer.
        /// The dictionary is concurrent, but these steps must happen as one unit.
        /// </summary>
        private object _OutgoingMessagesQueueSync = new object();

        private PrintBytesHelper _PrintHelper;

        /// <summary>
        /// Set from configuration. True sends each extra in its own meter slot; false sends their
        /// sum as a single extra.
        /// </summary>
        private bool _UseItemisedExtras = false;
        private const int MAX_EXTRAS = 4;
        /// <summary>
        /// The extras last sent, by slot, compared with new values so that unchanged ones are not
        /// sent again.
        /// </summary>
        private int[] _ExtrasCents;

        private const uint MAX_ATTEMPS_TO_RETRIEVE_METER_SHIFT_DATA = 3;    // Do not retrieve the shift data if exceeded this number

        /// <summary>
        /// Starts at construction time, so the 16-second silence check in RequestMeterStatus does
        /// not fire before the meter has had a chance to answer.
        /// </summary>
        private DateTime _LastMeterMessageReceivedUtc = DateTime.UtcNow;
        /// <summary>
        /// Four timers. Status polling runs every 2 seconds right after binding and every 5 seconds
        /// after that. The ack retry runs at 1.5 seconds, the keyboard disable refresh at 60
        /// seconds, and the inbound exchange timeout at 10 seconds.
        /// </summary>
        private readonly PCLTimer _SendStatusRequestTimer;
        private readonly PCLTimer _RetryTimer;
        private readonly PCLTimer _MeterKeyboardDisableTimer;
        private readonly PCLTimer _MessageTransmissionTimer;

        /// <summary>
        /// Keeps extended trip detail requests at least 10 seconds apart.
        /// </summary>
        private DateTime _LastTripDetailsRequestTimeUtc = DateTime.MinValue;

        /// <summary>
        /// _IsTariffSet stops the status handler from selecting pricing by distance once a tariff
        /// has been chosen; SendGoVacant clears it for the next trip. The fixed-price fields hold
        /// the last price the app asked for.
        /// </summary>
        private bool _IsTariffSet = false;
        private bool _IsFixedPriceSet = false;
        private int _FixedPriceCents = 0;

        /// <summary>
        /// Sequence number of the message most recently written to the meter. An Ack removes the
        /// queued message with this number, and 0 means no message is waiting for one.
        /// </summary>
        private byte _lastSentMessageSequenceNumber = 0;
        /// <summary>
        /// The job whose meter was last turned on. After it completes, the meter's trip details and
        /// any re-sent extras are tied to it.
        /// </summary>
        [DisallowNull]
        private JobData? _LastPickedUpJob;
        /// <summary>
        /// Caps extended trip detail requests at three per picked-up job; it is reset at each
        /// meter-on.
        /// </summary>
        private byte _NumberOfTripDetailsRequests = 0;
        /// <summary>
        /// This flag and the other one-off request flags are reset in ResetLocalMeterState, so each
        /// of those requests is sent once per binding.
        /// </summary>
        private bool _RequestMeterInfoSent = false;
        /// <summary>
        /// Filled from the general info reply. Model, SerialNumber, FirmwareVersion and
        /// TariffTableVersion read it and return empty strings until it has arrived.
        /// </summary>
        private Digitax.GeneralInfoResponseMessagePayload? _MeterInfo;

        /// <summary>
        /// The last fares seen while the meter was hired. At meter-off they are used when the final
        /// status reports no positive fare.
        /// </summary>
        private MeterFares _lastValidMeterFares = new MeterFares();

        /// <summary>
        /// Allows up to three open-shift-info requests, 10 seconds apart, per sign-off cycle; the
        /// count is reset on sign-off.
        /// </summary>
        private byte _NumberOfOpenShiftInfoRequests = 0;
        private DateTime _LastOpenShiftInfoRequestTimeUtc = DateTime.MinValue;

        /// <summary>
        /// The last parsed extended status and the time it arrived. CheckMeterEnable ignores it
        /// once it is 10 seconds old.
        /// </summary>
        private Digitax.ExtendedStatusMessagePayload? _LastMeterStatusInfo;
        private DateTime _LastMeterStatusInfoReceivedTimeUtc = DateTime.MinValue;

        /// <summary>
        /// Stop-flow state for the Vellazo spec. SendGoVacant sets _isStopMeterClicked.
        /// _isMeterStopping is set once OP has been pressed from Hired, so the next
        /// StoppedPaymentCanRestart status completes the stop.
        /// </summary>
        private bool _isStopMeterClicked = false;
        private bool _isMeterStopping = false;
        private bool _RequestValidTripDistanceThresholdSent = false;
        /// <summary>
        /// Minimum trip distance read from tariff question 0; null until it is read. When the value
        /// is positive, shorter trips are marked null fare by distance.
        /// </summary>
        private uint? _ValidTripDistanceThreshold;
        private bool _SetClockRequestSent = false;
        /// <summary>
        /// Long buffer search state. The requested flag is set when a search is sent, and the
        /// in-progress flag is set when the meter starts returning results. Both clear on
        /// completion, and no new search is sent while either one is set.
        /// </summary>
        private bool _IsLongBufferSearchRequested = false;
        private bool _IsLongBufferSearchInProgress = false;
        /// <summary>
        /// Shifts stored locally without meter data. The list is loaded once per logon and walked
        /// in order through _LastAwaitingMeterDataShiftIndex, which starts at -1.
        /// </summary>
        private bool _ShiftsAwaitingMeterDataRetrieved = false;
        private List<ShiftDataExtended> _ShiftsAwaitingMeterData;
        private int _LastAwaitingMeterDataShiftIndex = -1;
        private DateTime _LastLongBufferSearchRequestTimeUtc = DateTime.MinValue;

        /// <summary>
        /// Ring buffer of the last ten times a message was dropped after five sends; MinValue marks
        /// an empty slot. CheckMessageQueue uses it to detect three failures within 120 seconds.
        /// </summary>
        private readonly DateTime[] _MessageDeliveryFailureHistory = new DateTime[10];
        private int _MessageDeliveryFailureIndex = 0;

        /// <summary>
        /// Static, so the receive handlers of all instances share one lock.
        /// </summary>
        private static readonly Lock _bufferLock = new Lock();
        /// <summary>
        /// Outgoing queue keyed by a UTC time, with the smallest key sent first. Two messages
        /// created at the same clock reading share a key, and the second one is not added.
        /// </summary>
        private readonly ConcurrentDictionary<DateTime, MeterQueueMessage> _OutgoingMessages = [];

        /// <summary>
        /// The exchange being assembled between start and end of transmission. It is null outside
        /// an exchange, and data packets arriving then are dropped.
        /// </summary>
        private MeterMessage? _CurrentMeterMessage = null;

        /// <summary>
        /// Registers the code-page encodings, builds the receipt helper for 24-character lines, and
        /// creates the four timers without starting them. It also subscribes to the job and vehicle
        /// events, which Dispose unsubscribes.
        /// </summary>
        public DigitaxSerialMeter() : base()
        {
            System.Text.Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            Encoding encoding = Encoding.ASCII;
            _PrintHelper = new PrintBytesHelper(PrinterCharactersPerLine, encoding);

            _SendStatusRequestTimer = new PCLTimer(RequestMeterStatus, 5000);
            _RetryTimer = new PCLTimer(CheckRetries, 1500);
            _MeterKeyboardDisableTimer = new PCLTimer(
                continuation: null,
                action: MeterKeyboardDisableTimeout,
                period_ms: 60000,
                numActionsToRun: 1);      // only run once every startTimeout_Ms
            _MessageTransmissionTimer = new PCLTimer(
                continuation: null,
                action: MessageTransmissionTimeout,
                period_ms: 10000,     // 10 seconds
                numActionsToRun: 1);  // only run once every startTimeout_Ms

            _ShiftsAwaitingMeterData = new List<ShiftDataExtended>();

            _ExtrasCents = new int[MAX_EXTRAS];

            AppState.Jobs.CurrentJobChanged += JobState_CurrentJobChanged;
            AppState.Vehicle.LogonStatusChanged += Vehicle_LogonStatusChanged;
            AppState.Vehicle.IsAwaitingMeterShiftInfoChanged += Vehicle_IsAwaitingMeterShiftInfoChanged;
        }

        /// <summary>
        /// Retry timer callback. Stopping the timer first matters because CheckMessageQueue skips
        /// while it runs; it then resends the head of the queue, which is still unacknowledged.
        /// </summary>
        private void CheckRetries()
        {
            lock (_OutgoingMessagesQueueSync)
            {
                _RetryTimer.Stop();
            }

            CheckMessageQueue();
        }

        /// <summary>
        /// Works only from a status reply less than 10 seconds old; otherwise the keyboard state is
        /// left as it is. The keyboard is locked when the meter is ForHire but the vehicle may not
        /// start a meter, or when the current job's meter has started and finished but the job is
        /// not yet complete.
        /// </summary>
        private void CheckMeterEnable()
        {
            if(_LastMeterStatusInfo != null)
            {
                if((DateTime.UtcNow - _LastMeterStatusInfoReceivedTimeUtc).TotalSeconds < 10)
                {
                    IsKeyboardDisabled = (_LastMeterStatusInfo.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.ForHire &&
                        !AppState.Vehicle.CanStartMeter) ||
                        (AppState.Jobs.TryGetCurrentJob(out var job) && job.IsMeterStarted && job.IsMeterFinished && !job.IsComplete);
                }
            }
        }
        
        /// <summary>
        /// Clears the backing field without sending an enable. The re-check below then sees a
        /// change and resends a 60-second disable if the lock is still wanted; if it is not,
        /// nothing is sent.
        /// </summary>
        private void MeterKeyboardDisableTimeout()
        {
            _IsKeyboardDisabled = false;
            CheckMeterEnable();
        }

        /// <summary>
        /// Fires 10 seconds after a start of transmission that had no end. Dropping the partial
        /// exchange and restarting the queue keeps outgoing messages from being held back
        /// indefinitely.
        /// </summary>
        private void MessageTransmissionTimeout()
        {
            _CurrentMeterMessage = null;
            CheckMessageQueue();
        }
        
        /// <summary>
        /// Marks the object disposed before tearing it down. Then it stops the timers and unhooks
        /// the state events subscribed in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            IsDisposed = true;
            base.Dispose(disposing);
            _SendStatusRequestTimer.Dispose();
            _RetryTimer.Dispose();
            _MeterKeyboardDisableTimer.Dispose();
            _MessageTransmissionTimer.Dispose();

            AppState.Jobs.CurrentJobChanged -= JobState_CurrentJobChanged;
            AppState.Vehicle.LogonStatusChanged -= Vehicle_LogonStatusChanged;
            AppState.Vehicle.IsAwaitingMeterShiftInfoChanged -= Vehicle_IsAwaitingMeterShiftInfoChanged;
        }

        public override DeviceRole DeviceRoles
        {
            get { return _DeviceRoles; }
        }

        public override string DeviceName
        {
            get { return "Digitax Meter"; }
        }

        /// <summary>
        /// Stops all polling and retries before the link goes down; SetEnabled(false) only writes a
        /// log line.
        /// </summary>
        protected override void PreDisconnectAction()
        {
            base.PreDisconnectAction();
            StopTimers();
            SetEnabled(false);
        }

        /// <summary>
        /// A boolean that does not parse leaves the current value, and a missing key leaves its
        /// setting unchanged.
        /// </summary>
        protected override void ApplyConfigurationParameters()
        {
            base.ApplyConfigurationParameters();

            if(_ConfigurationParameters.TryGetValue("UseItemisedExtras", out string? useItemisedExtrasConfigValueString))
            {
                if(bool.TryParse(useItemisedExtrasConfigValueString.Trim(), out bool useItemisedExtrasConfigValue))
                    _UseItemisedExtras = useItemisedExtrasConfigValue;
            }

            if(_ConfigurationParameters.TryGetValue("UseVellazoSpec", out string? useVellazoSpecConfigValueString))
            {
                if(bool.TryParse(useVellazoSpecConfigValueString.Trim(), out bool useVellazoSpecConfigValue))
                {
                    // One value sets the app start capability, the Vellazo meter configuration
                    // and this flag together.
                    CanStartFromApp = AppState.VellazoMeter.IsMeterConfigured =
                        UseVellazoSpec = useVellazoSpecConfigValue;
                }
            }

            if(_ConfigurationParameters.TryGetValue("VellazoTariffs", out string? vellazoTariffsConfigValueString))
            {
                if (!string.IsNullOrEmpty(vellazoTariffsConfigValueString))
                {
                    // The format is comma-separated number-description pairs; for example
                    // "1-Day,2-Night" gives tariffs 1 and 2. An entry with no dash or with more
                    // than one, such as "3-Late-Night", is dropped. Spaces are kept as written.
                    string[] availableMeterTariffs = vellazoTariffsConfigValueString.Split(',');
                    AppState.VellazoMeter.AvailableTariffs = availableMeterTariffs
                                                                .ToList()
                                                                .Where(x => x.Split('-').Length == 2)
                                                                .Select(x => new MeterTariff
                                                                {
                                                                    TariffNumberText = x.Split('-')[0],
                                                                    Description = x.Split("-")[1],
                                                                })
                                                                .ToImmutableArray();
                }
            }

            if(_ConfigurationParameters.TryGetValue("VellazoExtras", out string? vellazoExtrasConfigValueString))
            {
                if (!string.IsNullOrEmpty(vellazoExtrasConfigValueString))
                {
                    // The format is name-price-id, for example "Bags-5.00-2". Entries that do not
                    // split into exactly three parts are dropped, a non-numeric id becomes 0, and
                    // the price stays a string.
                    string[] availableIncomingBookingExtras = vellazoExtrasConfigValueString.Split(',');
                    AppState.VellazoMeter.AvailableExtras = availableIncomingBookingExtras
                                                                .ToList()
                                                                .Select(x=> x.Split('-'))
                                                                .Where(splitResult => splitResult.Length == 3)
                                                                .Select(splitResult => new VellazoExtra
                                                                {
                                                                    ExtraName = splitResult[0],
                                                                    Price = splitResult[1],
                                                                    ExtraId = int.TryParse(splitResult[2], out int result) ? result : 0
                                                                })
                                                                .ToImmutableArray();
                }
            }

            // Logs the raw lists split on commas but before filtering, so dropped entries still
            // show in the log.
            Logger.LogInformation(EventName, $"Configured {DeviceName}, {nameof(UseVellazoSpec)}: {UseVellazoSpec}",
            new Dictionary<string, object>
            {
                ["Data"] = new
                {
                    UseItemisedExtras = _UseItemisedExtras,
                    UseVellazoSpec,
                    VellazoTariffs = vellazoTariffsConfigValueString?.Split(',') ?? Array.Empty<string>(),
                    VellazoExtras = vellazoExtrasConfigValueString?.Split(',') ?? Array.Empty<string>(),
                }
            });
        }

        /// <summary>
        /// Ignored until the meter is verified, and ignored for unspecified reasons. Beyond
        /// logging, meter-on records the job for later trip-detail matching and pushes a fixed
        /// price. A job edit pushes a changed fixed price. Meter-off and finalisation re-check the
        /// keyboard lock.
        /// </summary>
        protected void JobState_CurrentJobChanged(object? sender, JobState.JobChangeData jobChangeData)
        {
            if (IsVerified && jobChangeData.ChangeReason != JobState.JobChangeReason.Unspecified)
            {
                StringBuilder logMessage = new StringBuilder();
                if(jobChangeData.Job != null)
                {
                    var format = "{0} {1} Changed: reason = {2}";
                    if (jobChangeData.ChangeReason == JobState.JobChangeReason.JobPromotedToCurrent ||
                        jobChangeData.ChangeReason == JobState.JobChangeReason.JobDeclined ||
                        jobChangeData.ChangeReason == JobState.JobChangeReason.JobAllocated)
                    {
                        format = "New Current Job is {0} {1}: reason = {2}";
                    }
                    logMessage.AppendFormat(format, jobChangeData.Job.IsStreetHail ? "Street Hail" : "Booking",
                        jobChangeData.Job.JobNumber, jobChangeData.ChangeReason.ToString());

                    if (jobChangeData.ChangeReason == JobState.JobChangeReason.MeterOn)
                    {
                        _LastPickedUpJob = jobChangeData.Job;
                        // A new trip gets a fresh allowance of three trip detail requests.
                        _NumberOfTripDetailsRequests = 0;

                        // SetFixedPrice stores the price and sends it only when the current job's
                        // meter has started.
                        if (jobChangeData.Job.IsFixedPrice)
                            SetFixedPrice(jobChangeData.Job.FixedPriceCents);
                    }
                    else if (jobChangeData.ChangeReason == JobState.JobChangeReason.JobModified)
                    {
                        // check if fixed price has changed
                        if (jobChangeData.Job.IsFixedPrice &&
                            jobChangeData.Job.FixedPriceCents != _FixedPriceCents)
                        {
                            SetFixedPrice(jobChangeData.Job.FixedPriceCents);
                        }
                    }
                    else if (jobChangeData.ChangeReason == JobState.JobChangeReason.MeterOff)
                    {
                        // The Vellazo meter state is reset at meter off, unless the meter is
                        // still running or has already been reset.
                        if(!AppState.VellazoMeter.IsMeterRunning && !AppState.VellazoMeter.IsVellazoMeterReset)
                        {
                            AppState.VellazoMeter.ResetVellazoMeter();
                        }
                        CheckMeterEnable();
                    }
                }
                else
                {
                    logMessage.AppendFormat("Job Changed: current job is null, reason = {0}", jobChangeData.ChangeReason.ToString());
                }
                Logger.LogInformation(EventName, logMessage.ToString());

                if (jobChangeData.ChangeReason == JobState.JobChangeReason.JobFinalized)
                    CheckMeterEnable();
            }
        }

        /// <summary>
        /// Signing on forgets the awaiting-shifts list, so it is reloaded from storage on the next
        /// ForHire status. Signing off renews the open-shift-info allowance.
        /// </summary>
        private void Vehicle_LogonStatusChanged(object? sender, (bool isSignedOn, VehicleState.BaseLogonStatuses logonStatus, int driverNumber) e)
        {
            if (e.isSignedOn)
            {
                _ShiftsAwaitingMeterDataRetrieved = false;
                _ShiftsAwaitingMeterData = new List<ShiftDataExtended>();
                _LastAwaitingMeterDataShiftIndex = -1;
            }
            else
            {
                _NumberOfOpenShiftInfoRequests = 0;
            }

            CheckMeterEnable();
        }

        private void Vehicle_IsAwaitingMeterShiftInfoChanged(object? sender, EventArgs e)
        {
            CheckMeterEnable();
        }

        /// <summary>
        /// Only writes a log line; nothing is sent to the meter.
        /// </summary>
        public void SetEnabled(bool isEnabled)
        {
            Logger.LogInformation(EventName, $"SetEnabled {isEnabled}");
        }

        /// <summary>
        /// Marks a hire request and asks for status. The OP key press itself happens in the ForHire
        /// branch of the status handler, once the meter's state has been confirmed.
        /// </summary>
        public void SetHired()
        {
            _isSetHiredClicked = true;

            if (UseVellazoSpec)
            {
                // Reset the spooler, so driver can check shift before going for hire
                ResetPrinterSpooler();
            }

            // No request is added when one is already queued, whether sent or not, so polls do not
            // stack up.
            if(!IsMessageTypePresentInSendingQueue(Digitax.OutCommands.Request, Digitax.OutSubCommands.ExtendedMeterStateRequest))
                RequestMeterStatus();
        }

        public void ResetVacant()
        {
            SendGoVacant();
        }

        /// <summary>
        /// Persisting a null fare is done by selecting a reserved tariff value.
        /// </summary>
        public void PersistNullFareTrip()
        { 
            SendSelectTariffRequest(Digitax.TariffValues.NullFarePersist);
        }

        public string Model
        {
            get 
            {
                return _MeterInfo != null ? "Digitax " + _MeterInfo.HardwareModel : "";
            }
        }
        
        /// <summary>
        /// Prefers the hardware ID and falls back to the modem IMEI. It is empty when neither is
        /// set or no meter info has arrived.
        /// </summary>
        public string SerialNumber
        {
            get 
            {
                if (_MeterInfo != null)
                {
                    if (!string.IsNullOrEmpty(_MeterInfo.HardwareID))
                        return _MeterInfo.HardwareID;

                    if (!string.IsNullOrEmpty(_MeterInfo.ModemIMEI))
                        return _MeterInfo.ModemIMEI;
                }
                    
                return "";
            }
        }
        
        public string FirmwareVersion
        {
            get 
            {
                // For example, firmware 3 with sub-version 12 reads as "3.12".
                return _MeterInfo != null ? $"{_MeterInfo.FirmwareVersionNumber}.{_MeterInfo.FirmwareSubVersionNumber}" : "";
            }
        }

        public string TariffTableVersion
        {
            get 
            {
                return _MeterInfo != null ? _MeterInfo.TariffsCRC.ToString() : "";
            }
        }

        public string MeterSettings
        {
            get { return ""; }
        }

        public bool DriverToggleEnabled
        {
            get { return true; }
        }
        public bool CanStartFromApp { get ; set ; }
        public int PrinterCharactersPerLine
        {
            get { return 24; }
        }

        /// <summary>
        /// The price is stored even when it is not sent, so the status handler can apply it when a
        /// trip starts on the meter.
        /// </summary>
        public void SetFixedPrice(int priceCents)
        {
            _IsFixedPriceSet = true;
            _FixedPriceCents = priceCents;

            if(AppState.Jobs.TryGetCurrentJob(out var job) && job.IsMeterStarted)
            {
                SendFixedPriceRequest((uint)priceCents);
            }
        }

        /// <summary>
        /// Clears only the local state; nothing is sent to the meter.
        /// </summary>
        public void ClearFixedPrice()
        {
            _IsFixedPriceSet = false;
            _FixedPriceCents = 0;
        }

        /// <summary>
        /// force resends values even when they are unchanged, as when a finished job's extras are
        /// replayed to the meter.
        /// </summary>
        public void SetExtras(IList<int> extrasCents, bool force)
        {
            if (_UseItemisedExtras)
            {
                // Item # 0 is the meter fare value, Extras start from item 1

                int i;

                // Slots 0 to 3 go to meter extras 1 to 4. Example: local [0,0,0,0] and new
                // [200,0,150] send 200 as extra 1 and 150 as extra 3. Entries past the fourth are
                // ignored.
                for (i = 0; i < Math.Min(MAX_EXTRAS, extrasCents.Count); i++)
                {
                    if (_ExtrasCents[i] != extrasCents[i] || force)
                    {
                        _ExtrasCents[i] = extrasCents[i];
                        SendReplaceExtra((uint)_ExtrasCents[i], ((byte)(i + 1)));
                    }
                }
            }
            else
            {
                // The sum covers every entry of the new list, but only the first four are copied
                // locally, and local slots past the new list's length keep their old values.
                // Example: local [100,0,0,0] and new [100,50] give 150 against 100, so 150 is sent
                // as extra 5.
                var previousSum = _ExtrasCents.Sum();
                var currentSum = extrasCents.Sum();   // sum the extras into Extra # 5

                // copy the extras locally
                for (int i = 0; i < Math.Min(MAX_EXTRAS, extrasCents.Count); i++)
                    _ExtrasCents[i] = extrasCents[i];

                if (previousSum != currentSum || force)
                    SendReplaceExtra((uint)currentSum, ((byte)5));
            }
        }

        /// <summary>
        /// Changing extras marks the Vellazo meter state as no longer reset.
        /// </summary>
        public void SetExtras(IList<int> extrasCents)
        {
            SetExtras(extrasCents, false);
            if(UseVellazoSpec)
                AppState.VellazoMeter.IsVellazoMeterReset = false;
        }


        public void SetDiscount(int discountCents)
        {
            SendSetDiscountAmountRequest((uint)discountCents);
        }

        /// <summary>
        /// The tariff number is cast to a byte, so values outside 0 to 255 wrap.
        /// </summary>
        public void SetTariff(int tariffNumber)
        {
            if (UseVellazoSpec)
            {
                // Reset the spooler, so driver can check tariff
                ResetPrinterSpooler();
            }

            SendSelectTariffRequest((byte)tariffNumber);
        }

        /// <summary>
        /// When asked, the close is queued before the open. The open always uses the skip-log
        /// variant.
        /// </summary>
        public void OpenShift(int driverNumber, bool closePreviousShift)
        {
            if (closePreviousShift)
            {
                SendShiftEnd();
            }

            SendShiftStart((uint)driverNumber, false);
        }

        /// <summary>
        /// The last-closed-shift request goes out 5 seconds later on a background task, and only if
        /// the driver is still logged on at that point.
        /// </summary>
        public void CloseShiftAndRetrieveShiftDetails()
        {
            SendShiftEnd();

            Task.Run(async () =>
            {
                await Task.Delay(5000);

                if(AppState.Vehicle.IsLoggedOn)
                    SendLastClosedShiftDetailsRequest();
            });
        }

        public void RequestCurrentShiftDetails()
        {
            SendCurrentShiftDetailsRequest();
        }

        public void RequestDiagnosticShiftInformation()
        {
            ReadStatisticalMemoryBlock(1);
        }

        /// <summary>
        /// Only end-of-shift details are reported as supported.
        /// </summary>
        public bool Supports(MeterSupport support)
        {
            switch(support)
            {
                case MeterSupport.EndOfShiftDetails:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Only the roof light flag and its on or off state are sent; the tariff number does not
        /// enter the request.
        /// </summary>
        public void SetRoofLight(bool lightOn, int tariffNumber)
        {
            SendTaxiLightControlRequest(Digitax.TaxiLightControlMessagePayload.TaxiLightControlFlags.RoofLight, lightOn);
        }

        /// <summary>
        /// Runs when the serial link is bound. Local protocol state is cleared and the meter is
        /// treated as verified. A shift is opened for a logged-on driver who has no shift and is
        /// not waiting on meter shift info. Status polling starts at 2 seconds until the first
        /// status reply slows it to 5.
        /// </summary>
        protected override void OnSerialIOBound()
        {
            ResetLocalMeterState();

            IsVerified = true;
            if (AppState.Vehicle.IsLoggedOn || AppState.CommsUdp.IsInOfflineMode)
            {
                SetEnabled(true);
            }
            if (AppState.Vehicle.IsLoggedOn && !AppState.Vehicle.IsAwaitingMeterShiftInfo && AppState.Vehicle.CurrentShiftNumber == 0)
            {
                SendShiftStart((uint)AppState.Vehicle.DriverNumber, false);
            }
            
            _SendStatusRequestTimer.Period_ms = 2000;
            _SendStatusRequestTimer.Restart(true);
        }

        /// <summary>
        /// This async void handler has no awaits, so it runs to completion under the shared lock.
        /// Both timestamps are set before parsing, so any received bytes, even unparseable ones,
        /// count as meter activity for the heartbeat and for the 16-second silence check.
        /// </summary>
        protected override async void TxRx_RxHandler(ITxRx serialIO, byte[] data, byte channel = 0)
        {
            // thread safety: lock the entire method, do not allow multiple threads to run it simultaneously
            using (_bufferLock.EnterScope())
            {
                try
                {
                    LastHeartbeatReceived_UTC = DateTime.UtcNow;
                    _LastMeterMessageReceivedUtc = DateTime.UtcNow;

                    TryVerifyInboundMessage(data);
                }
                catch(Exception ex)
                {
                    Logger.LogException(EventName, $"Exception in DigitaxSerialMeter TxRx_RxHandler, {ex.Message}", ex);
                }
            }
        }

        /// <summary>
        /// Scans one received chunk byte by byte. Markers become one-byte packets at once. Bytes
        /// between start of packet and end of packet or transmission are captured and parsed. A
        /// packet ended by end of transmission also gets an end marker appended, and that marker is
        /// what closes the exchange. Returns whether anything was found.
        /// </summary>
        private bool TryVerifyInboundMessage(byte[] buffer)
        {
            bool isInboundMessageCompleted = false;
            var receivedPackets = new List<MeterPacket>();

            foreach (var b in buffer)
            {
                if (b == _Ack || b == _Nack || b == _StartOfTransmission)  // single byte specials
                {
                    receivedPackets.Add(new MeterPacket() { Command = b });
                }
                else if (b == _StartOfPacket)
                {
                    _capturingPacket = true;
                    // A new start of packet discards any partial capture.
                    _inboundPacket.SetLength(0);
                    _inboundPacket.WriteByte(b);
                }
                else if (b == _EndOfTransmission || b == _EndOfPacket)
                {
                    _capturingPacket = false;

                    _inboundPacket.WriteByte(b);
                    byte[] packetBytes = _inboundPacket.ToArray();
                    _inboundPacket.SetLength(0);

                    // A failed parse adds nothing; for a checksum mismatch, ParseInboundPacket has
                    // already sent a Nack.
                    if (ParseInboundPacket(packetBytes, out MeterPacket? packet))
                    {
                        receivedPackets.Add(packet);
                        // The end marker is added only when its packet parsed, so a lone end of
                        // transmission byte with no packet before it is not reported.
                        if (b == _EndOfTransmission)
                        {
                            // add an end of transmission to the response
                            receivedPackets.Add(new MeterPacket() { Command = b });

                            // inbound message is complete
                            isInboundMessageCompleted = true;
                        }
                    }
                }
                else if (_capturingPacket)
                {
                    // Bytes outside a packet that are not markers are ignored.
                    _inboundPacket.WriteByte(b);
                }
            }

            if (receivedPackets.Count > 0)
            {
                // The list goes to the inherited inbound queue. Processing is started without
                // awaiting, and only once a whole exchange has arrived, so earlier chunks wait in
                // the queue until then.
                _InboundMessages.Enqueue(receivedPackets);
                if (isInboundMessageCompleted)
                    ProcessInboundMessagesAsync().ConfigureAwait(false);

                return true;
            }

            return false;
        }

        /// <summary>
        /// The base-class framing path always reports no message; framing is done by the private
        /// overload above.
        /// </summary>
        protected override bool TryVerifyInboundMessage(byte[] buffer, ref int startIndex, int stopIndex, out List<MeterPacket> receivedPackets)
        {
            receivedPackets = new List<MeterPacket>();
            return false;
        }


        /// <summary>
        /// Handles one chunk's packets in order. An Ack releases the head of the outgoing queue.
        /// Start of transmission opens a new exchange and pauses sending. Valid data packets join
        /// the open exchange. End of transmission hands the exchange to HandleMessage and resumes
        /// sending. Diagnostic lines are collected and logged once at the end.
        /// </summary>
        protected override ValueTask ExecuteMessageAsync(List<MeterPacket> message)
        {
            var sb = new StringBuilder();

            try
            {
                foreach (var packet in message)
                {
                    if (Logger.IsTemporaryRemoteLoggingEnabled(LogType.MeterDiagnostics))
                    {
                        string command;
                        switch (packet.Command)
                        {
                            case _Ack:
                                command = "Ack";
                                break;
                            case _Nack:
                                command = "Nack";
                                break;
                            case _StartOfTransmission:
                                command = "SOH";
                                break;
                            case _EndOfTransmission:
                                command = "ETX";
                                break;
                            default:
                                command = packet.Command.ToString();
                                break;
                        }
                        sb.AppendLine($"Meter Rx Command: {command}, Data: {(BitConverter.ToString(packet.Data).Replace("-", " "))}");
                    }

                    // Markers carry no data and are handled by kind; everything else is treated as
                    // a data packet.
                    if (SpecialCommands.Contains(packet.Command))
                    {
                        switch (packet.Command)
                        {
                            case _Nack:
                                // Not acceptable, but as we request actions from the meter that may be impossible
                                // (like going for hire because the driver hasn't confirmed they are available)
                                // we ignore nacks on requests for regular data (ExtStatus), as we slow them down
                                // if we don't get any data back.
                                break;

                            case _Ack:
                                lock (_OutgoingMessagesQueueSync)
                                {
                                    // The queue advances only when the acknowledged sequence
                                    // number is found, so an Ack with nothing pending changes
                                    // nothing.
                                    if (!_OutgoingMessages.IsEmpty && TryRemoveFromSendingQueue(_lastSentMessageSequenceNumber, out MeterQueueMessage? mqm))
                                    {
                                        _RetryTimer.Stop();
                                        _lastSentMessageSequenceNumber = 0;
                                        CheckMessageQueue();
                                    }
                                }
                                break;

                            case _StartOfTransmission:
                                // The beginning of a message exchange with the meter - Create a message
                                _CurrentMeterMessage = new MeterMessage();
                                // While this timer runs, CheckMessageQueue sends nothing, so the
                                // app does not talk over the meter in the middle of an exchange.
                                _MessageTransmissionTimer.Start(true);
                                break;

                            case _EndOfTransmission:
                                // The end of a message exchange with the meter - If we have a valid message, handle it
                                if (_CurrentMeterMessage != null && _CurrentMeterMessage.HasPackets)
                                    HandleMessage(_CurrentMeterMessage);
                                else if (Logger.IsTemporaryRemoteLoggingEnabled(LogType.MeterDiagnostics))
                                    sb.AppendLine($"Received ETX, but no valid message");

                                _CurrentMeterMessage = null; // Unset the _CurrentMeterMessage for next iteration
                                _MessageTransmissionTimer.Stop();
                                CheckMessageQueue(); // see if there is now further messages to send
                                break;
                        }
                    }
                    else
                    {
                        // The high bit marks a binary payload; only the low seven bits are the
                        // command letter.
                        byte command = (byte)(packet.Command & 0x7F);
                        if (Logger.IsTemporaryRemoteLoggingEnabled(LogType.MeterDiagnostics))
                            sb.AppendLine($"Meter Packet Rx [{packet.SequenceNumber:X2}], cmd = {(char)command}{(char)packet.Subcommand}");

                        // receiving packets of bytes from the device
                        if (packet.IsValid)
                        {
                            _LastMeterMessageReceivedUtc = DateTime.UtcNow;

                            if (_CurrentMeterMessage != null)
                            {
                                // The first valid packet fixes the exchange's command pair. Later
                                // packets with another pair are dropped, and packets with no open
                                // exchange are ignored.
                                if (!_CurrentMeterMessage.HasPackets) // currently there is no packet in current message
                                {
                                    _CurrentMeterMessage.Command = packet.Command;
                                    _CurrentMeterMessage.Subcommand = packet.Subcommand;
                                    _CurrentMeterMessage.AddPacket(packet);
                                }
                                else
                                {
                                    // if this packet is part of the currently built message, add it in
                                    if (packet.Command == _CurrentMeterMessage.Command && packet.Subcommand == _CurrentMeterMessage.Subcommand)
                                        _CurrentMeterMessage.AddPacket(packet);
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Logger.LogException(EventName, $"Error on execute message", e);

                if(Logger.IsTemporaryRemoteLoggingEnabled(LogType.MeterDiagnostics))
                    sb.AppendLine($"DigitaxSerialMeter.ExecuteMessage Exception: {e.Message}");
            }

            if (sb.Length > 0)
                Logger.LogInformation(EventName, $"Execute message", new Dictionary<string, object> { { "Data", sb } });

            return ValueTask.CompletedTask;
        }

        /// <summary>
        /// Queued at high priority after each shift close under the Vellazo spec.
        /// </summary>
        private void SendClearShiftCommand()
        {
            byte ackSequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.Control, 
                    Digitax.OutSubCommands.EmptyShiftCommand,
                    out ackSequenceNumber,
                    new Digitax.Messages.EmptyShiftMessagePayload(10, 0).Serialize(SendDataInBinaryVariant)),
                ackSequenceNumber,
                Digitax.OutCommands.Control, Digitax.OutSubCommands.EmptyShiftCommand,
                "Empty shift");
        }

        /// <summary>
        /// Simulates a key press on the meter. The status handler uses it to step the meter between
        /// the hired, stopped and for-hire states.
        /// </summary>
        private void SendKeyPressCommand(byte pressedKey, string description)
        {
            byte ackSequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.KeyPressed,
                    Digitax.OutSubCommands.KeyPressedMessage,
                    out ackSequenceNumber,
                    new Digitax.Messages.KeyPressedMessagePayload(pressedKey).Serialize(SendDataInBinaryVariant)),
                ackSequenceNumber,
                Digitax.OutCommands.KeyPressed, Digitax.OutSubCommands.KeyPressedMessage,
                description);
        }

        /// <summary>
        /// Used only under the Vellazo spec. Any fare above 90,000,000 is reduced by a fixed
        /// 94,967,296, and smaller fares pass through unchanged.
        /// </summary>
        uint AdjustNegativeFare(uint fareCents)
        {
            // fare cant be less than zero
            if (fareCents > 90_000_000)
                return Convert.ToUInt32(fareCents - 94967296);
            return fareCents;
        }

        /// <summary>
        /// Decodes one completed exchange. The command byte's high bit says whether the payload is
        /// binary, and only letter-or-digit command pairs are dispatched, as a two-character
        /// string, to the matching parser. Replies that fail to parse are skipped without logging,
        /// and exceptions are logged and swallowed.
        /// </summary>
        private void HandleMessage(MeterMessage meterMessage)
        {
            string? logMessage;
            var payload = meterMessage.Data;

            try
            {
                byte command = (byte)(meterMessage.Command & 0x7F);
                byte subcommand = meterMessage.Subcommand;
                bool binary = (meterMessage.Command & 0x80) == 0x80;

                if (Logger.IsTemporaryRemoteLoggingEnabled(LogType.MeterDiagnostics))
                    Logger.LogInformation(EventName, $"Meter Rx: Binary = {binary}, Command = {(char)command}{(char)subcommand} : {3}",
                    LogPriority.InformationHigh,
                    new Dictionary<string, object> { { "Data", BitConverter.ToString(payload).Replace("-", " ") } });

                // Example: command 0xC1 with subcommand 0x42 gives binary true and the pair "AB".
                if (Char.IsLetterOrDigit((char)command) && Char.IsLetterOrDigit((char)subcommand))
                {
                    var commandAndSubCommand = new string([(char)command, (char)subcommand]);
                    switch (commandAndSubCommand)
                    {
                        // These replies are recognised but need no action.
                        case Digitax.InCommands.ShiftMemory:
                        case Digitax.InCommands.TransferDataReceived:
                        case Digitax.InCommands.ApplicationEvent:
                            break;

                        case Digitax.InCommands.GeneralInfo:
                            {
                                var generalInfo = new Digitax.GeneralInfoResponseMessagePayload();
                                if(generalInfo.Parse(payload, binary))
                                {
                                    Logger.LogInformation(EventName, "Received extended meter info", LogPriority.InformationHigh, new Dictionary<string, object> { { "Data", generalInfo } });

                                    _MeterInfo = generalInfo;
                                }

                                break;
                            }

                        case Digitax.InCommands.ExtendedStatus:
                            {
                                // Vellazo meters use a different status layout, selected by the
                                // constructor flag.
                                var extendedMeterState = UseVellazoSpec ? new Digitax.ExtendedStatusMessagePayload(true) : new Digitax.ExtendedStatusMessagePayload(false);
                                if (extendedMeterState.Parse(payload, binary))
                                {
                                    Logger.LogInformation(EventName, $"Received extended meter status: {extendedMeterState.Status}",
                                        LogPriority.InformationHigh, new Dictionary<string, object> { { "Data", extendedMeterState } });

                                    // A good reply moves polling from the start-up 2 seconds to 5
                                    // and restarts the countdown.
                                    _SendStatusRequestTimer.Period_ms = 5000; // next iterations can be every 5 seconds, we may already be waiting for the timer
                                    _SendStatusRequestTimer.Restart(true);

                                    // Status requests still waiting to be sent are dropped, since
                                    // this reply already answers them.
                                    TryRemoveAllUnsentMessagesFromSendingQueue(
                                        Digitax.OutCommands.Request, Digitax.OutSubCommands.ExtendedMeterStateRequest);

                                    // The status is stored only after a successful parse, so
                                    // CheckMeterEnable works from complete data.
                                    _LastMeterStatusInfoReceivedTimeUtc = DateTime.UtcNow;
                                    _LastMeterStatusInfo = extendedMeterState;

                                    // This branch follows a trip that was started on the meter
                                    // itself, and it runs only once the distance threshold is
                                    // known.
                                    if (AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.IsMeterRunning && currentJob.MeterStartMethod == MeterStartType.ExternalMeter)
                                    {
                                        if (_ValidTripDistanceThreshold != null)
                                        {
                                            var fareCents = UseVellazoSpec ? AdjustNegativeFare(extendedMeterState.FareCents) : extendedMeterState.FareCents;

                                            // Example: a meter fare of 1200 and a job flag fall of
                                            // 350 give flag fall 350 and fare 850. With no job
                                            // flag fall, flag fall is 1200 and fare is also 1200.
                                            // With a threshold of 500 and 320 m travelled, the
                                            // trip is null fare by distance.
                                            var fares = new MeterFares()
                                            {
                                                TotalDistanceMeters = extendedMeterState.TripDistanceMeters,
                                                PickupTimeSeconds = extendedMeterState.PickupTimeSeconds,
                                                IsNullFareByDistance = _ValidTripDistanceThreshold.Value > 0 &&
                                                                        extendedMeterState.TripDistanceMeters < _ValidTripDistanceThreshold.Value,
                                                FlagFallCents = currentJob.FlagFallCents > 0 ? currentJob.FlagFallCents : fareCents,
                                                FareCents = (fareCents - currentJob.FlagFallCents),
                                                ExtrasCents = extendedMeterState.ExtrasCents
                                            };

                                            if (extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.Hired ||
                                                extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.StoppedPaymentCanRestart)
                                            {
                                                // A pending stop presses key 4 then OP when the
                                                // meter can restart, or OP alone while it is still
                                                // hired. In the second case the flag stays set until
                                                // the restartable state arrives.
                                                if (extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.StoppedPaymentCanRestart && _isStopMeterClicked)
                                                {
                                                    SendKeyPressCommand(_Key4, "Pressed key4");
                                                    SendKeyPressCommand(_KeyOp, "Pressed OP");
                                                    _isStopMeterClicked = false;
                                                }
                                                else if (extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.Hired && _isStopMeterClicked)
                                                {
                                                    SendKeyPressCommand(_KeyOp, "Pressed OP");
                                                }

                                                // Each hired reply refreshes the fallback fares that
                                                // are used at meter-off.
                                                _lastValidMeterFares = fares;

                                                AppState.Jobs.TrySetCurrentJobFaresFromMeter(fares);
                                                if(extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.Hired)
                                                {
                                                    AppState.Jobs.SetMeterSuppliedTariffOnCurrentJob(extendedMeterState.TariffNumber, 0);
                                                    _isSetHiredClicked = false;
                                                }

                                            }
                                            else if (extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.ForHire ||
                                                extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.StoppedPayment)
                                            {
                                                Logger.LogInformation(EventName, $"AppState.Jobs.TrySetMeterOff()  status: {extendedMeterState.Status}", LogPriority.InformationHigh, new Dictionary<string, object> { { "Data", extendedMeterState } });

                                                // A final status with a zero or negative fare falls
                                                // back to the last hired fares when those were
                                                // positive. The fallback is then cleared for the
                                                // next trip.
                                                if (fares.FareCents <= 0)
                                                {
                                                    if ((_lastValidMeterFares?.FareCents ?? 0) > 0)
                                                        fares = _lastValidMeterFares;
                                                }

                                                _lastValidMeterFares = new MeterFares();
                                                AppState.Jobs.TrySetMeterOff(true, meterTotals: fares);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The branches below run when no meter-started trip is
                                        // running. That covers in-app trips under the Vellazo spec
                                        // and the moment a trip starts on the meter.
                                        if (extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.Hired ||
                                            extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.StoppedPaymentCanRestart)
                                        {
                                            // Keep updating the last valid meter fares, in case we get into
                                            // a for hire state with incomplete fare information
                                            var fareCents = UseVellazoSpec ? AdjustNegativeFare(extendedMeterState.FareCents) : extendedMeterState.FareCents;
         
                                            if (currentJob != null)
                                            {
                                                // A cancelled trip reports all zeros. Without a
                                                // known threshold, GetValueOrDefault gives 0, and no
                                                // trip is marked null fare by distance.
                                                _lastValidMeterFares = (IsTripCancelled) ? new MeterFares()
                                                {
                                                    TotalDistanceMeters = 0,
                                                    PickupTimeSeconds = 0,
                                                    IsNullFareByDistance = true,
                                                    FlagFallCents = 0,
                                                    FareCents = 0,
                                                    ExtrasCents = 0
                                                } : new MeterFares()
                                                {
                                                    TotalDistanceMeters = extendedMeterState.TripDistanceMeters,
                                                    PickupTimeSeconds = extendedMeterState.PickupTimeSeconds,
                                                    IsNullFareByDistance = _ValidTripDistanceThreshold.GetValueOrDefault() > 0 &&
                                                                           extendedMeterState.TripDistanceMeters < _ValidTripDistanceThreshold.GetValueOrDefault(),
                                                    FlagFallCents = currentJob.FlagFallCents > 0 ? currentJob.FlagFallCents : fareCents,
                                                    FareCents = (fareCents - currentJob.FlagFallCents),
                                                    ExtrasCents = extendedMeterState.ExtrasCents
                                                };
                                                // To cancel, OP is pressed while the meter is hired.
                                                // Once the meter can restart, the zero fares are
                                                // pushed, the receipt is queued once, and key 4 then
                                                // OP end the trip.
                                                if (IsTripCancelled)
                                                {
                                                    if (extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.Hired)
                                                    {
                                                        SendKeyPressCommand(_KeyOp, "Pressed OP");
                                                    }
                                                    else if (extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.StoppedPaymentCanRestart)
                                                    {
                                                        AppState.Jobs.TrySetCurrentJobFaresFromMeter(_lastValidMeterFares);

                                                        if(currentJob != null && !IsSpoolerUpdated)
                                                        {
                                                            UpdatePrinterSpoolerForReceipt(currentJob);
                                                            IsSpoolerUpdated = true;
                                                        }

                                                        SendKeyPressCommand(_Key4, "Pressed key4");
                                                        SendKeyPressCommand(_KeyOp, "Pressed OP");
                                                    }
                                                }
                                                else
                                                {
                                                    AppState.Jobs.TrySetCurrentJobFaresFromMeter(_lastValidMeterFares);
                                                }
                                            }

                                            // With the Vellazo spec, a hired meter starts the
                                            // trip as started in the app. The non-Vellazo path
                                            // below is the one that starts from the external
                                            // meter.
                                            if (extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.Hired && UseVellazoSpec && !AppState.Jobs.IsMeterOn)
                                            {
                                                AppState.Jobs.SetMeterOn(MeterStartType.InApp);
                                                _isSetHiredClicked = false;
                                            }
                                            else if (AppState.Vehicle.CanStartMeter && !AppState.Jobs.IsMeterOn && !UseVellazoSpec)
                                            {
                                                // Pricing is set before the app meter is turned on.
                                                // A dispatched booking gets its changed fixed price,
                                                // or else the stored fixed price, or else a
                                                // null-fare tariff when it is not yet due, meaning
                                                // its requested time is later than its received time
                                                // and still in the future. Any other trip gets the
                                                // stored fixed price or, when no tariff has been
                                                // chosen, pricing by distance.
                                                if (AppState.Jobs.TryGetCurrentJob(out var job) && job.IsDispatchedBooking)
                                                {
                                                    if (job.IsFixedPrice && job.FixedPriceCents != _FixedPriceCents)
                                                    {
                                                        _FixedPriceCents = job.FixedPriceCents;
                                                        SendFixedPriceRequest((uint)(job.FixedPriceCents));
                                                    }
                                                    else if (_IsFixedPriceSet)
                                                    {
                                                        SendFixedPriceRequest((uint)(_FixedPriceCents));
                                                    }
                                                    else if (job.JobRequestDateTime > job.JobReceivedDateTime &&
                                                             job.JobRequestDateTime > DateTime.Now)
                                                    {
                                                        // Job isn't due yet, don't apply fare rate
                                                        SendSelectTariffRequest(Digitax.TariffValues.NullFareDontIncludeDistance);
                                                    }
                                                }
                                                else if (_IsFixedPriceSet)
                                                {
                                                    SendFixedPriceRequest((uint)(_FixedPriceCents));
                                                }
                                                else if (!_IsTariffSet)
                                                {
                                                    SendSelectTariffRequest(Digitax.TariffValues.PricesByDistance);
                                                }

                                                // The meter's current fare becomes the trip's flag
                                                // fall. Local extras are then cleared, so all of the
                                                // new trip's extras count as changed.
                                                var fares = new MeterFares()
                                                {
                                                    FlagFallCents = (UseVellazoSpec ? AdjustNegativeFare(extendedMeterState.FareCents) : extendedMeterState.FareCents),
                                                    ExtrasCents = extendedMeterState.ExtrasCents
                                                };

                                                _ExtrasCents = new int[MAX_EXTRAS];

                                                Logger.LogInformation(EventName, $"AppState.Jobs.SetMeterOn()  status: {extendedMeterState.Status}", LogPriority.InformationHigh, new Dictionary<string, object> { { "Data", extendedMeterState } });
                                                AppState.Jobs.SetMeterOn(MeterStartType.ExternalMeter, 
                                                    extendedMeterState.TariffNumber, 
                                                    true,
                                                    fares);
                                            }
                                            else if (AppState.Jobs.TryGetCurrentJob(out var job2) &&
                                                     extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.StoppedPaymentCanRestart &&
                                                     _isStopMeterClicked && _isMeterStopping)
                                            {
                                                // Final step of a Vellazo stop. The receipt is
                                                // queued when any extras were confirmed; otherwise
                                                // the spooler is only reset. Key 4 then OP finish
                                                // the trip on the meter, and the app meter goes off
                                                // with the last hired fares.
                                                if (AppState.VellazoMeter.AvailableExtras.Where(x => x.IsConfirmed).ToList().Count > 0)
                                                {
                                                    UpdatePrinterSpoolerForReceipt(job2);
                                                }
                                                else
                                                {
                                                    ResetPrinterSpooler();
                                                }
                                                SendKeyPressCommand(_Key4, "Pressed key4");
                                                SendKeyPressCommand(_KeyOp, "Pressed OP");
                                                AppState.Jobs.TrySetMeterOff(true, meterTotals: _lastValidMeterFares);
                                                _isStopMeterClicked = false;
                                                _isMeterStopping = false;
                                            }
                                            else if (extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.Hired &&
                                                 _isStopMeterClicked && !_isMeterStopping)
                                            {
                                                // First step of a stop: OP is pressed from Hired,
                                                // then the handler waits for the restartable state.
                                                SendKeyPressCommand(_KeyOp, "Pressed OP");
                                                _isMeterStopping = true;
                                            }
                                            else if (extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.StoppedPaymentCanRestart &&
                                                     job2 == null)
                                            {
                                                // A restartable meter with no current job is
                                                // returned to for-hire with key 4 then OP.
                                                SendKeyPressCommand(_Key4, "Pressed key4");
                                                SendKeyPressCommand(_KeyOp, "Pressed OP");
                                            }
                                        }
                                        else if (extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.StoppedPayment)
                                        {
                                            // Once logon has settled (over 3 seconds) and no
                                            // started job exists, the meter is sent vacant. If the
                                            // last completed job still lacks meter trip details
                                            // and its distance equals the meter's trip distance,
                                            // its discount and extras are resent first, forcing
                                            // even unchanged extras.
                                            if (AppState.Vehicle.IsLoggedOn && 
                                                (DateTime.Now - AppState.Vehicle.LoggedOnDateTime).TotalSeconds > 3 &&
                                                (!AppState.Jobs.TryGetCurrentJob(out var currentJobSP) || !currentJobSP.IsMeterStarted))
                                            {
                                                if (_LastPickedUpJob != null && 
                                                    _LastPickedUpJob.IsComplete &&
                                                    !_LastPickedUpJob.IsNullFare &&
                                                    _LastPickedUpJob.FinalizeDateTime > DateTime.MinValue &&
                                                    (DateTime.Now - _LastPickedUpJob.FinalizeDateTime).TotalSeconds > 10 &&
                                                    !_LastPickedUpJob.HasMeterTripDetails &&
                                                    _LastPickedUpJob.JobDistanceMeters == extendedMeterState.TripDistanceMeters)
                                                {
                                                    SetDiscount(_LastPickedUpJob.DiscountCents);
                                                    SetExtras(_LastPickedUpJob.ItemizedExtrasCents, true);
                                                }

                                                SendGoVacant();
                                            }
                                        }
                                        else if (extendedMeterState.Status == Digitax.ExtendedStatusMessagePayload.ExtendedMeterStatus.ForHire)
                                        {
                                            // A running app meter is turned off on ForHire, unless
                                            // the app itself has just asked for a hire.
                                            if (AppState.Jobs.TryGetCurrentJob(out var currentJob2) && currentJob2.IsMeterRunning && !_isSetHiredClicked)
                                            {
                                                AppState.Jobs.TrySetMeterOff(true, meterTotals: _lastValidMeterFares);
                                            }

                                            if (IsTripCancelled)
                                            {
                                                IsTripCancelled = false;
                                                IsSpoolerUpdated = false;
                                            }
                                            if (_isStopMeterClicked)
                                            {
                                                _isStopMeterClicked = false;
                                                IsSpoolerUpdated = false;
                                            }
                                            // A pending hire is carried out here with OP, with
                                            // extras cleared for the new trip. The flag stays set
                                            // until a Hired status clears it.
                                            if (_isSetHiredClicked)
                                            {
                                                _ExtrasCents = new int[MAX_EXTRAS];

                                                SendKeyPressCommand(_KeyOp, "Pressed OP");
                                                IsSpoolerUpdated = false;
                                            }
                                            // Trip details for the last completed job are
                                            // requested at most three times, 10 seconds apart,
                                            // starting 10 seconds after finalisation. Once they
                                            // arrive, HasMeterTripDetails stops the requests.
                                            if (_LastPickedUpJob != null &&
                                                _LastPickedUpJob.IsComplete &&
                                                !_LastPickedUpJob.IsNullFare &&
                                                _LastPickedUpJob.FinalizeDateTime > DateTime.MinValue &&
                                                (DateTime.Now - _LastPickedUpJob.FinalizeDateTime).TotalSeconds > 10 &&
                                                !_LastPickedUpJob.HasMeterTripDetails &&
                                                _NumberOfTripDetailsRequests < 3 &&
                                                (DateTime.UtcNow - _LastTripDetailsRequestTimeUtc).TotalSeconds > 10)
                                            {
                                                _NumberOfTripDetailsRequests++;
                                                SendExtendedTripDetailsRequest(3);
                                            }
                                            else if (AppState.Vehicle.IsLoggedOn &&
                                                (DateTime.Now - AppState.Vehicle.LoggedOnDateTime).TotalSeconds > 10 &&
                                                !AppState.Vehicle.IsAwaitingMeterShiftInfo &&
                                                AppState.Jobs.TryGetCurrentJob(out var currentJob3) == false)
                                            {
                                                // With no shift known, up to three open-shift-info
                                                // requests are sent 10 seconds apart. Otherwise,
                                                // shifts missing meter data are recovered one long
                                                // buffer search at a time.
                                                if (AppState.Vehicle.CurrentShiftNumber == 0 && _NumberOfOpenShiftInfoRequests < 3 &&
                                                    (DateTime.UtcNow - _LastOpenShiftInfoRequestTimeUtc).TotalSeconds > 10)
                                                {
                                                    _NumberOfOpenShiftInfoRequests++;
                                                    RequestOpenShiftInfo();
                                                }
                                                else
                                                {
                                                    // The awaiting list is read from storage once per
                                                    // logon, passing the attempt limit along.
                                                    if (!_ShiftsAwaitingMeterDataRetrieved)
                                                    {
                                                        _ShiftsAwaitingMeterData = AppState.Storage.GetShiftsAwaitingMeterData(MAX_ATTEMPS_TO_RETRIEVE_METER_SHIFT_DATA);
                                                        _ShiftsAwaitingMeterDataRetrieved = true;

                                                        if (_ShiftsAwaitingMeterData.Count > 0)
                                                        {
                                                            var missingShiftsString = new StringBuilder("Missing Shifts:\n");
                                                            foreach (var shift in _ShiftsAwaitingMeterData)
                                                                missingShiftsString.AppendLine($"Shift #: {shift.ShiftNumber}, Driver: {shift.DriverNumber}, Shift Start (UTC): {shift.ShiftStart}, Shift End (UTC): {shift.ShiftEnd}, Attempts: {shift.AttemptsToRetrieveShiftData}");

                                                            Logger.LogInformation(EventName, missingShiftsString.ToString());
                                                        }
                                                    }

                                                    // A new search starts only when none is requested or
                                                    // running, another shift remains, and 10 seconds
                                                    // have passed since the last one. Example: with two
                                                    // awaiting shifts, the index goes from -1 to 0, then
                                                    // after completion to 1, and then no further
                                                    // searches are made.
                                                    if (!_IsLongBufferSearchRequested && !_IsLongBufferSearchInProgress &&
                                                        _ShiftsAwaitingMeterData.Count > 0 && _LastAwaitingMeterDataShiftIndex < (_ShiftsAwaitingMeterData.Count - 1) &&
                                                        (DateTime.UtcNow - _LastLongBufferSearchRequestTimeUtc).TotalSeconds > 10)
                                                    {
                                                        _LastAwaitingMeterDataShiftIndex++;

                                                        var nextShiftAwaitingMeterData = _ShiftsAwaitingMeterData[_LastAwaitingMeterDataShiftIndex];
                                                        // Asks for one record, as a quick search, by the
                                                        // shift's number and local start time.
                                                        RequestLongBufferSearchOldShifts(true, 1, (ushort)nextShiftAwaitingMeterData.ShiftNumber, nextShiftAwaitingMeterData.ShiftStart_local);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Every parsed status re-checks the keyboard lock against the
                                    // fresh state.
                                    CheckMeterEnable();

                                    // One-off requests after the first status: the distance
                                    // threshold, the meter info and the meter clock. Each flag is
                                    // set before sending so later replies do not queue duplicates,
                                    // and ResetLocalMeterState clears them at the next binding.
                                    if (_ValidTripDistanceThreshold == null && !_RequestValidTripDistanceThresholdSent)
                                    {
                                        _RequestValidTripDistanceThresholdSent = true;
                                        ReadTariffQuestion(0, (ushort)Digitax.TariffQuestions.ValidTripDistanceThreshold);
                                    }

                                    if (_MeterInfo == null && !_RequestMeterInfoSent)
                                    {
                                        _RequestMeterInfoSent = true;
                                        RequestMeterInfo();
                                    }

                                    if (!_SetClockRequestSent)
                                    {
                                        var dt = DateTime.Now;
                                        if (dt != DateTime.MinValue && dt != DateTime.MaxValue)
                                        {
                                            _SetClockRequestSent = true;
                                            SendSetClockRequest(dt);
                                        }
                                    }
                                }
 
                                break;
                            }

                        case Digitax.InCommands.ExtendedTripDetails:
                            {
                                var tripDetails = new Digitax.ExtendedTripDetailsMessagePayload();
                                if(tripDetails.Parse(payload, binary))
                                {
                                    Logger.LogInformation(EventName, $"Received extended trip details for trip {tripDetails.TripNumber}, shift {tripDetails.ShiftNumber}, driver {tripDetails.DriverNumber}", LogPriority.InformationHigh,
                                        new Dictionary<string, object> { { "Data", tripDetails } });

                                    // Details are attached only to a completed job that has none
                                    // yet, which also stops further requests. Otherwise the reply
                                    // is only logged.
                                    if (_LastPickedUpJob != null && _LastPickedUpJob.IsComplete && !_LastPickedUpJob.HasMeterTripDetails)
                                    {
                                        MeterTripDetailsExtended mtd = new MeterTripDetailsExtended()
                                        {
                                            IsStreetHail = _LastPickedUpJob.IsStreetHail,
                                            IsFixedPrice = _LastPickedUpJob.IsFixedPrice,
                                            IsFixedPriceEdited = _LastPickedUpJob.IsFixedPriceEdited,
                                            IsNoJobCharge = _LastPickedUpJob.IsNoShowMeterFareCharge,
                                            DispatchJobNumber = _LastPickedUpJob.JobNumber,
                                            MeterStartAreaNumber = (uint)_LastPickedUpJob.MeterOnAreaNumber,
                                            MeterStopAreaNumber = (uint)_LastPickedUpJob.MeterOffAreaNumber
                                        };
                                        
                                        // Lifetime distance comes from the last status reply, or
                                        // is 0 if none has arrived.
                                        mtd.LifetimeTotalDistanceUponTripCompletionKm = _LastMeterStatusInfo?.LifetimeTotalDistanceKm ?? 0;
                                        
                                        mtd.PaymentTypes = _LastPickedUpJob.PaymentTypes;
                                        mtd.NonCashAmountPaidExSurcharge = _LastPickedUpJob.NonCashAmountPaidExCardFee;
                                        mtd.OwnerSurcharge = _LastPickedUpJob.OwnerSurcharge;
                                        mtd.IsPaidByCash = _LastPickedUpJob.IsPaidByCash;

                                        mtd.VehicleID = AppState.Vehicle.VehicleID;
                                        mtd.DriverNumber = (int)tripDetails.DriverNumber;
                                        mtd.TripNumber = tripDetails.TripNumber;
                                        mtd.ShiftNumber = tripDetails.ShiftNumber;
                                        mtd.TotalFareCents = tripDetails.TotalFareCents;
                                        mtd.ExtrasCents = tripDetails.ExtrasCents;
                                        mtd.TipsCents = tripDetails.TipsCents;
                                        mtd.CreditCardFeeCents = (uint)_LastPickedUpJob.CardFeesTotalCents;
                                        mtd.DiscountCents = tripDetails.DiscountCents;
                                        mtd.PromotionCents = (uint)_LastPickedUpJob.PromotionCents;
                                        mtd.TollsCents = (uint)_LastPickedUpJob.TollCents;
                                        // Meter times are converted to UTC before they are stored.
                                        mtd.TripStartTime = tripDetails.TripStartTime.ToUniversalTime();
                                        mtd.TripEndTime = tripDetails.TripEndTime.ToUniversalTime();
                                        mtd.WaitingTimeSecs = tripDetails.WaitingTimeSecs;
                                        mtd.TotalDistanceSinceLastTripMeters = tripDetails.TotalDistanceMeters;
                                        mtd.HiredDistanceMeters = tripDetails.HiredDistanceMeters;
                                        mtd.OnCallDistanceMeters = tripDetails.OnCallDistanceMeters;
                                        mtd.MaxSpeed = tripDetails.MaxSpeed;
                                        mtd.TaxCents = tripDetails.TaxCents;
                                        mtd.TaxRate = tripDetails.TaxRate;
                                        mtd.InitialAmountCents = tripDetails.InitialAmountCents;
                                        mtd.RealFareCents = tripDetails.RealFareCents;
                                        mtd.MinimumFareCents = tripDetails.MinimumFareCents;
                                        mtd.FixedFareCents = tripDetails.FixedFareCents;
                                        mtd.TimeChargeCents = tripDetails.TimeChargeCents;
                                        mtd.DistanceChargeCents = tripDetails.DistanceChargeCents;
                                        mtd.TimePaidSecs = tripDetails.TimePaidSecs;
                                        mtd.DistancePaidMeters = tripDetails.DistancePaidMeters;
                                        mtd.TimeMovingOverCrossSpeedSecs = tripDetails.TimeMovingOverCrossSpeedSecs;
                                        mtd.DistanceMovingOverCrossSpeedMeters = tripDetails.DistanceMovingOverCrossSpeedMeters;
                                        mtd.RawData = payload;

                                        AppState.Vehicle.AddMeterTripDataToShiftHistory(mtd);
                                        _LastPickedUpJob.SetMeterTripDetails(mtd);
                                    }
                                }

                                break;
                            }

                        case Digitax.InCommands.FullShiftDetails:
                            {
                                var fullShiftDetailsMessagePayload = new Digitax.FullShiftDetailsMessagePayload();
                                if(fullShiftDetailsMessagePayload.Parse(payload, binary))
                                {
                                    Logger.LogInformation(EventName, $"Received full shift details for shift {fullShiftDetailsMessagePayload.ShiftNumber}: Car #: {fullShiftDetailsMessagePayload.CarNumber}, Driver #: {fullShiftDetailsMessagePayload.DriverNumber}, Shift Start (UTC): {fullShiftDetailsMessagePayload.ShiftStartTime_UTC}, Shift End (UTC): {fullShiftDetailsMessagePayload.ShiftEndTime_UTC}",
                                        LogPriority.InformationHigh, new Dictionary<string, object> { { "Data", fullShiftDetailsMessagePayload } });

                                    // Passenger-onboard distance is taken from the meter's Custom3
                                    // field in both sets of totals.
                                    ShiftDataExtended sd = new ShiftDataExtended()
                                    {
                                        ShiftNumber = fullShiftDetailsMessagePayload.ShiftNumber,
                                        VehicleID = AppState.Vehicle.VehicleID,
                                        MeterCarNumber = fullShiftDetailsMessagePayload.CarNumber,
                                        DriverNumber = (int)fullShiftDetailsMessagePayload.DriverNumber,
                                        ShiftStart = fullShiftDetailsMessagePayload.ShiftStartTime_UTC,
                                        ShiftStartInfo = new MeterLifetimeTotals()
                                        {
                                            UnitsQuantity = fullShiftDetailsMessagePayload.ShiftStartInfo.UnitsQuantity,
                                            TripsQuantity = fullShiftDetailsMessagePayload.ShiftStartInfo.TripsQuantity,
                                            TotalDistanceMeters = fullShiftDetailsMessagePayload.ShiftStartInfo.TotalDistanceMeters,
                                            HiredDistanceMeters = fullShiftDetailsMessagePayload.ShiftStartInfo.HiredDistanceMeters,
                                            ForHireDistanceMeters = fullShiftDetailsMessagePayload.ShiftStartInfo.ForHireDistanceMeters,
                                            BlackTripDistanceMeters = fullShiftDetailsMessagePayload.ShiftStartInfo.BlackTripDistanceMeters,
                                            OverSpeedDistanceMeters = fullShiftDetailsMessagePayload.ShiftStartInfo.OverSpeedDistanceMeters,
                                            PassengerOnboardDistanceMeters = fullShiftDetailsMessagePayload.ShiftStartInfo.Custom3,
                                            ForHireMovingTimeSeconds = fullShiftDetailsMessagePayload.ShiftStartInfo.ForHireMovingTimeSeconds,
                                            HiredMovingTimeSeconds = fullShiftDetailsMessagePayload.ShiftStartInfo.HiredMovingTimeSeconds,
                                            WaitingTimeSeconds = fullShiftDetailsMessagePayload.ShiftStartInfo.WaitingTimeSeconds,
                                            TotalTimeSeconds = fullShiftDetailsMessagePayload.ShiftStartInfo.TotalTimeSeconds,
                                            FareCents = fullShiftDetailsMessagePayload.ShiftStartInfo.FareCents,
                                            ExtrasCents = fullShiftDetailsMessagePayload.ShiftStartInfo.ExtrasCents,
                                            CreditCardChargeCents = fullShiftDetailsMessagePayload.ShiftStartInfo.CreditCardChargeCents,
                                            TaxCents = fullShiftDetailsMessagePayload.ShiftStartInfo.TaxCents,
                                            TipsCents = fullShiftDetailsMessagePayload.ShiftStartInfo.TipsCents
                                        },
                                        ShiftEndInfo = new MeterLifetimeTotals()
                                        {
                                            UnitsQuantity = fullShiftDetailsMessagePayload.ShiftEndInfo.UnitsQuantity,
                                            TripsQuantity = fullShiftDetailsMessagePayload.ShiftEndInfo.TripsQuantity,
                                            TotalDistanceMeters = fullShiftDetailsMessagePayload.ShiftEndInfo.TotalDistanceMeters,
                                            HiredDistanceMeters = fullShiftDetailsMessagePayload.ShiftEndInfo.HiredDistanceMeters,
                                            ForHireDistanceMeters = fullShiftDetailsMessagePayload.ShiftEndInfo.ForHireDistanceMeters,
                                            BlackTripDistanceMeters = fullShiftDetailsMessagePayload.ShiftEndInfo.BlackTripDistanceMeters,
                                            OverSpeedDistanceMeters = fullShiftDetailsMessagePayload.ShiftEndInfo.OverSpeedDistanceMeters,
                                            PassengerOnboardDistanceMeters = fullShiftDetailsMessagePayload.ShiftEndInfo.Custom3,
                                            ForHireMovingTimeSeconds = fullShiftDetailsMessagePayload.ShiftEndInfo.ForHireMovingTimeSeconds,
                                            HiredMovingTimeSeconds = fullShiftDetailsMessagePayload.ShiftEndInfo.HiredMovingTimeSeconds,
                                            WaitingTimeSeconds = fullShiftDetailsMessagePayload.ShiftEndInfo.WaitingTimeSeconds,
                                            TotalTimeSeconds = fullShiftDetailsMessagePayload.ShiftEndInfo.TotalTimeSeconds,
                                            FareCents = fullShiftDetailsMessagePayload.ShiftEndInfo.FareCents,
                                            ExtrasCents = fullShiftDetailsMessagePayload.ShiftEndInfo.ExtrasCents,
                                            CreditCardChargeCents = fullShiftDetailsMessagePayload.ShiftEndInfo.CreditCardChargeCents,
                                            TaxCents = fullShiftDetailsMessagePayload.ShiftEndInfo.TaxCents,
                                            TipsCents = fullShiftDetailsMessagePayload.ShiftEndInfo.TipsCents
                                        },
                                        RawData = payload,
                                        LastReceivedDateTime = DateTime.UtcNow
                                    };

                                    // The end time and the lifetime distance are set only when the
                                    // end year is 2020 or later; otherwise both are left unset.
                                    if (fullShiftDetailsMessagePayload.ShiftEndTime_UTC.Year >= 2020)
                                    {
                                        sd.ShiftEnd = fullShiftDetailsMessagePayload.ShiftEndTime_UTC;
                                        sd.LifetimeTotalDistanceUponShiftCompletionKm = _LastMeterStatusInfo?.LifetimeTotalDistanceKm ?? 0;

                                    }

                                    // Saved without waiting for completion.
                                    AppState.Vehicle.AddMeterShiftDataToShiftHistoryAsync(sd).DoNotAwait();
                                }

                                break;
                            }

                        case Digitax.InCommands.FullShiftInfo:
                            {
                                var fullShiftInfoMessagePayload = new Digitax.FullShiftInfo();
                                if (fullShiftInfoMessagePayload.Parse(payload, binary))
                                {
                                    // Diagnostic totals keep all five custom counters, unlike the
                                    // shift records.
                                    var diagInfo = new MeterLifetimeTotalsExtended()
                                    {
                                        UnitsQuantity = fullShiftInfoMessagePayload.UnitsQuantity,
                                        TripsQuantity = fullShiftInfoMessagePayload.TripsQuantity,
                                        TotalDistanceMeters = fullShiftInfoMessagePayload.TotalDistanceMeters,
                                        HiredDistanceMeters = fullShiftInfoMessagePayload.HiredDistanceMeters,
                                        ForHireDistanceMeters = fullShiftInfoMessagePayload.ForHireDistanceMeters,
                                        BlackTripDistanceMeters = fullShiftInfoMessagePayload.BlackTripDistanceMeters,
                                        OverSpeedDistanceMeters = fullShiftInfoMessagePayload.OverSpeedDistanceMeters,
                                        PassengerOnboardDistanceMeters = fullShiftInfoMessagePayload.Custom3,
                                        ForHireMovingTimeSeconds = fullShiftInfoMessagePayload.ForHireMovingTimeSeconds,
                                        HiredMovingTimeSeconds = fullShiftInfoMessagePayload.HiredMovingTimeSeconds,
                                        WaitingTimeSeconds = fullShiftInfoMessagePayload.WaitingTimeSeconds,
                                        TotalTimeSeconds = fullShiftInfoMessagePayload.TotalTimeSeconds,
                                        FareCents = fullShiftInfoMessagePayload.FareCents,
                                        ExtrasCents = fullShiftInfoMessagePayload.ExtrasCents,
                                        CreditCardChargeCents = fullShiftInfoMessagePayload.CreditCardChargeCents,
                                        TaxCents = fullShiftInfoMessagePayload.TaxCents,
                                        TipsCents = fullShiftInfoMessagePayload.TipsCents,

                                        Custom1 = fullShiftInfoMessagePayload.Custom1,
                                        Custom2 = fullShiftInfoMessagePayload.Custom2,
                                        Custom3 = fullShiftInfoMessagePayload.Custom3,
                                        Custom4 = fullShiftInfoMessagePayload.Custom4,
                                        Custom5 = fullShiftInfoMessagePayload.Custom5,

                                    };

                                    Logger.LogInformation(EventName, "Received full shift info", LogPriority.InformationHigh,
                                        new Dictionary<string, object> { { "Data", diagInfo } });

                                    AppState.Vehicle.AddMeterDiagnosticInfoAsync(diagInfo).DoNotAwait();
                                }

                                break;
                            }

                        case Digitax.InCommands.LongBufferSearchResultOldShifts:
                            {
                                Logger.LogInformation(EventName, "Long Buffer Search has started", LogPriority.InformationHigh);

                                try
                                {
                                    // The first result of a shift search adds one retrieval
                                    // attempt to the shift being searched and saves it, so later
                                    // loads see the higher count. Storage errors here are ignored.
                                    if (_IsLongBufferSearchRequested &&
                                        !_IsLongBufferSearchInProgress &&
                                        _ShiftsAwaitingMeterData.Count > 0 &&
                                        _LastAwaitingMeterDataShiftIndex < _ShiftsAwaitingMeterData.Count)
                                    {
                                        var shiftDataWithReattempt = _ShiftsAwaitingMeterData[_LastAwaitingMeterDataShiftIndex];
                                        shiftDataWithReattempt.AttemptsToRetrieveShiftData++;

                                        AppState.Storage.SaveShiftData(shiftDataWithReattempt);
                                    }
                                }
                                catch { }

                                // From this point no new search is sent until
                                // LongBufferSearchCompleted arrives.
                                _IsLongBufferSearchInProgress = true;
                                break;
                            }

                        case Digitax.InCommands.LongBufferSearchResultOldTrips:
                        case Digitax.InCommands.LongBufferSearchResultOldTripsNext:
                        case Digitax.InCommands.LongBufferSearchResultOldShiftsNext:
                            Logger.LogInformation(EventName, "Long Buffer Search has started", LogPriority.InformationHigh);
                            _IsLongBufferSearchInProgress = true;
                            break;

                        // Clearing both flags lets the next ForHire status start the search for
                        // the next awaiting shift.
                        case Digitax.InCommands.LongBufferSearchCompleted:
                            Logger.LogInformation(EventName, "Long Buffer Search has been completed", LogPriority.InformationHigh);
                            _IsLongBufferSearchRequested = false;
                            _IsLongBufferSearchInProgress = false;
                            break;

                        // Parsed but not used further.
                        case Digitax.InCommands.TripDetails:
                            var tripDetailsMessagePayload = new Digitax.TripDetailsMessagePayload();
                            if(tripDetailsMessagePayload.Parse(payload, binary))
                            {
                            }

                            break;

                        case Digitax.InCommands.LastClosedShift:
                            {
                                var lastClosedShift = new Digitax.LastClosedShiftMessagePayload();
                                if(lastClosedShift.Parse(payload, binary))
                                {
                                    Logger.LogInformation(EventName, $"Received last closed shift details for shift {lastClosedShift.ShiftNumber}", LogPriority.InformationHigh,
                                        new Dictionary<string, object> { { "Data", lastClosedShift } });

                                    // This reply gives distances in kilometres and waiting time in
                                    // hours, which are scaled to metres and seconds. For example,
                                    // 12 km becomes 12000 m and 2 h becomes 7200 s.
                                    ShiftDataExtended sd = new ShiftDataExtended()
                                    {
                                        ShiftNumber = lastClosedShift.ShiftNumber,
                                        VehicleID = AppState.Vehicle.VehicleID,
                                        MeterCarNumber = lastClosedShift.CarNumber,
                                        DriverNumber = (int)lastClosedShift.DriverNumber,
                                        ShiftStart = lastClosedShift.ShiftStartTime_UTC,
                                        ShiftEnd = lastClosedShift.ShiftEndTime_UTC,
                                        ShiftStartInfo = new MeterLifetimeTotals()
                                        {
                                            UnitsQuantity = lastClosedShift.ShiftStartInfo.UnitsQuantity,
                                            TripsQuantity = lastClosedShift.ShiftStartInfo.TripsQuantity,
                                            TotalDistanceMeters = lastClosedShift.ShiftStartInfo.TotalDistanceKm * 1000,
                                            HiredDistanceMeters = lastClosedShift.ShiftStartInfo.HiredDistanceKm * 1000,
                                            ForHireDistanceMeters = lastClosedShift.ShiftStartInfo.ForHireDistanceKm * 1000,
                                            BlackTripDistanceMeters = lastClosedShift.ShiftStartInfo.BlackTripDistanceKm * 1000,
                                            WaitingTimeSeconds = lastClosedShift.ShiftStartInfo.WaitingTimeHours * 3600,
                                            FareCents = lastClosedShift.ShiftStartInfo.FareCents,
                                            ExtrasCents = lastClosedShift.ShiftStartInfo.ExtrasCents,
                                            CreditCardChargeCents = lastClosedShift.ShiftStartInfo.CreditCardChargeCents,
                                            TaxCents = lastClosedShift.ShiftStartInfo.TaxCents,
                                            TipsCents = lastClosedShift.ShiftStartInfo.TipsCents
                                        },
                                        ShiftEndInfo = new MeterLifetimeTotals()
                                        {
                                            UnitsQuantity = lastClosedShift.ShiftEndInfo.UnitsQuantity,
                                            TripsQuantity = lastClosedShift.ShiftEndInfo.TripsQuantity,
                                            TotalDistanceMeters = lastClosedShift.ShiftEndInfo.TotalDistanceKm * 1000,
                                            HiredDistanceMeters = lastClosedShift.ShiftEndInfo.HiredDistanceKm * 1000,
                                            ForHireDistanceMeters = lastClosedShift.ShiftEndInfo.ForHireDistanceKm * 1000,
                                            BlackTripDistanceMeters = lastClosedShift.ShiftEndInfo.BlackTripDistanceKm * 1000,
                                            WaitingTimeSeconds = lastClosedShift.ShiftEndInfo.WaitingTimeHours * 3600,
                                            FareCents = lastClosedShift.ShiftEndInfo.FareCents,
                                            ExtrasCents = lastClosedShift.ShiftEndInfo.ExtrasCents,
                                            CreditCardChargeCents = lastClosedShift.ShiftEndInfo.CreditCardChargeCents,
                                            TaxCents = lastClosedShift.ShiftEndInfo.TaxCents,
                                            TipsCents = lastClosedShift.ShiftEndInfo.TipsCents
                                        },
                                        RawData = payload
                                    };

                                    AppState.Vehicle.AddMeterShiftDataToShiftHistoryAsync(sd).DoNotAwait();
                                }

                                break;
                            }

                        case Digitax.InCommands.OpenShift:
                            {
                                var openShiftInfoMessage = new Digitax.OpenShiftInfoMessagePayload();
                                if(openShiftInfoMessage.Parse(payload, binary))
                                {
                                    Logger.LogInformation(EventName, $"Received open shift info", LogPriority.InformationHigh,
                                        new Dictionary<string, object> { { "Data", openShiftInfoMessage } });

                                    // Shift requests that are still unsent are dropped, since the
                                    // meter's reply already shows its shift.
                                    TryRemoveAllUnsentMessagesFromSendingQueue(Digitax.OutCommands.OpenShiftInfo, Digitax.OutSubCommands.OpenShiftInfoRequest);
                                    TryRemoveAllUnsentMessagesFromSendingQueue(Digitax.OutCommands.CloseShift, Digitax.OutSubCommands.CloseShift);
                                    TryRemoveAllUnsentMessagesFromSendingQueue(Digitax.OutCommands.OpenShift, Digitax.OutSubCommands.OpenShiftSkipLog);
                                    TryRemoveAllUnsentMessagesFromSendingQueue(Digitax.OutCommands.OpenShift, Digitax.OutSubCommands.OpenShiftNoSkipLog);

                                    if (AppState.Vehicle.IsLoggedOn)
                                    {
                                        // Same driver: an unknown shift number is adopted as the
                                        // current shift, and a shift stored as complete is closed
                                        // and a new one opened. Another driver: a shift is opened
                                        // for the logged-on driver, closing the meter's shift
                                        // first when it has a driver number other than 0.
                                        if (AppState.Vehicle.DriverNumber == openShiftInfoMessage.DriverNumber)
                                        {
                                            var existingShift = AppState.Storage.RetrieveShiftHistory(AppState.Vehicle.DriverNumber)
                                                .Where(x => x.ShiftNumber == openShiftInfoMessage.ShiftNumber)
                                                .LastOrDefault();

                                            if (existingShift == null)
                                            {
                                                AppState.Vehicle.UpdateCurrentShiftDetails(openShiftInfoMessage.ShiftNumber,
                                                    openShiftInfoMessage.ShiftStartTime.ToUniversalTime());
                                            }
                                            else if (existingShift.IsComplete)
                                            {
                                                OpenShift(AppState.Vehicle.DriverNumber, true);
                                            }
                                        }
                                        else
                                        {
                                            OpenShift(AppState.Vehicle.DriverNumber, (openShiftInfoMessage.DriverNumber != 0));
                                        }
                                    }
                                }

                                break;
                            }

                        case Digitax.InCommands.TariffQuestion:
                            {
                                var tariffQuestionMessage = new Digitax.TariffQuestionMessagePayload();
                                if(tariffQuestionMessage.Parse(payload, binary))
                                {
                                    // A reply of uint.MaxValue leaves the threshold null. Because
                                    // the request is sent only once per binding, the meter-started
                                    // fare path then stays skipped until the next binding.
                                    if (tariffQuestionMessage.BlockNumber == 0 &&
                                        tariffQuestionMessage.QuestionNumber == (ushort)Digitax.TariffQuestions.ValidTripDistanceThreshold)
                                    {
                                        if (tariffQuestionMessage.QuestionValue != uint.MaxValue)
                                            _ValidTripDistanceThreshold = tariffQuestionMessage.QuestionValue;
                                    }
                                }

                                break;
                            }

                        default:
                            logMessage = $"Received unhandled command from meter: {(char)command}{(char)subcommand}";
                            Logger.LogInformation(EventName, logMessage);
                            break;
                    }
                }
                else
                {
                    // Non-alphanumeric pairs are logged in hex and otherwise ignored.
                    logMessage = $"Received invalid command from meter: {command.ToString("X")} {subcommand.ToString("X")}";
                    Logger.LogInformation(EventName, logMessage);
                }
            }
            catch (Exception ex)
            {
                logMessage = $"Handle Message: {ex.Message}";
                Logger.LogException(EventName, logMessage, ex);
            }
        }

        private void StopTimers()
        {
            _SendStatusRequestTimer.Stop();
            _RetryTimer.Stop();
            _MeterKeyboardDisableTimer.Stop();
            _MessageTransmissionTimer.Stop();
        }

        /// <summary>
        /// Returns the protocol to a fresh state. The one-off request flags, the search flags, the
        /// keyboard field (nothing is sent), the open exchange, the whole outgoing queue and the
        /// failure history are cleared. The silence clock restarts and all timers stop. Trip and
        /// shift flags are kept.
        /// </summary>
        private void ResetLocalMeterState()
        {
            _IsLongBufferSearchRequested = false;
            _IsLongBufferSearchInProgress = false;
            _RequestMeterInfoSent = false;
            _RequestValidTripDistanceThresholdSent = false;
            _SetClockRequestSent = false;
            _IsKeyboardDisabled = false;

            _CurrentMeterMessage = null;
            _OutgoingMessages.Clear();
            _LastMeterMessageReceivedUtc = DateTime.UtcNow;
            _MessageDeliveryFailureIndex = 0;

            for (int i = 0; i < _MessageDeliveryFailureHistory.Length; i++)
                _MessageDeliveryFailureHistory[i] = DateTime.MinValue;

            StopTimers();
        }

        /// <summary>
        /// Removes only the first queued message found with this sequence number.
        /// </summary>
        private bool TryRemoveFromSendingQueue(byte sequenceNumber, [NotNullWhen(true)] out MeterQueueMessage? message)
        {
            foreach (var msg in _OutgoingMessages)
            {
                if (msg.Value.SequenceNumber == sequenceNumber &&
                    _OutgoingMessages.TryRemove(msg.Key))
                {
                    message = msg.Value;
                    return true;
                }
            }

            message = null;
            return false;
        }

        /// <summary>
        /// Removes all messages from the sending queue only if they have not been sent yet.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="subcommand"></param>
        /// <returns>If all messages of the specified type have been removed from the queue.</returns>
        private bool TryRemoveAllUnsentMessagesFromSendingQueue(byte command, byte subcommand)
        {
            // Messages already sent are kept, so their acknowledgement can still match. The return
            // value is false when at least one message was removed and true when none matched.
            bool isSendingCompleted = true;

            foreach (var msg in _OutgoingMessages)
            {
                if (msg.Value.Command == command && msg.Value.Subcommand == subcommand && msg.Value.NumberOfRetries == 0 &&
                        _OutgoingMessages.TryRemove(msg.Key))
                {
                    isSendingCompleted = false;
                }
            }

            return isSendingCompleted;
        }

        /// <summary>
        /// Counts sent and unsent messages alike.
        /// </summary>
        private bool IsMessageTypePresentInSendingQueue(byte command, byte subcommand)
        {
            return _OutgoingMessages.Values.FirstOrDefault(x => x.Command == command && x.Subcommand == subcommand) != null ;
        }

        /// <summary>
        /// Normal priority: keyed by the current UTC time, so it goes after everything queued
        /// earlier, including any high-priority message queued within the last hour.
        /// </summary>
        private void SendMessageToDeviceViaQueue(byte[] message, byte sequenceNumber, byte command, byte subcommand, string description)
        {
            var now = DateTime.UtcNow;
            var msg = new MeterQueueMessage(message, sequenceNumber,
                now, command, subcommand, description);

            if (!_OutgoingMessages.TryAdd(now, msg))
            {
                Logger.LogInformation(EventName, $"SendMessageToDeviceViaQueue: cannot add message to message queue");
            }

            CheckMessageQueue();
        }

        private void SendMessageToDeviceViaQueueHighPriority(byte[] message, byte sequenceNumber, byte command, byte subcommand, string description)
        {
            // Keyed an hour in the past, so it sorts ahead of any normal message queued within the
            // last hour, while high-priority messages keep their time order among themselves.
            var key = DateTime.UtcNow - TimeSpan.FromHours(1);
            var msg = new MeterQueueMessage(message, sequenceNumber, key,
                command, subcommand, description);

            if (!_OutgoingMessages.TryAdd(key, msg))
            {
                Logger.LogInformation(EventName, $"SendMessageToDeviceViaQueueHighPriority: cannot add message to message queue");
            }

            CheckMessageQueue();
        }

        /// <summary>
        /// Sends the earliest-keyed message when no inbound exchange is open and no acknowledgement
        /// is awaited. Each send increments NumberOfRetries and starts the 1.5-second retry timer.
        /// The message stays queued until an Ack removes it, so each timer expiry resends it. A
        /// message already sent five times is dropped instead.
        /// </summary>
        private void CheckMessageQueue()
        {
            if(_MessageTransmissionTimer.IsRunning)
                return;

            lock (_OutgoingMessagesQueueSync)
            {
                if (!_OutgoingMessages.IsEmpty && !_RetryTimer.IsRunning)
                {
                    MeterQueueMessage mqm = _OutgoingMessages.OrderBy(x => x.Key).First().Value;

                    if (mqm.NumberOfRetries >= 5)
                    {
                        _OutgoingMessages.TryRemove(mqm.Key);

                        var now = DateTime.UtcNow;
                        // The slot two places behind the next write holds the failure before the
                        // latest one; with the current failure that makes three. Example: after
                        // failures in slots 0, 1 and 2 the index is 3, and pos is (3+10-2)%10 = 1.
                        // If slot 1 is within 120 seconds, the meter is marked unverified.
                        var pos = (_MessageDeliveryFailureIndex + _MessageDeliveryFailureHistory.Length - 2) % _MessageDeliveryFailureHistory.Length;
                        var prevTime = _MessageDeliveryFailureHistory[pos];

                        if (prevTime != DateTime.MinValue && (now - prevTime).TotalSeconds <= 120)
                        {
                            string enclosingScope = EventName;
                            Logger.LogInformation(enclosingScope, $"Setting IsVerified to FALSE: Failed to deliver 3 messages within last {(now - prevTime).TotalSeconds} seconds", LogPriority.Critical);
                            ResetLocalMeterState();
                            IsVerified = false;
                        }
                        else
                        {
                            // set the most recent time this system failed to deliver MaxRetries
                            _MessageDeliveryFailureHistory[_MessageDeliveryFailureIndex++] = now;

                            // Advance to the next record
                            if (_MessageDeliveryFailureIndex >= _MessageDeliveryFailureHistory.Length)
                                _MessageDeliveryFailureIndex = 0;

                            // A single failure clears the whole queue, not just the dropped
                            // message.
                            _OutgoingMessages.Clear();
                        }

                    }
                    else if (IsConnected)
                    {
                        // When not connected, nothing is sent and no timer starts; the queue waits
                        // for the next trigger.
                        SendDataToDevice(mqm.Data);
                        mqm.UtcLastSent = DateTime.UtcNow;
                        mqm.NumberOfRetries++;
                        _lastSentMessageSequenceNumber = mqm.SequenceNumber;

                        _RetryTimer.Start(true);
                        // Writes the updated entry back under its key.
                        _OutgoingMessages[mqm.Key] = mqm;
                    }
                }
            }
        }

        /// <summary>
        /// The pointer is queued first. Both requests are high priority and keep that order through
        /// their keys.
        /// </summary>
        private void TransferRawData(uint memoryAddress, byte[] data)
        {
            SendSetPointerRequest(memoryAddress);
            SendTransferDataRequest(data);
        }

        private void SendAcknowledgement()
        {
            SendDataToDevice([_Ack]);
        }

        private void SendNack()
        {
            SendDataToDevice([_Nack]);
        }

        private void SendTransmissionStart()
        {
            SendDataToDevice([_StartOfTransmission]);
        }

        private void SendTransmissionEnd()
        {
            SendDataToDevice([_EndOfTransmission]);
        }

        private void SendKeyboardEnableRequest()
        {
            Logger.LogWarning(EventName, "Keyboard Enable Request");

            byte sequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.SetKeyboardDisable,
                    Digitax.OutSubCommands.KeyboardDisableRequest,
                    out sequenceNumber,
                    new Digitax.KeyboardEnableMessagePayload().Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.SetKeyboardDisable, Digitax.OutSubCommands.KeyboardDisableRequest,
                "Keyboard Enable");
        }

        private void SendKeyboardDisableRequest(byte timeoutSecs)
        {
            Logger.LogWarning(EventName, $"Keyboard Disable Request: {timeoutSecs} seconds");

            byte sequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.SetKeyboardDisable,
                    Digitax.OutSubCommands.KeyboardDisableTimeoutRequest,
                    out sequenceNumber,
                    new Digitax.KeyboardDisableMessagePayload(timeoutSecs).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.SetKeyboardDisable, Digitax.OutSubCommands.KeyboardDisableTimeoutRequest,
                "Keyboard Disable");
        }

        private void RequestMeterInfo()
        {
            Logger.LogInformation(EventName, $"Request meter info");

            byte sequenceNumber;
            SendMessageToDeviceViaQueue(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.Request,
                    Digitax.OutSubCommands.GeneralInfoRequest,
                    out sequenceNumber,
                    new Digitax.GeneralInfoRequestMessagePayload().Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.Request, Digitax.OutSubCommands.GeneralInfoRequest,
                "Request General Info");
        }

        private void RequestTripDetails()
        {
            Logger.LogInformation(EventName, $"Request trip details");

            byte sequenceNumber;
            SendMessageToDeviceViaQueue(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.Request,
                    Digitax.OutSubCommands.TripDetailsRequest,
                    out sequenceNumber,
                    new Digitax.TripDetailsRequestMessagePayload().Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.Request, Digitax.OutSubCommands.TripDetailsRequest,
                "Request Trip Details");
        }

        private void RequestMeterState()
        {
            Logger.LogInformation(EventName, $"Request meter state");

            byte sequenceNumber;
            SendMessageToDeviceViaQueue(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.Request,
                    Digitax.OutSubCommands.MeterStateRequest,
                    out sequenceNumber,
                    new Digitax.StatusRequestMessagePayload().Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.Request, Digitax.OutSubCommands.MeterStateRequest, 
                "Request Meter Status");
        }

        /// <summary>
        /// Status timer callback, also used for on-demand polls. More than 16 seconds without any
        /// inbound bytes resets local state and marks the meter unverified. Otherwise a status
        /// request is queued unless one is already in the queue.
        /// </summary>
        private void RequestMeterStatus()
        {
            if ((DateTime.UtcNow - _LastMeterMessageReceivedUtc).TotalMilliseconds > 16000)
            {
                Logger.LogWarning(EventName, $"Setting IsVerified to FALSE: No response from Digitax meter for > 16 seconds. Last received at: {_LastMeterMessageReceivedUtc:yyyy-MM-ddTHH:mm:ss}, Now: {DateTime.UtcNow:yyyy-MM-ddTHH:mm:ss}");
                ResetLocalMeterState();
                IsVerified = false;
            }
            else if (IsConnected)
            {
                if (IsMessageTypePresentInSendingQueue(Digitax.OutCommands.Request, Digitax.OutSubCommands.ExtendedMeterStateRequest))
                {
                    Logger.LogInformation(EventName, $"Time for new Meter Status request, but there is already one in the queue");
                }
                else
                {
                    Logger.LogInformation(EventName, $"Request meter status");

                    byte sequenceNumber;
                    SendMessageToDeviceViaQueue(
                        CreateMessagePayload(SendDataInBinaryVariant,
                            Digitax.OutCommands.Request,
                            Digitax.OutSubCommands.ExtendedMeterStateRequest,
                            out sequenceNumber,
                            new Digitax.ExtendedStatusRequestMessagePayload().Serialize(SendDataInBinaryVariant)),
                        sequenceNumber,
                        Digitax.OutCommands.Request, Digitax.OutSubCommands.ExtendedMeterStateRequest, 
                        "status request");
                }
            }
        }

        /// <summary>
        /// closePreviousShift selects the no-skip-log variant; otherwise the skip-log variant is
        /// used.
        /// </summary>
        private void SendShiftStart(uint driverNumber, bool closePreviousShift)
        {
            Logger.LogInformation(EventName, $"SendShiftStart(): driver number = {driverNumber}");

            byte sequenceNumber;
            if (closePreviousShift)
            {
                SendMessageToDeviceViaQueueHighPriority(
                    CreateMessagePayload(SendDataInBinaryVariant,
                        Digitax.OutCommands.OpenShift,
                        Digitax.OutSubCommands.OpenShiftNoSkipLog,
                        out sequenceNumber,
                        new Digitax.OpenShiftMessagePayload(driverNumber).Serialize(SendDataInBinaryVariant)),
                    sequenceNumber,
                    Digitax.OutCommands.OpenShift, Digitax.OutSubCommands.OpenShiftNoSkipLog,
                    "Shift Start");
            }
            else
            {
                SendMessageToDeviceViaQueueHighPriority(
                    CreateMessagePayload(SendDataInBinaryVariant,
                        Digitax.OutCommands.OpenShift,
                        Digitax.OutSubCommands.OpenShiftSkipLog,
                        out sequenceNumber,
                        new Digitax.OpenShiftMessagePayload(driverNumber).Serialize(SendDataInBinaryVariant)),
                    sequenceNumber,
                    Digitax.OutCommands.OpenShift, Digitax.OutSubCommands.OpenShiftSkipLog,
                    "Shift Start");
            }
        }

        private void SendShiftEnd()
        {
            Logger.LogInformation(EventName, $"SendShiftEnd()");

            // With the Vellazo spec, jobs received since logon that were never started are
            // printed before the shift closes, and the shift memory is cleared afterwards.
            if (UseVellazoSpec)
            {
                // print abandoned Jobs
                var abandonedJobs = AppState.Storage.AbandonedJobs;
                StringBuilder builder = new StringBuilder();
                int count = 0;

                // Reset the spooler, so driver can check shift 
                ResetPrinterSpooler();

                builder.AppendLine("=== " + AppState.Language.NoJob + " ===");

                // Each abandoned job received after logon adds a line with its job number followed
                // by " ---- 0". Nothing is printed when no job qualifies.
                foreach (var job in abandonedJobs)
                {
                    if (job.JobReceivedDateTime > AppState.Vehicle.LoggedOnDateTime)
                    {
                        builder.AppendLine($"{job.JobNumber} ---- {0}".ToString());
                        count++;
                    }
                }

                if (count > 0)
                {
                    // ASCII encoding turns any character outside its range into '?'.
                    byte[] printJob = Encoding.ASCII.GetBytes(builder.ToString());
                    UpdatePrinterSpooler(printJob);
                }
            }

            byte sequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.CloseShift,
                    Digitax.OutSubCommands.CloseShift,
                    out sequenceNumber,
                    new Digitax.CloseShiftMessagePayload().Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.CloseShift, Digitax.OutSubCommands.CloseShift,
                "Shift End");

            // The clear command is queued after the close, and both are high priority, so they
            // keep that order.
            if (UseVellazoSpec)
            {
                SendClearShiftCommand();
            }
        }

        private void RequestOpenShiftInfo()
        {
            Logger.LogInformation(EventName, "RequestOpenShiftInfo()");
            _LastOpenShiftInfoRequestTimeUtc = DateTime.UtcNow;

            byte sequenceNumber;
            SendMessageToDeviceViaQueue(
                   CreateMessagePayload(SendDataInBinaryVariant,
                       Digitax.OutCommands.OpenShiftInfo,
                       Digitax.OutSubCommands.OpenShiftInfoRequest,
                       out sequenceNumber,
                       new Digitax.OpenShiftInfoRequestMessagePayload().Serialize(SendDataInBinaryVariant)),
                   sequenceNumber,
                   Digitax.OutCommands.OpenShiftInfo, Digitax.OutSubCommands.OpenShiftInfoRequest,
                   "Request Shift Info");
        }

        private void SendFixedPriceRequest(uint fixedPriceCents)
        {
            Logger.LogInformation(EventName, $"SendFixedPriceRequest(): price cents = {fixedPriceCents}");

            byte sequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.SetFixedPrice,
                    Digitax.OutSubCommands.FixedPriceRequest,
                    out sequenceNumber,
                    new Digitax.FixedPriceRequestMessagePayload(fixedPriceCents).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.SetFixedPrice, Digitax.OutSubCommands.FixedPriceRequest,
                "Set Fixed Price");
        }

        /// <summary>
        /// Marks a tariff as chosen, so the status handler will not select pricing by distance on
        /// top of it.
        /// </summary>
        private void SendSelectTariffRequest(byte tariffNumber)
        {
            Logger.LogInformation(EventName, $"SendSelectTariffRequest(): tariff number = {tariffNumber}");
            _IsTariffSet = true;

            byte sequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.SetTariff,
                    Digitax.OutSubCommands.SetTariffRequest,
                    out sequenceNumber,
                    new Digitax.SelectTariffRequestMessagePayload(tariffNumber).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.SetTariff, Digitax.OutSubCommands.SetTariffRequest,
                "Select Tariff");
        }

        /// <summary>
        /// With the Vellazo spec and a current job, no Go Vacant is sent. A stop is requested
        /// instead, and key presses in the status handler carry it out.
        /// </summary>
        private void SendGoVacant()
        {
            // With a current job under the Vellazo spec, clearing _IsTariffSet allows the next
            // trip's pricing to be chosen again.
            if (UseVellazoSpec)
            {
                if (AppState.Jobs.TryGetCurrentJob(out JobData? currentJob))
                {
                    _isStopMeterClicked = true;
                    _IsTariffSet = false;

                    // make sure our estimate of meter state is correct
                    RequestMeterStatus();
                    return;
                }
            }

            Logger.LogInformation(EventName, $"SendGoVacant()");

            byte sequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.GoVacant,
                    Digitax.OutSubCommands.GoVacantRequest,
                    out sequenceNumber,
                    new Digitax.GoVacantRequestMessagePayload().Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.GoVacant, Digitax.OutSubCommands.GoVacantRequest,
                "Go Vacant");
        }

        private void SendReplaceExtra(uint extraValueCents, byte extraId)
        {
            Logger.LogInformation(EventName, $"SendReplaceExtra(): extra value = {extraValueCents}, extra id = {extraId}");

            byte sequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.ReplaceExtras,
                    Digitax.OutSubCommands.ReplaceExtrasRequest,
                    out sequenceNumber,
                    new Digitax.ReplaceExtrasRequestMessagePayload(extraValueCents, extraId).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.ReplaceExtras, Digitax.OutSubCommands.ReplaceExtrasRequest,
                "Replace Extra");
        }

        private void SendSetDiscountAmountRequest(uint discountValueCents)
        {
            Logger.LogInformation(EventName, $"SendSetDiscountAmountRequest(): discount value = {discountValueCents}");

            byte sequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.SetDiscount,
                    Digitax.OutSubCommands.SetDiscountAmountRequest,
                    out sequenceNumber,
                    new Digitax.SetDiscountAmountRequestMessagePayload(discountValueCents).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.SetDiscount, Digitax.OutSubCommands.SetDiscountAmountRequest,
                "Set Discount");
        }

        private void SendSetDiscountPercentageRequest(byte discountPercentage)
        {
            Logger.LogInformation(EventName, $"SendSetDiscountPercentageRequest(): discount percentage = {discountPercentage}");

            byte sequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.SetDiscount,
                    Digitax.OutSubCommands.SetDiscountAmountRequest,
                    out sequenceNumber,
                    new Digitax.SetDiscountPercentageRequestMessagePayload(discountPercentage).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.SetDiscount, Digitax.OutSubCommands.SetDiscountAmountRequest,
                "Set Discount");
        }

        /// <summary>
        /// The request time is recorded first, so the status handler can keep repeated requests 10
        /// seconds apart.
        /// </summary>
        private void SendExtendedTripDetailsRequest(byte messageVersion)
        {
            Logger.LogInformation(EventName, $"SendExtendedTripDetailsRequest(): message version = {messageVersion}");
            _LastTripDetailsRequestTimeUtc = DateTime.UtcNow;

            byte sequenceNumber;
            SendMessageToDeviceViaQueue(
                CreateMessagePayload(SendDataInBinaryVariant,
                   Digitax.OutCommands.Request,
                   Digitax.OutSubCommands.TripDetailsRequest,
                   out sequenceNumber,
                   new Digitax.ExtendedTripDetailsRequestMessagePayload(messageVersion).Serialize(SendDataInBinaryVariant)),
               sequenceNumber,
               Digitax.OutCommands.Request, Digitax.OutSubCommands.TripDetailsRequest,
               "Extended Trip Details Request");
        }

        private void ReadTariffQuestion(ushort blockNumber, ushort questionNumber)
        {
            Logger.LogInformation(EventName, $"ReadTariffQuestion(): block number = {blockNumber}, question number = {questionNumber}");

            byte sequenceNumber;
            SendMessageToDeviceViaQueue(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.ReadTariffQuestion,
                    Digitax.OutSubCommands.ReadTariffQuestion,
                    out sequenceNumber,
                    new Digitax.ReadTariffQuestionMessagePayload(blockNumber, questionNumber).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.ReadTariffQuestion, Digitax.OutSubCommands.ReadTariffQuestion, 
                "Read Tariff Question");
        }

        private void SendLastClosedShiftDetailsRequest()
        {
            Logger.LogInformation(EventName, $"SendLastClosedShiftDetailsRequest()");

            byte sequenceNumber;
            SendMessageToDeviceViaQueue(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.Request,
                    Digitax.OutSubCommands.ShiftInfoRequest,
                    out sequenceNumber,
                    new Digitax.FullShiftInfoRequestMessagePayload(false).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.Request, Digitax.OutSubCommands.ShiftInfoRequest, 
                "Last Closed Shift Details Request");
        }

        private void SendCurrentShiftDetailsRequest()
        {
            Logger.LogInformation(EventName, $"SendCurrentShiftDetailsRequest()");

            byte sequenceNumber;
            SendMessageToDeviceViaQueue(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.Request,
                    Digitax.OutSubCommands.ShiftInfoRequest,
                    out sequenceNumber,
                    new Digitax.FullShiftInfoRequestMessagePayload(true).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.Request, Digitax.OutSubCommands.ShiftInfoRequest, 
                "Current Shift Details Request");
        }

        private void SendSetPointerRequest(uint memoryAddress)
        {
            Logger.LogInformation(EventName, $"SendSetPointerRequest(): {memoryAddress:X}");

            byte sequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.SetPointer,
                    Digitax.OutSubCommands.SetTransferDataPointer,
                    out sequenceNumber,
                    new Digitax.SetPointerMessagePayload(memoryAddress).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.SetPointer, Digitax.OutSubCommands.SetTransferDataPointer,
                "Set Pointer");
        }

        private void SendTransferDataRequest(byte[] data)
        {
            Logger.LogInformation(EventName, $"SendTransferDataRequest", LogPriority.InformationHigh, new Dictionary<string, object> { { "Data", BitConverter.ToString(data).Replace("-", " ") } });

            byte sequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.Request,
                    Digitax.OutSubCommands.TransferData,
                    out sequenceNumber,
                    new Digitax.TransferDataMessagePayload(data).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.Request, Digitax.OutSubCommands.TransferData,
                "Transfer Data");
        }

        /// <summary>
        /// applyDaylightSavings defaults to false; the status handler sends the local time.
        /// </summary>
        private void SendSetClockRequest(DateTime dateTime, bool applyDaylightSavings = false)
        {
            Logger.LogInformation(EventName, $"SendSetClockRequest(): {dateTime:dd-MMM-yyyy HH:mm}, applyDaylightSavings = {applyDaylightSavings}");

            byte sequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.SetClock,
                    Digitax.OutSubCommands.SetClockRequest,
                    out sequenceNumber,
                    new Digitax.SetClockMessagePayload(dateTime, applyDaylightSavings).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.SetClock, Digitax.OutSubCommands.SetClockRequest, 
                "Set Clock");
        }

        private void SendTaxiLightControlRequest(Digitax.TaxiLightControlMessagePayload.TaxiLightControlFlags taxiLightControlFlags, bool lightOnOff)
        {
            var lightStatus = lightOnOff ? "On" : "Off";
            Logger.LogInformation(EventName, $"SendTaxiLightControlRequest(): {taxiLightControlFlags}, {lightStatus}");

            byte sequenceNumber;
            SendMessageToDeviceViaQueue(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.TaxiLight,
                    Digitax.OutSubCommands.TaxiLightRequest,
                    out sequenceNumber,
                    new Digitax.TaxiLightControlMessagePayload(taxiLightControlFlags, lightOnOff).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.TaxiLight, Digitax.OutSubCommands.TaxiLightRequest,
                "Taxi Lights Control Request");
        }

        private void SendExtendedDisplayStatusRequest(byte suspendTimeoutSecs)
        {
            Logger.LogInformation(EventName, $"SendExtendedDisplayStatusRequest():  suspend timeout = {suspendTimeoutSecs} secs");

            byte sequenceNumber;
            SendMessageToDeviceViaQueue(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.GetPendingMessagesStatus,
                    Digitax.OutSubCommands.GetPendingMessagesStatusRequest,
                    out sequenceNumber,
                    new Digitax.ExtendedDisplayStatusRequestMessagePayload(suspendTimeoutSecs).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.GetPendingMessagesStatus, Digitax.OutSubCommands.GetPendingMessagesStatusRequest,
                "Extended Display Status Request");
        }

        private void ReadStatisticalMemoryBlock(byte blockIndex)
        {
            Logger.LogInformation(EventName, $"ReadStatisticalMemoryBlock(): block Index = {blockIndex}");

            byte sequenceNumber;
            SendMessageToDeviceViaQueue(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.Get,
                    Digitax.OutSubCommands.GetStatisticalMemoryBlockRequest,
                    out sequenceNumber,
                    new Digitax.ReadStatisticalMemoryBlockMessagePayload(blockIndex).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.Get, Digitax.OutSubCommands.GetStatisticalMemoryBlockRequest,
                "Read Statistical Memory Block");
        }

        /// <summary>
        /// Marks a search as requested before queuing it. That blocks further searches until
        /// LongBufferSearchCompleted clears the flag.
        /// </summary>
        private void RequestLongBufferSearch(byte subcommand, bool quickSearch, byte maxRecords, ushort sequentialNumber, DateTime dateTimeFrom)
        {
            Logger.LogInformation(EventName, $"RequestLongBufferSearch(B{(char)subcommand}): quickSearch = {quickSearch}, maxRecords = {maxRecords}, sequentialNumber = {sequentialNumber}, dateTimeFrom = {dateTimeFrom}");
            _IsLongBufferSearchRequested = true;
            _LastLongBufferSearchRequestTimeUtc = DateTime.UtcNow;

            byte sequenceNumber;
            SendMessageToDeviceViaQueue(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.Search,
                    subcommand,
                    out sequenceNumber,
                    new Digitax.LongBufferSearchRequestMessagePayload(quickSearch, maxRecords, sequentialNumber, dateTimeFrom).Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.Search, subcommand,
                "Request Long Buffer Search");
        }

        private void RequestLongBufferSearchOldTrips(bool quickSearch, byte maxRecords, ushort sequentialNumber, DateTime dateTimeFrom)
        {
            RequestLongBufferSearch(Digitax.OutSubCommands.LongBufferSearchRequestOldTrips, quickSearch, maxRecords, sequentialNumber, dateTimeFrom);
        }

        private void RequestLongBufferSearchOldTripsNext(bool quickSearch, byte maxRecords, ushort sequentialNumber, DateTime dateTimeFrom)
        {
            RequestLongBufferSearch(Digitax.OutSubCommands.LongBufferSearchRequestOldTripsNext, quickSearch, maxRecords, sequentialNumber, dateTimeFrom);
        }

        private void RequestLongBufferSearchOldShifts(bool quickSearch, byte maxRecords, ushort sequentialNumber, DateTime dateTimeFrom)
        {
            RequestLongBufferSearch(Digitax.OutSubCommands.LongBufferSearchRequestOldShifts, quickSearch, maxRecords, sequentialNumber, dateTimeFrom);
        }

        private void RequestLongBufferSearchOldShiftsNext(bool quickSearch, byte maxRecords, ushort sequentialNumber, DateTime dateTimeFrom)
        {
            RequestLongBufferSearch(Digitax.OutSubCommands.LongBufferSearchRequestOldShiftsNext, quickSearch, maxRecords, sequentialNumber, dateTimeFrom);
        }

        /// <summary>
        /// Checks the framing and checksum of one captured packet, starting at its start of packet
        /// byte. Header fields are read as encoded values from offset 1, the checksum from three
        /// bytes before the end, and the data from offset 15 up to the checksum, so 18 bytes are
        /// framing. A valid packet is acknowledged, a checksum mismatch gets a Nack, and an
        /// exception gets no reply.
        /// </summary>
        private bool ParseInboundPacket(byte[] payload, out MeterPacket packet)
        {
            int index;

            packet = new MeterPacket();
            try
            {
                if(payload.Length < 17)
                    return false;       // message must be some bytes long
                else if(payload.First() != _StartOfPacket)
                    return false;       // packet does not start with a start of packet command
                else if(payload.Last() != _EndOfPacket && payload.Last() != _EndOfTransmission)
                    return false;       // packet does not end with an end of packet / end of transmission

                // read message payload
                index = 1;
                var sourceDevice = DigitaxASCIIByteConverter.Read2ByteValue(payload, ref index);
                var destinationDevice = DigitaxASCIIByteConverter.Read2ByteValue(payload, ref index);

                // read packet payload
                packet.Command = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref index);
                packet.Subcommand = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref index);
                packet.SequenceNumber = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref index);

                // verify checksum
                index = payload.Length - 3;
                var checksum = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref index);
                // The checksum covers everything from the start of packet byte up to, but not
                // including, the checksum field.
                var computedChecksum = ComputeChecksum(payload, 0, (payload.Length - 3));

                packet.IsValid = (checksum == computedChecksum);

                if (!packet.IsValid)
                {
                    Logger.LogWarning(EventName, $"ParseInboundPacket: Checksum mismatch, ExpectedChecksum: {checksum:X2}, ComputedChecksum: {computedChecksum:X2} on Command: {(char)(packet.Command & 0x7F)} (0x{(packet.Command & 0x7F):X2}), SubCommand: {(char)packet.Subcommand} (0x{packet.Subcommand:X2}), SequenceNumber: 0x{packet.SequenceNumber:X2}",
                        new Dictionary<string, object> {{ "Data", 
                            new Dictionary<string, object>
                            {
                                {"BinaryVariant", (packet.Command & 0x80) == 0x80 },
                                {"SourceDevice", $"{sourceDevice:X2}"},
                                {"DestinationDevice", $"{destinationDevice:X2}"},
                                {"Command", $"{((packet.Command & 0x7F)):X2}"},
                                {"SubCommand", $"{(packet.Subcommand):X2}"},
                                {"SequenceNumber", $"{(packet.SequenceNumber):X2}"},
                                {"Payload", BitConverter.ToString(payload) },
                            }
                        }}
                    );

                    SendNack();
                    return false;
                }

                // Example: a 26-byte packet carries 26 - 18 = 8 data bytes, copied from offset 15.
                var dataSegmentLength = payload.Length - 18;
                packet.Data = new byte[dataSegmentLength];

                // copy dataSegment into packet.Data byteArray
                Array.Copy(payload, 15, packet.Data, 0, dataSegmentLength);

                SendAcknowledgement();
            }
            catch (Exception e)
            {
                Logger.LogException(EventName, $"Error on parse inbound packet", e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds one complete outgoing frame: start of transmission, start of packet, the MDT and
        /// taximeter addresses, command, subcommand, a sequence field written as 1, the data, a
        /// checksum and the terminator. The incremented counter is returned only for matching
        /// acknowledgements.
        /// </summary>
        private byte[] CreateMessagePayload(bool binaryVariant, byte command, byte subcommand, out byte ackSequence, byte[]? dataSegment = null)
        {
            _SendingSequenceNumber++;
            ackSequence = _SendingSequenceNumber;

            // 128 sets the high bit that marks a binary payload.
            if (binaryVariant) command |= 128;

            using (var memoryStream = new MemoryStream())
            {
                // start of message
                memoryStream.WriteByte(_StartOfTransmission);

                // start of packet
                memoryStream.WriteByte(_StartOfPacket);

                // message payload
                DigitaxASCIIByteConverter.Write2ByteValue(memoryStream, _DeviceID_MDT);
                DigitaxASCIIByteConverter.Write2ByteValue(memoryStream, _DeviceID_Taximeter);

                // packet payload
                DigitaxASCIIByteConverter.Write1ByteValue(memoryStream, command);
                DigitaxASCIIByteConverter.Write1ByteValue(memoryStream, subcommand);
                DigitaxASCIIByteConverter.Write1ByteValue(memoryStream, 1);

                // data segment
                if (dataSegment != null && dataSegment.Length > 0)
                    memoryStream.Write(dataSegment, 0, dataSegment.Length);

                // checksum
                var checksum = ComputeChecksum(memoryStream, 1, (int)memoryStream.Length - 1);
                // The checksum covers every byte after the start of transmission byte, matching
                // the inbound rule that starts at start of packet.
                DigitaxASCIIByteConverter.Write1ByteValue(memoryStream, checksum);

                // end of packet
                if (binaryVariant)
                    memoryStream.WriteByte(_EndOfTransmission);
                else
                    memoryStream.WriteByte(_EndOfPacket);

                return memoryStream.ToArray();
            }
        }
       
        /// <summary>
        /// Each byte is added to the running sum, and the sum is XORed with the byte's 1-based
        /// position, all modulo 256. Example: bytes 0x10 and 0x20 give (0+0x10)^1 = 0x11, then
        /// (0x11+0x20)^2 = 0x33. With count 0 the result is 0.
        /// </summary>
        private byte ComputeChecksum(IList<byte> bytes, int startIndex, int count)
        {
            byte checksum = 0;
            for (int i = 1; i <= count; i++)
            {
                checksum = (byte)((checksum + bytes[startIndex + i - 1]) ^ (i % 256));
            }
            return checksum;
        }

        /// <summary>
        /// Same checksum, read from a stream. It moves the stream position, so the caller's next
        /// write lands where reading stopped, which here is the end.
        /// </summary>
        private byte ComputeChecksum(Stream stream, int startIndex, int count)
        {
            byte checksum = 0, aByte;

            stream.Position = startIndex;
            for (int i = 1; i <= count; i++)
            {
                aByte = (byte)stream.ReadByte();
                checksum = (byte)((checksum + aByte) ^ (i % 256));
            }
            return checksum;
        }

        /// <summary>
        /// Lower-case hex such as 'a' is rejected.
        /// </summary>
        private bool IsValidNibble(byte value)
        {
            // valid nibbles are the hex characters '0'..'9' and 'A'..'F'
            return (value >= 48 && value <= 57 || value >= 65 && value <= 70);
        }

        /// <summary>
        /// Public so other parts of the app can clear the meter's print spooler; it is queued at
        /// high priority.
        /// </summary>
        public void ResetPrinterSpooler()
        {
            byte sequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.PrinterSpoolerCommand,
                    Digitax.OutSubCommands.PrinterSpoolerReset,
                    out sequenceNumber,
                    new Digitax.Messages.SpoolerResetMessagePayload().Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.PrinterSpoolerCommand, Digitax.OutSubCommands.PrinterSpoolerReset,
                "Reset spooler");
        }

        /// <summary>
        /// Resets the spooler and then loads the print job; both are high priority and keep that
        /// order.
        /// </summary>
        public void UpdatePrinterSpooler(byte[] printJob)
        {
            byte sequenceNumber;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.PrinterSpoolerCommand,
                    Digitax.OutSubCommands.PrinterSpoolerReset,
                    out sequenceNumber,
                    new Digitax.Messages.SpoolerResetMessagePayload().Serialize(SendDataInBinaryVariant)),
                sequenceNumber,
                Digitax.OutCommands.PrinterSpoolerCommand, Digitax.OutSubCommands.PrinterSpoolerReset,
                "Reset spooler");

            byte sequenceNumber2;
            SendMessageToDeviceViaQueueHighPriority(
                CreateMessagePayload(SendDataInBinaryVariant,
                    Digitax.OutCommands.PrinterSpoolerCommand,
                    Digitax.OutSubCommands.PrinterSpoolerUpdate,
                    out sequenceNumber2,
                    new Digitax.Messages.SpoolerUpdateMessagePayload(1, 1, printJob).Serialize(SendDataInBinaryVariant)),
                sequenceNumber2,
                Digitax.OutCommands.PrinterSpoolerCommand, Digitax.OutSubCommands.PrinterSpoolerUpdate,
                "Transfer data to spooler");
        }

        /// <summary>
        /// Only lines exactly 24 bytes long (PrinterCharactersPerLine) are kept; other lines are
        /// dropped, not padded. Example: three 24-byte lines and one 20-byte line give a 72-byte
        /// job.
        /// </summary>
        public void UpdatePrinterSpoolerForReceipt(JobData jobData, PaymentDetails? paymentDetails = null, bool isDriver = false)
        {
            var receiptLines = _PrintHelper.PrepareReceipt(jobData, paymentDetails, isDriver, 1, 1);
            // validate
            var validReceiptLines = receiptLines.Where(v => v.Length == PrinterCharactersPerLine).ToList();

            int count = 0;
            foreach (var line in validReceiptLines)
                count += line.Count();

            var message = new byte[count];

            int index = 0;
            foreach (var line in validReceiptLines)
            {
                System.Buffer.BlockCopy(line, 0, message, index, line.Count());
                index += line.Count();
            }
            UpdatePrinterSpooler(message);
        }

        /// <summary>
        /// The Vellazo meter state is reset at once, while the trip itself ends on the next status
        /// reply, where IsTripCancelled drives the zero-fare ending.
        /// </summary>
        public void CancelMeterJob()
        {
            IsTripCancelled = true;
            AppState.VellazoMeter.ResetVellazoMeter();
        }
    }
}
