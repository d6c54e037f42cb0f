/*
 * Drives a taximeter over a serial link that uses line-based ASCII frames, each made of a text
 * command, '*', a two-hex-digit checksum and a line end. Received bytes are gathered into lines,
 * checked against their checksum, stripped of it and queued for the base class, and
 * ExecuteMessageAsync handles one payload at a time. It mirrors meter status (MS) and version (VQ)
 * replies into the app's job and vehicle state. Outgoing commands wait in a dictionary keyed by
 * enqueue time. CheckMessageQueue sends the oldest entry, waits up to five seconds for any reply,
 * and gives up after three sends. After each reply, shift open or close commands are derived from
 * the vehicle's logon state, and a timer queues status queries.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices;

/// <summary>
/// Implements IMeter on top of BasicSerialDevice&lt;string&gt;, so decoded inbound messages are
/// strings; it overrides the base hooks for link binding, byte reception and message execution.
/// </summary>
public class MitaxMeter : BasicSerialDevice<string>, IMeter
{
    private const string EventName = "MitaxMeter";
    private const byte ChecksumDelimiter = 0x2A;  //ASCII '*' 
    private const byte LineFeed = 0x0A;  //ASCII '\n' 
    private const byte CarriageReturn = 0x0D;  //ASCII '\r'
    /// <summary>
    /// Static, so one lock is shared by every instance; it serialises the receive handler's use of
    /// _inboundPacket and the parsing that follows.
    /// </summary>
    private static readonly Lock _bufferLock = new();
    /// <summary>
    /// One shared instance whose ToString yields "ES"; this is the text sent by status polling,
    /// whatever the field is called.
    /// </summary>
    private static readonly ExtendedStatusQueryMessage _statusQueryMessage = new();

    /// <summary>
    /// Money is held in integer cents and distance in metres, as decoded by
    /// MeterStatusMessage.Parse; a field stays 0 when its value fails to parse.
    /// </summary>
    public class FareInfo
    {
        public int FlagfallCents;
        public int TotalFareCents;
        public int ExtrasCents;
        public int DistanceMeters;
    }

    /// <summary>
    /// Filled only from a GQA status; a member stays null when the status line has too few fields
    /// or its value does not parse.
    /// </summary>
    public class ShiftInfo
    {
        public string MeterSerialNumber;
        public string PaymentTerminalId;
        public int? ShiftNumber;
        public int? DriverNumber;
        public DateTime? ShiftStartTime;
    }


    /// <summary>
    /// Command is the protocol prefix; ToString gives the text that CreatePacket frames, and the
    /// send queue matches replies to entries by Command. Parse returns true by default, so only
    /// response types override it.
    /// </summary>
    public class BasicMessage(string command)
    {
        public string Command { get; private set; } = command;
        public override string ToString() => Command;
        public virtual bool Parse(string payload) => true;
    }

    /// <summary>
    /// Query commands whose wire text is just the two-letter command.
    /// </summary>
    public class VersionQueryMessage() : BasicMessage("VQ");
    public class StatusQueryMessage() : BasicMessage("SQ");
    public class ExtendedStatusQueryMessage() : BasicMessage("ES");
    public class FareQueryMessage : BasicMessage
    {
        public FareQueryMessage() : base("FQ") { }
        public FareQueryMessage(byte extraIndex) : this() { ExtraIndex = extraIndex; }
        public FareQueryMessage(string tariffName, DateTime tariffStartDate) : this() { TariffName = tariffName; TariffStartDate = tariffStartDate; }
        public FareQueryMessage(int tariffNumber) : this() { TariffNumber = tariffNumber; }
        public byte? ExtraIndex { get; init; }
        public int? TariffNumber { get; init; }
        public string TariffName { get; init; }
        public DateTime? TariffStartDate { get; init; }
        /// <summary>
        /// Picks one form in this order: extra index ("FQE2"), tariff name plus start date ("FQN" +
        /// name + "," + date as yyyy-MM-dd), tariff number ("FQ3"), else "FQL". A name without a
        /// date, or an empty name, falls through to the number or L form.
        /// </summary>
        public override string ToString()
        {
            if (ExtraIndex != null)
                return Command + "E" + ExtraIndex;
            else
            {
                if (!string.IsNullOrEmpty(TariffName) && TariffStartDate.HasValue)
                    return Command + "N" + TariffName + "," + TariffStartDate.Value.ToString("yyyy-MM-dd");
            }
            if (TariffNumber != null)
                return Command + TariffNumber;
            else
                return Command + "L";
        }
    }
    /// <summary>
    /// Opening a shift sends SC followed by FD and the driver number; driver 42 gives "SCFD42".
    /// </summary>
    public class OpenShiftMessage : BasicMessage
    {
        public OpenShiftMessage(int driverNumber) : base("SC") { DriverNumber = driverNumber; }
        public int DriverNumber { get; init; }
        public override string ToString()
        {
            return $"{Command}FD{DriverNumber}";
        }
    }

    /// <summary>
    /// Closing uses the same SC command: "SCOFF" when the report is to be printed, "SCOFFN"
    /// otherwise. The queue and the NACK handling see only "SC", so open and close replies are not
    /// told apart.
    /// </summary>
    public class CloseShiftMessage : BasicMessage
    {
        public CloseShiftMessage(bool printShiftReport) : base("SC") { PrintShiftReport = printShiftReport; }
        public bool PrintShiftReport { get; init; }

        public override string ToString()
        {
            return PrintShiftReport ? Command + "OFF" : Command + "OFFN";
        }
    }
    /// <summary>
    /// Meter states decoded from the mode field of an MS reply: OFF is MeterOff, FR ForHire, MAI
    /// MaintenanceDrive, SP ContractDrive, HR Hired, TOP MeterStopped, PAY InPayment, BRK Break and
    /// GQA ShiftStart.
    /// </summary>
    public enum MeterStatusType
    {
        MeterOff,
        ForHire,
        MaintenanceDrive,
        ContractDrive,
        Hired,
        MeterStopped,
        InPayment,
        Break,
        ShiftStart
    }

    public class MeterOnMessage : BasicMessage
    {
        public MeterOnMessage(string tariffName) : this() { TariffName = tariffName; }
        public MeterOnMessage(int tariffNumber) : this() { TariffNumber = tariffNumber; }
        public MeterOnMessage() : base("SC") { }
        public int? TariffNumber { get; init; }

        public string TariffName { get; init; }

        /// <summary>
        /// The tariff number takes precedence over the name: tariff 2 gives "SCHR2", otherwise the
        /// text is "SCHR" followed by the name.
        /// </summary>
        public override string ToString()
        {
            return TariffNumber != null ? $"{Command}HR{TariffNumber}" : Command + "HR" + TariffName;
        }
    }

    public class MeterOffMessage() : BasicMessage("SC")
    {
        /// <summary>
        /// Wire text is "SCTOP".
        /// </summary>
        public override string ToString() => $"{Command}TOP";
    }

    /// <summary>
    /// Sends the price as "CCP," plus the cents, so 1250 cents gives "CCP,1250"; this is how a
    /// fixed fare reaches the meter.
    /// </summary>
    public class SetPriceMessage(int priceCents) : BasicMessage("CCP")
    {
        public int PriceCents { get; init; } = priceCents;
        public override string ToString() => $"{Command},{PriceCents}";
    }

    /// <summary>
    /// Decodes a comma-separated status line. Properties are set only by Parse, and fare or shift
    /// info stays null unless the mode carries it.
    /// </summary>
    public class MeterStatusMessage() : BasicMessage("MS")
    {
        public MeterStatusType MeterStatus { get; private set; }
        public byte TariffNumber { get; private set; }
        public bool HasMeterFareInfo => MeterFareInfo != null;
        public FareInfo MeterFareInfo { get; private set; }

        public bool HasMeterShiftInfo => MeterShiftInfo != null;
        public ShiftInfo MeterShiftInfo { get; private set; }

        /// <summary>
        /// Field 0 must begin with "MS", and the rest of it is the mode, matched by prefix except
        /// OFF, which must match exactly. Returns false for an empty first field, a different
        /// command, an unknown mode or any exception. Otherwise it returns true, even when fare
        /// fields fail to parse.
        /// </summary>
        public override bool Parse(string payload)
        {
            try
            {
                var values = payload.Split(',');
                if (values is { Length: >= 1 })
                {
                    var mode = values[0];
                    if (!string.IsNullOrWhiteSpace(mode))
                    {
                        if (!mode.StartsWith(Command)) return false;
                        // Drops the two-letter command, so "MSHR2" leaves "HR2".
                        mode = mode[2..];
                        if (mode == "OFF")
                            MeterStatus = MeterStatusType.MeterOff;
                        else if (mode.StartsWith("FR"))
                            MeterStatus = MeterStatusType.ForHire;
                        else if (mode.StartsWith("MAI"))
                            MeterStatus = MeterStatusType.MaintenanceDrive;
                        else if (mode.StartsWith("SP"))
                            MeterStatus = MeterStatusType.ContractDrive;
                        else if (mode.StartsWith("HR"))
                        {
                            MeterStatus = MeterStatusType.Hired;
                            // The digit right after HR is the tariff: "HR2" gives 2, and a bare
                            // "HR" gives 0, which ExecuteMessageAsync treats as no tariff to
                            // report.
                            TariffNumber = (byte)(mode.Length > 2 ? Char.GetNumericValue(mode[2]) : 0);
                            // Fare info needs at least the command, fare and distance fields.
                            if (values.Length >= 3) //fare
                            {
                                MeterFareInfo = new FareInfo();
                                if (payload.Contains(':')) // $3.30:3.7:E0:445'tariff number':0100'10TH number':0'DC' numbe
                                {
                                    // Colon form: decimal fields are read with the invariant
                                    // culture. Distance is in kilometres, so 3.7 becomes 3700
                                    // metres, and fare and flagfall go through
                                    // Money.DecimalToCents with the app culture.
                                    if (decimal.TryParse(values[1], NumberStyles.Number, CultureInfo.InvariantCulture, out var fareCents))
                                        MeterFareInfo.TotalFareCents = Money.DecimalToCents(fareCents, AppState.CurrentCulture);
                                    if (decimal.TryParse(values[2], NumberStyles.Number, CultureInfo.InvariantCulture, out var distance))
                                        MeterFareInfo.DistanceMeters = (int)(distance * 1000);
                                    if (decimal.TryParse(values[3], NumberStyles.Number, CultureInfo.InvariantCulture, out var flagfallCents))
                                        MeterFareInfo.FlagfallCents = Money.DecimalToCents(flagfallCents, AppState.CurrentCulture);
                                    // Extras are summed from every comma field that starts with E
                                    // and splits on ':' into exactly two parts; a field with more
                                    // colons adds nothing.
                                    MeterFareInfo.ExtrasCents = 0;
                                    foreach (var value in values)
                                        if (value.StartsWith("E"))  //extras
                                        {
                                            var faresParts = value.Split(':');
                                            if (faresParts is { Length: 2 } && decimal.TryParse(faresParts[1], NumberStyles.Number, CultureInfo.InvariantCulture, out var extraCents))
                                                MeterFareInfo.ExtrasCents += Money.DecimalToCents(extraCents, AppState.CurrentCulture);
                                        }
                                }
                                else
                                {
                                    // Plain form: integers only; the fare is already in cents and
                                    // distance is in tens of metres, so "MSHR2,1250,37" gives 1250
                                    // cents and 370 metres.
                                    if (int.TryParse(values[1], out var fareCents))
                                        MeterFareInfo.TotalFareCents = fareCents;
                                    if (int.TryParse(values[2], out var distance))
                                        MeterFareInfo.DistanceMeters = distance * 10;
                                }
                            }
                        }
                        else if (mode.StartsWith("TOP"))
                        {
                            // TOP decodes the fare fields exactly as HR does, but leaves
                            // TariffNumber at 0.
                            MeterStatus = MeterStatusType.MeterStopped;
                            if (values.Length >= 3) //fare
                            {
                                MeterFareInfo = new FareInfo();
                                if (payload.Contains(':')) // $3.30:3.7:E0:445'tariff number':0100'10TH number':0'DC' numbe
                                {
                                    if (decimal.TryParse(values[1], NumberStyles.Number, CultureInfo.InvariantCulture, out var fareCents))
                                        MeterFareInfo.TotalFareCents = Money.DecimalToCents(fareCents, AppState.CurrentCulture);
                                    if (decimal.TryParse(values[2], NumberStyles.Number, CultureInfo.InvariantCulture, out var distance))
                                        MeterFareInfo.DistanceMeters = (int)(distance * 1000);
                                    if (decimal.TryParse(values[3], NumberStyles.Number, CultureInfo.InvariantCulture, out var flagfallCents))
                                        MeterFareInfo.FlagfallCents = Money.DecimalToCents(flagfallCents, AppState.CurrentCulture);
                                    MeterFareInfo.ExtrasCents = 0;
                                    foreach (var value in values)
                                        if (value.StartsWith("E"))  //extras
                                        {
                                            var faresParts = value.Split(':');
                                            if (faresParts is { Length: 2 } && decimal.TryParse(faresParts[1], NumberStyles.Number, CultureInfo.InvariantCulture, out var extraCents))
                                                MeterFareInfo.ExtrasCents += Money.DecimalToCents(extraCents, AppState.CurrentCulture);
                                        }
                                }
                                else
                                {
                                    if (int.TryParse(values[1], out var fareCents))
                                        MeterFareInfo.TotalFareCents = fareCents;
                                    if (int.TryParse(values[2], out var distance))
                                        MeterFareInfo.DistanceMeters = distance * 10;
                                }
                            }
                        }
                        else if (mode.StartsWith("PAY"))
                            MeterStatus = MeterStatusType.InPayment;
                        else if (mode.StartsWith("GQA"))
                        {
                            // Shift start: serial number, terminal id, shift number and driver
                            // number need at least five fields, and the start time needs a sixth
                            // in yyyy-MM-dd HH:mm:ss; values that do not parse become null. A GQA
                            // line with fewer fields still yields an empty ShiftInfo.
                            MeterStatus = MeterStatusType.ShiftStart;
                            MeterShiftInfo = new ShiftInfo();
                            if (values.Length >= 5)
                            {
                                MeterShiftInfo.MeterSerialNumber = values[1];
                                MeterShiftInfo.PaymentTerminalId = values[2];
                                MeterShiftInfo.ShiftNumber = int.TryParse(values[3], out var value) ? value : null;
                                MeterShiftInfo.DriverNumber = int.TryParse(values[4], out var drvvalue) ? drvvalue : null;
                            }
                            if (values.Length >= 6)
                                MeterShiftInfo.ShiftStartTime = DateTime.TryParseExact(values[5], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var shiftStart) ? shiftStart : null;
                        }
                        else if (mode.StartsWith("BRK"))
                            MeterStatus = MeterStatusType.Break;
                        else
                            return false;

                    }
                    else return false;
                }
                else return false;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as a failed parse, so the caller logs the
                // payload and ignores it.
                Logger.LogException("MitaxMeter", "Error on parse VQ response, " + ex.Message, ex);
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Reply to VQ, with fields for the command, "model firmware", language, timestamp and serial
    /// number; until parsed, the values are empty strings and DateTime.MinValue.
    /// </summary>
    public class VersionQueryResponseMessage() : BasicMessage("VQ")
    {
        public string MeterModel { get; private set; } = "";
        public string MeterFirmwareVersion { get; private set; } = "";
        public string MeterLanguage { get; private set; } = "";
        public string	MeterSerialNumber { get; private set; } = "";
        public DateTime MeterTimestamp { get; private set; } = DateTime.MinValue;
        
        /// <summary>
        /// Field 0 must equal "VQ" exactly. Field 1 splits on spaces into model and firmware only
        /// when it has at least two parts, so "X 1.2" gives model X and firmware 1.2. Field 3 is
        /// read as yyMMddHHmmss and falls back to DateTime.MinValue.
        /// </summary>
        public override bool Parse(string payload)
        {
            try
            {
                var values = payload.Split(',');
                if (values is { Length: >= 5 })
                {
                    var command = values[0];
                    if (command != Command) return false;

                    var versionInfo = values[1];
                    if (!string.IsNullOrEmpty(versionInfo))
                    {
                        var parts = versionInfo.Split(' ');
                        if (parts is { Length: >= 2 })
                        {
                            MeterModel  = parts[0];
                            MeterFirmwareVersion = parts[1];
                        }
                    }

                    MeterLanguage = values[2] ?? string.Empty;

                    MeterSerialNumber = values[4] ?? string.Empty;

                    MeterTimestamp = DateTime.TryParseExact(values[3] ?? string.Empty, "yyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var meterTimestamp) ? meterTimestamp : DateTime.MinValue;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException("MitaxMeter", "Error on parse VQ response, " + ex.Message, ex);
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Holds the bytes of the line being received. It persists across receive calls, so a frame
    /// split over several reads is joined, and it is emptied at each CR or LF.
    /// </summary>
    private readonly MemoryStream _inboundPacket = new();
    /// <summary>
    /// A struct, so a copy read from the dictionary must be written back after changes. Key is the
    /// enqueue time and serves as both the dictionary key and the send order; Command is matched
    /// against replies; NumberOfRetries counts sends.
    /// </summary>
    private struct MeterQueueMessage
    {
        public string Message;
        public DateTime UtcLastSent;
        public DateTime Key;
        public int NumberOfRetries;
        public string Command;

        public MeterQueueMessage(string message, DateTime key, string command)
        {
            Message = message;
            // MinValue marks an entry that has never been sent.
            UtcLastSent = DateTime.MinValue;
            NumberOfRetries = 0;
            Command = command;
            Key = key;
        }
    }
    /// <summary>
    /// Chooses SCOFF or SCOFFN for close-shift; stays true unless configuration turns it off.
    /// </summary>
    private bool _printEndShiftReport = true;
    /// <summary>
    /// Command of the frame awaiting a reply, empty when none. MS, A, N and E replies are matched
    /// to this value, not to their own text.
    /// </summary>
    private string _lastSentCommand = string.Empty;
    /// <summary>
    /// MaxValue while nothing is outstanding; it is read only when _lastSentCommand is non-empty.
    /// </summary>
    private DateTime _lastSendCommandUtc = DateTime.MaxValue;
    /// <summary>
    /// Pending commands keyed by enqueue time. An entry leaves only when a reply removes its
    /// command or the queue is cleared, either on link binding or after three unanswered sends.
    /// </summary>
    private readonly ConcurrentDictionary<DateTime, MeterQueueMessage> _outstandingMessages = new();
    /// <summary>
    /// Serialises CheckMessageQueue, so only one frame at a time is marked as in flight.
    /// </summary>
    protected Object _sync = new();
    /// <summary>
    /// How far ahead of a booking's request time a metered start may still take the booking's fixed
    /// price; 0 unless configured.
    /// </summary>
    private int _bookedJobMeterOnToleranceInMilliseconds = 0;
    /// <summary>
    /// Set when an SC open or close is queued, and cleared by the matching ShiftStart or MeterOff
    /// status or by an N or E reply to SC. RequestStartShift and RequestEndShift read them only to
    /// choose which warning to log.
    /// </summary>
    private bool _isWaitingStartShiftResponse = false;
    private bool _isWaitingEndShiftResponse = false;
    /// <summary>
    /// Its callback RequestMeterStatus queues a status query. It is started when the serial link is
    /// bound, restarted on each MS reply, and stopped on reset and on dispose.
    /// </summary>
    private PCLTimer _sendStatusRequestTimer;

    /// <summary>
    /// Subscribes to job changes so that fixed-price edits can be pushed to a hired meter; Dispose
    /// removes the subscription.
    /// </summary>
    public MitaxMeter() : base(false)  //disable buffered send for this device
    {
        _sendStatusRequestTimer = new PCLTimer(RequestMeterStatus, 5000);
        AppState.Jobs.CurrentJobChanged += JobState_CurrentJobChanged;
    }

    /// <summary>
    /// The IsDisposed guard makes repeat calls skip the timer and event teardown, while
    /// base.Dispose still runs on every call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!IsDisposed)
        {
            IsDisposed = true;

            _sendStatusRequestTimer.Stop();
            _sendStatusRequestTimer.Dispose();

            AppState.Jobs.CurrentJobChanged -= JobState_CurrentJobChanged;
        }
        base.Dispose(disposing);
    }

    public override DeviceRole DeviceRoles => DeviceRole.Meter;

    public override string DeviceName => "Mitax Meter";

    public bool IsDisposed { get; private set; }

    public override void SetConfigurationParameters(IEnumerable<string> configParameters)
    {
        base.SetConfigurationParameters(configParameters);

        try
        {
            // Each entry is split on '=' and its first and last pieces become key and value, so
            // "A=B=C" maps A to C and an entry without '=' maps to itself. Duplicate keys make
            // ToDictionary throw; the catch below logs it, and neither setting changes.
            if (configParameters?.Select(i => i.Split('=')).ToDictionary(i => i.First(), i => i.Last()) is { } settingsDictionary)
                foreach (var setting in settingsDictionary)
                {
                    // Keys are compared upper-cased, so their case does not matter.
                    switch (setting.Key.ToUpper())
                    {
                        case "PRINTENDSHIFTREPORT":
                            // Only a value Boolean.TryParse reads as true (for example "True")
                            // keeps the report on; "yes", an empty value or an invalid value turns
                            // it off. If the key is absent, the default true stays.
                            _printEndShiftReport = !string.IsNullOrEmpty(setting.Value) && Boolean.TryParse(setting.Value, out var printShiftReport) && printShiftReport;
                            break;
                        case "BOOKEDJOBMETERONTOLERANCEINSECONDS":
                            // Seconds are stored as milliseconds, so 120 becomes 120000; a
                            // non-integer value gives 0.
                            _bookedJobMeterOnToleranceInMilliseconds = int.TryParse(setting.Value, out var bookedJobMeterOnTolerance) ? bookedJobMeterOnTolerance * 1000 : 0;
                            break;
                    }
                }
            // The tolerance is logged back in seconds.
            Logger.LogInformation(EventName, $"Config Debug Logging: {IsDebugLoggingEnabled}, PrintEndShiftReport: {_printEndShiftReport}, BookedJobMeterOnToleranceInSeconds: {_bookedJobMeterOnToleranceInMilliseconds / 1000}", null);
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Exception in SetConfigurationParameters, " + ex.Message, ex);
        }

    }

    public bool CanStartFromApp { get; set; }

    /// <summary>
    /// Model, serial number and firmware come from the last parsed VQ reply and fall back to a
    /// generic name or an empty string before one arrives.
    /// </summary>
    public string Model => _lastMeterInfo != null ? "Mitax " + _lastMeterInfo.MeterModel : "Mitax Meter";

    public string SerialNumber => _lastMeterInfo != null ? _lastMeterInfo.MeterSerialNumber : "";

    public string FirmwareVersion => _lastMeterInfo != null ? _lastMeterInfo.MeterFirmwareVersion : "";

    public string TariffTableVersion => "";

    public string MeterSettings => "";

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

    /// <summary>
    /// The flag only makes RequestEndShift run first; whether the open command is sent still
    /// depends on RequestStartShift's conditions.
    /// </summary>
    public void OpenShift(int driverNumber, bool closePreviousShift)
    {
        RequestStartShift(driverNumber, closePreviousShift);
    }

    /// <summary>
    /// Queues the close command only under RequestEndShift's conditions, which include the vehicle
    /// being logged off.
    /// </summary>
    public void CloseShiftAndRetrieveShiftDetails()
    {
        RequestEndShift();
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

    /// <summary>
    /// Runs when the serial link is bound. It clears queued commands and stops polling, marks the
    /// device verified, queues a VQ request and then starts polling. A shift is opened right away
    /// only if the driver is logged on, no meter shift info is awaited and the vehicle's shift
    /// number is 0.
    /// </summary>
    protected override void OnSerialIOBound()
    {
        ResetLocalMeterState();
        IsVerified = true;
        RequestMeterInfo();
        _sendStatusRequestTimer.Start(false, false);
        if (AppState.Vehicle.IsLoggedOn && !AppState.Vehicle.IsAwaitingMeterShiftInfo && AppState.Vehicle.CurrentShiftNumber == 0)
            RequestStartShift(AppState.Vehicle.DriverNumber, false);
    }

    /// <summary>
    /// Holds the static buffer lock, so concurrent reads cannot interleave bytes in _inboundPacket.
    /// Every chunk refreshes the heartbeat time before decoding, and exceptions are logged rather
    /// than left to escape this async void handler.
    /// </summary>
    protected override async void TxRx_RxHandler(ITxRx serialIO, byte[] data, byte channel = 0)
    {
        using (_bufferLock.EnterScope())
        {
            try
            {
                LastHeartbeatReceived_UTC = DateTime.UtcNow;

                TryVerifyInboundMessage(data);
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Exception in MitaxMeter TxRx_RxHandler, " + ex.Message, ex);
                return;
            }
        }
    }

    /// <summary>
    /// Appends bytes to _inboundPacket until CR or LF, then parses the collected line. With a CRLF
    /// ending the LF yields an empty line, which the length check skips. Bytes after the last line
    /// end stay buffered for the next call. Returns whether any valid payload was queued.
    /// </summary>
    private bool TryVerifyInboundMessage(byte[] buffer)
    {
        List<string> messages = [];

        foreach (var byteRx in buffer)
        {
            if (byteRx != LineFeed && byteRx != CarriageReturn)
            {
                _inboundPacket.WriteByte(byteRx); //write to stream
            }
            else
            {
                // The line is copied out and the stream emptied before parsing, so a rejected line
                // leaves nothing behind for the next one.
                var payload = _inboundPacket.ToArray();
                _inboundPacket.SetLength(0);

                if ((payload.Length > 0) && ParseInboundPacket(payload, out var packet))
                    messages.Add(packet);
            }
        }
        if (messages.Count > 0)
        {
            messages.ForEach(_InboundMessages.Enqueue);
            // The returned task is not awaited, so the receive handler does not wait for the
            // queued payloads to be handled.
            ProcessInboundMessagesAsync().ConfigureAwait(false);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Not used. Message verifying done in Mitax payload based buffer
    /// </summary>
    protected override bool TryVerifyInboundMessage(byte[] buffer, ref int startIndex, int stopIndex, out string message)
    {
        message = string.Empty;
        return false;
    }
    /// <summary>
    /// Handles one checksum-stripped payload, chosen by prefix in the order MS, VQ, A, N, E; any
    /// other payload only reaches the shift sync below. Every payload clears the in-flight command,
    /// so the queue can send its next entry.
    /// </summary>
    protected override ValueTask ExecuteMessageAsync(string payload)
    {
        // Stays -1 unless an MS status starts the local meter, so the price push below fires only
        // then, and only with a positive price.
        var currentJobMeterFarePrice = -1m;

        try
        {
            if (IsDebugLoggingEnabled)
                WriteDebugLog(EventName, "Handle Message, " + payload);

            if (payload.StartsWith("MS"))
            {
                // The MS reply is credited to whichever command was in flight, and every queued
                // entry with that command is dropped.
                RemoveFromSendingQueue(_lastSentCommand);
                var messageResponse = new MeterStatusMessage();
                if (messageResponse.Parse(payload))
                {
                    _lastMeterStatus = messageResponse.MeterStatus;
                    if (IsDebugLoggingEnabled)
                    {
                        var logData = new Dictionary<string, object>
                        {
                            { "MeterStatus", messageResponse.MeterStatus },
                            { "Payload", payload },
                            { "HasMeterFareInfo", messageResponse.HasMeterFareInfo },
                            { "HasMeterShiftInfo", messageResponse.HasMeterShiftInfo }
                        };
                        if (messageResponse.HasMeterFareInfo)
                        {
                            logData.Add("TariffNumber", messageResponse.TariffNumber);
                            logData.Add("MeterFareInfo",   new Dictionary<string, object>
                            {
                                { "FlagfallCents", messageResponse.MeterFareInfo?.FlagfallCents ?? 0 },
                                { "TotalFareCents", messageResponse.MeterFareInfo?.TotalFareCents ?? 0 },
                                { "ExtrasCents", messageResponse.MeterFareInfo?.ExtrasCents ?? 0 },
                                { "DistanceMeters", messageResponse.MeterFareInfo?.DistanceMeters ?? 0 }
                            });
                        }
                        if (messageResponse.HasMeterShiftInfo)
                        {
                            logData.Add("MeterShiftInfo", new Dictionary<string, object>
                            {
                                { "MeterSerialNumber", messageResponse.MeterShiftInfo?.MeterSerialNumber},
                                { "PaymentTerminalId", messageResponse.MeterShiftInfo?.PaymentTerminalId },
                                { "ShiftNumber", messageResponse.MeterShiftInfo?.ShiftNumber },
                                { "DriverNumber", messageResponse.MeterShiftInfo?.DriverNumber },
                                { "ShiftStartTime", messageResponse.MeterShiftInfo?.ShiftStartTime }
                            });
                        }
                        WriteDebugLog(EventName, "Parsed MS Message",logData);
                    }
                    // Restarts status polling from this reply.
                    _sendStatusRequestTimer.Restart(true);

                    // MeterOff and ShiftStart only settle a pending close or open request, and
                    // Break is ignored; every other state feeds the job state below.
                    if (messageResponse.MeterStatus == MeterStatusType.MeterOff)
                        _isWaitingEndShiftResponse = false;
                    else
                        if (messageResponse.MeterStatus == MeterStatusType.ShiftStart)
                        _isWaitingStartShiftResponse = false;
                    else
                        if (messageResponse.MeterStatus != MeterStatusType.Break) // discard for Break because BTT does not know how to handle meter status as BREAK
                    {
                        if (AppState.Jobs.TryGetCurrentJob(out var currentJob) &&  //current job exists and meter was started for this job due to driver action
                            (currentJob!.MeterStartMethod == MeterStartType.ExternalMeter) && currentJob.IsMeterStarted && !currentJob.IsMeterFinished
                            )
                        {
                            // Meter off or for hire ends the job's metering; hired, stopped or in
                            // payment push fares and tariff into the job.
                            if (messageResponse.MeterStatus is MeterStatusType.MeterOff or MeterStatusType.ForHire)
                                AppState.Jobs.TrySetMeterOff();
                            else
                                if (messageResponse.MeterStatus is MeterStatusType.Hired or MeterStatusType.MeterStopped or MeterStatusType.InPayment)
                                {
                                // FareCents is the part of the total not covered by extras and
                                // flagfall: a total of 1500, extras of 200 and flagfall of 350
                                // give 950.
                                if (messageResponse.HasMeterFareInfo)
                                    //update meter fares into job
                                    AppState.Jobs.TrySetCurrentJobFaresFromMeter(new MeterFares
                                    {
                                        TotalDistanceMeters = messageResponse.MeterFareInfo.DistanceMeters,
                                        FlagFallCents = messageResponse.MeterFareInfo.FlagfallCents,
                                        ExtrasCents = messageResponse.MeterFareInfo.ExtrasCents,
                                        FareCents = (messageResponse.MeterFareInfo.TotalFareCents - messageResponse.MeterFareInfo.ExtrasCents - messageResponse.MeterFareInfo.FlagfallCents),
                                    });
                                // Tariff 0, from a bare HR or from TOP, is not passed on.
                                if (messageResponse.TariffNumber > 0)
                                    AppState.Jobs.SetMeterSuppliedTariffOnCurrentJob(messageResponse.TariffNumber);
                                }
                        }
                        else
                        {
                            // there is no current job, so process just OnDuty states from meter with no waiting for driver confirmation
                            if (messageResponse.MeterStatus is MeterStatusType.Hired or MeterStatusType.MeterStopped or MeterStatusType.InPayment)
                            {
                                // The local meter is started only once; later statuses while it is
                                // on are logged and ignored.
                                if (!AppState.Jobs.IsMeterOn)
                                {
                                    if (AppState.Vehicle.CanStartMeter) //DriverApp is in valid state to meter Job
                                    {
                                        // The price comes first from a pending driver fixed price.
                                        // Otherwise it comes from a dispatched fixed-price booking
                                        // whose request time is at most the tolerance ahead of
                                        // now, and otherwise it is 0. With a 120000 ms tolerance,
                                        // a booking 90 s ahead qualifies and one 5 minutes ahead
                                        // does not; a past request time qualifies with any
                                        // non-negative tolerance.
                                        currentJobMeterFarePrice =
                                        AppState.Vehicle.IsDriverFixedPricePending ? AppState.Vehicle.PendingDriverFixedPrice
                                        : AppState.Jobs.TryGetCurrentJob(out currentJob) && currentJob != null && currentJob.IsDispatchedBooking && currentJob.IsBaseFixedPrice
                                        &&  currentJob.JobRequestDateTime.Subtract(DateTime.Now).TotalMilliseconds <= _bookedJobMeterOnToleranceInMilliseconds
                                        ? currentJob.BaseFixedPrice : 0;

                                        //update meter fares into job and start meter
                                        if (messageResponse.HasMeterFareInfo)
                                            AppState.Jobs.SetMeterOn(MeterStartType.ExternalMeter, messageResponse.TariffNumber, true, meterFares: new MeterFares
                                            {
                                                TotalDistanceMeters = messageResponse.MeterFareInfo.DistanceMeters,
                                                FlagFallCents = messageResponse.MeterFareInfo.FlagfallCents,
                                                ExtrasCents = messageResponse.MeterFareInfo.ExtrasCents,
                                                FareCents = (messageResponse.MeterFareInfo.TotalFareCents - messageResponse.MeterFareInfo.ExtrasCents - messageResponse.MeterFareInfo.FlagfallCents),
                                            });
                                        else
                                            AppState.Jobs.SetMeterOn(MeterStartType.ExternalMeter, messageResponse.TariffNumber, true);
                                    }
                                    else
                                        Logger.LogWarning(EventName, $"Discarded {messageResponse.MeterStatus} status as DriverApp can not start meter", new Dictionary<string, object>
                                        {
                                            {"Data",  new Dictionary<string, object>
                                                {
                                                    { "IsLoggedOn", AppState.Vehicle.IsLoggedOn },
                                                    { "IsInOfflineMode", AppState.CommsUdp.IsInOfflineMode },
                                                    { "IsAwaitingMeterShiftInfo", AppState.Vehicle.IsAwaitingMeterShiftInfo },
                                                    { "IsRealAlarmTriggered", AppState.Vehicle.IsRealAlarmTriggered },
                                                    { "IsLogonSessionExpired", AppState.Vehicle.IsLogonSessionExpired },
                                                    { "IsMeterStartDisabled", AppState.Vehicle.InhibitState.IsMeterStartDisabled }
                                                }
                                            }
                                        });
                                }
                                else
                                    Logger.LogWarning(EventName, $"Discarded {messageResponse.MeterStatus} status as DriverApp already MeterOn");
                            }
                        }
                    }
                }
                else
                    Logger.LogWarning(EventName, "Failed to parse MS response, " + payload);
            }
            else
                if (payload.StartsWith("VQ"))
            {
                // Version replies clear only VQ entries, whatever command was in flight.
                RemoveFromSendingQueue("VQ");
                var messageResponse = new VersionQueryResponseMessage();
                if (messageResponse.Parse(payload))
                {
                    _lastMeterInfo = messageResponse;
                    if (IsDebugLoggingEnabled)
                        WriteDebugLog(EventName, "Parsed VQ Message", new Dictionary<string, object>
                        {
                            { "MeterModel", messageResponse.MeterModel },
                            { "MeterFirmwareVersion", messageResponse.MeterFirmwareVersion },
                            { "MeterLanguage", messageResponse.MeterLanguage },
                            { "MeterSerialNumber", messageResponse.MeterSerialNumber },
                            { "MeterTimestamp", messageResponse.MeterTimestamp },
                            { "Payload", payload }
                        });
                }
                else
                    Logger.LogWarning(EventName, "Failed to parse VQ response, " + payload);
            }
            else
                if (payload.StartsWith("A"))
            {
                // A, N and E replies are credited to the in-flight command, because they are
                // matched by prefix only.
                RemoveFromSendingQueue(_lastSentCommand);
                if (IsDebugLoggingEnabled)
                    WriteDebugLog(EventName, "Command ACK, " + payload);
            }
            else
                if (payload.StartsWith("N"))
            {
                RemoveFromSendingQueue(_lastSentCommand);
                if (IsDebugLoggingEnabled)
                    Logger.LogWarning(EventName, "Command NACK, " + payload);
                //Command not accepted
                if (_lastSentCommand.Equals("SC"))
                { //discard OpenShift or EndShift state
                    _isWaitingStartShiftResponse = false;
                    _isWaitingEndShiftResponse = false;
                }
            }
            else
                if (payload.StartsWith("E"))
            {
                RemoveFromSendingQueue(_lastSentCommand);
                Logger.LogError(EventName, "Command Error, " + payload);
                //Invalid or non existent command
                if (_lastSentCommand.Equals("SC"))
                { //discard OpenShift or EndShift state
                    _isWaitingStartShiftResponse = false;
                    _isWaitingEndShiftResponse = false;
                }
            }

            // Clears the in-flight state for every payload, so the next CheckMessageQueue can send
            // at once.
            _lastSentCommand = string.Empty;
            _lastSendCommandUtc = DateTime.MaxValue;

            //Check SC commands to meter required by Vehicle State and Current Meter State
            if (AppState.Vehicle.IsLoggedOn && (_lastMeterStatus == MeterStatusType.MeterOff))
            {//Sync OpenShift from DriverApp Vehicle state to Meter
                RequestStartShift(AppState.Vehicle.DriverNumber, false);
            }
            else
                if (!AppState.Vehicle.IsLoggedOn &&  //DriverApp logged off but Meter is On to finalize Meter Trip that triggered a Driver Logoff
                  ((_lastMeterStatus == MeterStatusType.ForHire) || _lastMeterStatus == MeterStatusType.Break || _lastMeterStatus == MeterStatusType.ShiftStart)
                )
            {//Sync CloseShift from DriverApp Vehicle state to Meter
                RequestEndShift();
            }
            else
                if (currentJobMeterFarePrice > 0)
            {//Sync current BaseFixedPrice into Meter
                var configurableFareMessage = new SetPriceMessage(Money.DecimalToCents(currentJobMeterFarePrice, AppState.CurrentCulture));
                SendMessageToDeviceViaQueue(configurableFareMessage.ToString(), configurableFareMessage.Command);
                return default;
            }
            
            // Sends the next queued command if no reply is still pending.
            CheckMessageQueue();
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Exception in processing Mitax response, " + ex.Message, ex, new Dictionary<string, object> { { "Data", payload } });
        }
        return default;
    }

    /// <summary>
    /// Drops every queued command and stops status polling; _lastSentCommand and the shift flags
    /// are left as they are.
    /// </summary>
    private void ResetLocalMeterState()
    {
        _outstandingMessages.Clear();
        _sendStatusRequestTimer.Stop();
    }

    /// <summary>
    /// Removes every queued entry whose Command matches, so several queued status queries are all
    /// cleared by one reply. ConcurrentDictionary allows removal while it is being enumerated.
    /// Returns whether anything was removed.
    /// </summary>
    private bool RemoveFromSendingQueue(string command)
    {
        var isRemoved = false;
        foreach (var entry in _outstandingMessages)
        {
            if (entry.Value.Command == command)
            {
                if (_outstandingMessages.TryRemove(entry.Key, out _))
                    isRemoved = true;
            }
        }
        return isRemoved;
    }

    /// <summary>
    /// Keyed by the current UTC time, so ordering by key sends entries oldest first; it then tries
    /// to dispatch at once.
    /// </summary>
    private void SendMessageToDeviceViaQueue(string message, string command)
    {
        var queueKey = DateTime.UtcNow;
        var queueMessage = new MeterQueueMessage(message, queueKey, command);
        _outstandingMessages.TryAdd(queueKey, queueMessage);
        CheckMessageQueue();
    }

    private void SendMessageToDeviceViaQueueHighPriority(string message, string command)
    {
        var queueKey = DateTime.UtcNow - TimeSpan.FromHours(1);
        var queueMessage = new MeterQueueMessage(message, queueKey, command);
        _outstandingMessages.TryAdd(queueKey, queueMessage);
        CheckMessageQueue();
    }

    /// <summary>
    /// Returns true while a sent command is under five seconds old with no reply, which holds back
    /// further sends. After five seconds it clears the in-flight state and returns false, so the
    /// same entry, still queued, is sent again. A command sent at t=0 blocks a check at t=3 s and
    /// is resent by a check at t=6 s.
    /// </summary>
    private bool CheckPendingMessageResponse()
    {
        if (string.IsNullOrEmpty(_lastSentCommand)) return false;

        //If response received then _lastSentCommand = string.Empty
        //_lastSentCommand is not empty until response is received from device
        if (DateTime.UtcNow.Subtract(_lastSendCommandUtc).TotalSeconds <= 5) return true;
        //Response timeout, discard last message
        if (IsDebugLoggingEnabled)
            WriteDebugLog(EventName, "No response for Command: " + _lastSentCommand, new Dictionary<string, object> { { "Command", _lastSentCommand }, { "SentAt", _lastSendCommandUtc.ToLocalTime() } });

        _lastSentCommand = string.Empty;
        _lastSendCommandUtc = DateTime.MaxValue;
        return false;
    }

    /// <summary>
    /// Under _sync, nothing is sent while a reply is pending; otherwise the entry with the earliest
    /// key is either discarded with the whole queue or sent.
    /// </summary>
    private void CheckMessageQueue()
    {
        lock (_sync)
        {
            if (!CheckPendingMessageResponse())
            {
                if (_outstandingMessages.IsEmpty) return;

                //order by oldest send, discard or send the oldest message
                var oldestMessage = _outstandingMessages.OrderBy((x) => x.Key).First().Value;

                // An entry already sent three times without a reply clears the whole queue, stops
                // polling and marks the device unverified; polling is not restarted here.
                if (oldestMessage.NumberOfRetries >= 3)
                {
                    if (IsDebugLoggingEnabled)
                        WriteDebugLog(EventName, "CheckMessageQueue, Discard Command: " + oldestMessage.Command, new Dictionary<string, object>
                        {
                            { "Command", oldestMessage.Command },
                            { "Key", oldestMessage.Key },
                            { "NumberOfRetries", oldestMessage.NumberOfRetries },
                            { "UtcLastSent", oldestMessage.UtcLastSent },
                            { "Data", oldestMessage.Message},
                        });
                    ResetLocalMeterState();
                    IsVerified = false;
                    return;
                }
                // While disconnected nothing is sent and the entry's count stays the same, so it
                // waits for a later check.
                if (IsConnected)
                {
                    if (IsDebugLoggingEnabled)
                        WriteDebugLog(EventName, $"CheckMessageQueue, Send X{oldestMessage.NumberOfRetries + 1}, Command: {oldestMessage.Command}", new Dictionary<string, object>
                        {
                            { "Command", oldestMessage.Command },
                            { "Key", oldestMessage.Key },
                            { "NumberOfRetries", oldestMessage.NumberOfRetries },
                            { "UtcLastSent", oldestMessage.UtcLastSent },
                            { "Data", oldestMessage.Message},
                        });
                    SendDataToDevice(CreatePacket(oldestMessage.Message));
                    // The struct copy is updated and written back under its key; without the
                    // write-back the retry count would never grow and the three-send limit would
                    // never be reached.
                    oldestMessage.UtcLastSent = DateTime.UtcNow;
                    oldestMessage.NumberOfRetries++;
                    _outstandingMessages[oldestMessage.Key] = oldestMessage;
                    // Marks this command as in flight for the reply handlers and for the
                    // five-second timeout.
                    _lastSentCommand = oldestMessage.Command;
                    _lastSendCommandUtc = DateTime.UtcNow;
                }
            }
        }
    }

    private void SendAcknowledgement()
    {
    }

    private void RequestMeterInfo()
    {
        var messageRequestInfo = new VersionQueryMessage();
        SendMessageToDeviceViaQueue(messageRequestInfo.ToString(), messageRequestInfo.Command);
    }

    /// <summary>
    /// Timer callback; it polls only while connected, using the shared ES message.
    /// </summary>
    void RequestMeterStatus()
    {
        if (IsConnected)
           SendMessageToDeviceViaQueue(_statusQueryMessage.ToString(), _statusQueryMessage.Command);
    }

    private void RequestStartShift(int driverNumber, bool closePreviousShift)
    {
        if (closePreviousShift)
            RequestEndShift();
        // The open command is sent only when connected, with MeterOff as the last MS status and
        // the driver logged on. Otherwise a warning is logged, with the still-waiting reason
        // taking precedence, and nothing is logged when the driver is logged off.
        if (IsConnected && _lastMeterStatus == MeterStatusType.MeterOff &&
             AppState.Vehicle.IsLoggedOn)
        {
            var messageOpenShift = new OpenShiftMessage(driverNumber);
            SendMessageToDeviceViaQueue(messageOpenShift.ToString(), messageOpenShift.Command);
            _isWaitingStartShiftResponse = true;
        }
        else
            if (_isWaitingStartShiftResponse)
            Logger.LogWarning(EventName, $"StartShift command discarded, still waiting previous open shift command response from meter");
        else
            if (AppState.Vehicle.IsLoggedOn)
        {
            var discardReason = (!IsConnected? "meter not connected":"meter is not in OFF state");
            Logger.LogWarning(EventName, $"StartShift command discarded, {discardReason}, Current State: {_lastMeterStatus}");
        }
    }

    private void RequestEndShift()
    {
        // The close command is sent only when connected, with for hire, break or shift start as
        // the meter's last status and the driver logged off; the print-report setting picks SCOFF
        // or SCOFFN.
        if (IsConnected &&
            _lastMeterStatus is MeterStatusType.ForHire or MeterStatusType.Break or MeterStatusType.ShiftStart
            && !AppState.Vehicle.IsLoggedOn)
        {
            var messageCloseShift = new CloseShiftMessage(_printEndShiftReport);
            SendMessageToDeviceViaQueue(messageCloseShift.ToString(), messageCloseShift.Command);
            _isWaitingEndShiftResponse = true;
        }
        else
            if (_isWaitingEndShiftResponse)
            Logger.LogWarning(EventName, $"EndShift command discarded, still waiting previous end shift command response from meter");
        else
            if (!AppState.Vehicle.IsLoggedOn)
        {
            var discardReason = (!IsConnected ? "meter not connected" : "meter is not in For Hire or Break or Shift Start state");
            Logger.LogWarning(EventName, $"EndShift command discarded, {discardReason}, Current State: {_lastMeterStatus}");
        }
    }
    #region Serial specific methods

    /// <summary>
    /// Checks one line: at least four bytes, '*' third from the end, and two hex digits after it
    /// that equal the checksum of everything before '*'. On success packet holds the text without
    /// its last three characters, so "MSOFF*hh" becomes "MSOFF"; on failure it returns false and
    /// logs a warning.
    /// </summary>
    private bool ParseInboundPacket(byte[] payload, out string packet)
    {
        packet = string.Empty;
        try
        {
            var inboundPacketLen = payload.Length;
            if(inboundPacketLen < 4)
            {
                Logger.LogWarning(EventName, "ParseInboundPacket: corrupted packet, " + Encoding.ASCII.GetString(payload));
                return false;
            }

            if (payload[inboundPacketLen - 3] != ChecksumDelimiter)
            {
                Logger.LogWarning(EventName, "ParseInboundPacket: Checksum delimiter not found on packet: " + packet);
                return false;
            }

            var computedChecksum = ComputeChecksum(payload, 0, inboundPacketLen - 3);
            // Joins the last two bytes into a two-character string and parses it as hex; non-hex
            // characters throw and are caught below.
            var parseChecksumValue = Convert.ToByte(char.ConvertFromUtf32(payload[inboundPacketLen - 2]) + char.ConvertFromUtf32(payload[inboundPacketLen - 1]), 16);
            packet = Encoding.ASCII.GetString(payload);
            if (parseChecksumValue != computedChecksum)
            {
                Logger.LogWarning(EventName, $"ParseInboundPacket: Checksum mismatch, ExpectedChecksum: {parseChecksumValue:X2}, ComputedChecksum: {computedChecksum:X2} on packet: {packet}");
                return false;
            }

            if (IsDebugLoggingEnabled)
                WriteDebugLog(EventName, "ParseInboundPacket: " + packet);

            packet = packet[..^3];
            return true;
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Error on parse inbound packet", ex);
        }
        return false;
    }

    /// <summary>
    /// Frames a message as its ASCII bytes, then '*', the checksum as two uppercase hex digits and
    /// CR, making it four bytes longer than the message ("ES" becomes 6 bytes). The checksum covers
    /// only the message bytes, as ParseInboundPacket expects.
    /// </summary>
    private byte[] CreatePacket(string message)
    {
        //Length(message) + checksum + delimiter
        var messageBytes = Encoding.ASCII.GetBytes(message);
        var packet = new byte[messageBytes.Length + 4];  
        Array.Copy(messageBytes, packet, messageBytes.Length);
        packet[^4] = ChecksumDelimiter;
        var checkSum = ComputeChecksum(messageBytes, 0, messageBytes.Length).ToString("X2");
        packet[^3] = (byte)checkSum[0];
        packet[^2] = (byte)checkSum[1];
        packet[^1] = CarriageReturn;
        return packet;
    }
    /// <summary>
    /// Starts at 0x7F, and for each byte rotates the running value left one bit (bit 7 moves to bit
    /// 0), then XORs in the byte. The first step for 'S' (0x53) rotates 0x7F to 0xFE, and XOR with
    /// 0x53 gives 0xAD.
    /// </summary>
    private byte ComputeChecksum(byte[] bytes, int startIndex, int length)
    {
        byte checkSum = 0x7F;
        for (int i = 0; i < length; i++)
        {
            checkSum = (byte)(bytes[startIndex + i] ^ ((checkSum & 128) >> 7 | (checkSum & 127) << 1));
        }
        return checkSum;
    }
    #endregion

    /// <summary>
    /// Last mode reported by an MS reply. It starts as MeterOff, so an open-shift request may be
    /// sent before any status arrives.
    /// </summary>
    private MeterStatusType _lastMeterStatus = MeterStatusType.MeterOff;

    /// <summary>
    /// Last parsed VQ reply; null until one arrives.
    /// </summary>
    private VersionQueryResponseMessage _lastMeterInfo = null;

    public void CancelMeterJob()
    {
    }

    /// <summary>
    /// On a dispatch modification of a metered fixed price booking, sends the new base fixed fare to the meter
    /// </summary>
    protected void JobState_CurrentJobChanged(object sender, JobState.JobChangeData jobChangeData)
    {
        var changedCurrentJob = jobChangeData.Job;
        if (changedCurrentJob == null) return;
        // case for a job from Booking (Accepted in SecondCPU) with fare structure by agreed price 
        //but before driver press Meter on, Dispatch Operator changed fixed price, then update meter on FirstCpu
        if (jobChangeData.ChangeReason == JobState.JobChangeReason.JobModified
                && changedCurrentJob.IsDispatchedBooking && changedCurrentJob.IsBaseFixedPrice 
                && changedCurrentJob.IsMeterStarted && !changedCurrentJob.IsMeterFinished)
        {
            if (_lastMeterStatus == MeterStatusType.Hired)
            {
                Logger.LogWarning(EventName, $"Current fixed price Job #{changedCurrentJob.JobNumber} changed (possible) in price {changedCurrentJob.BaseFixedPrice} due to JobModified reason from Dispatch");
                // The price is converted to cents with the app culture before being framed as
                // "CCP," plus the cents.
                var meterMessage = new SetPriceMessage(Money.DecimalToCents(changedCurrentJob.BaseFixedPrice, AppState.CurrentCulture));
                SendMessageToDeviceViaQueue(meterMessage.ToString(), meterMessage.Command);
            }
            else 
                Logger.LogWarning(EventName, $"Current fixed price Job #{changedCurrentJob.JobNumber} changed (possible) in price {changedCurrentJob.BaseFixedPrice} due to JobModified reason was discarded due to meter status is {_lastMeterStatus}");

        }
    }
}
