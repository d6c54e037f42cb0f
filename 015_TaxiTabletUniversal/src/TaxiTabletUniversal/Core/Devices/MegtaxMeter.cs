/*
 * Drives a serially connected meter that also acts as the driver login device and receipt printer,
 * translating between app state and the meter's framed byte protocol. Outgoing frames are built by
 * BuildCompleteMessage (header, payload, big-endian length, 16-bit sum checksum, rolling sequence
 * number) and queued by SendDataToDeviceSafely. CheckForResends then releases them one at a time,
 * holding each until an ACK byte arrives in TxRx_RxHandler or its retries run out. Received bytes
 * pile up in currentMessage, and the PollMeter timer callback drains complete messages, ACKs or
 * NAKs each one, and updates logon, meter mode, job and passenger state by message type. PollMeter
 * also schedules status and logon requests and watches for meter silence. The send queue and
 * in-flight frame fields are shared by the receive handler, poll timer, app event handlers and
 * print tasks under _Lock.
 */
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices
{
#nullable enable
    /// <summary>
    /// Registered as meter, login device and printer at once; most meter-control members are empty,
    /// and the working paths are job actions, logon and logoff, status polling and printing.
    /// </summary>
    public class MegtaxMeter : IODevice, IMeter, ILoginDevice, IPrinter
    {
        /// <summary>
        /// Print lines of any other byte length are dropped by the print methods, and the combined
        /// print buffer is sized in multiples of this value.
        /// </summary>
        public int PrinterCharactersPerLine => 32;

        private const string EventName = nameof(MegtaxMeter);

        #region Constants
        private const double _EventResetSeconds = 5;  // How long (in sec) to wait before logging another event for similar event
        private const int _LOGON_LOGOFF_BLACKOUT_WINDOW_SEC = 5;
        #endregion

        #region TaxiTabletUniversal.Plugins.IODevice
        public override TransportLayerProtocolType TransportLayerProtocol => TransportLayerProtocolType.Serial;

        private ITxRx? _TxRx;
        public override ITxRx? TxRx => _TxRx;
        #endregion

        /// <summary>
        /// Frames built but not yet sent; only one frame is in flight at a time, so a frame waits
        /// here until the previous one is acknowledged or abandoned.
        /// </summary>
        private readonly Queue<byte[]> sendQueue = new Queue<byte[]>();
        /// <summary>
        /// The frame sent and awaiting an ACK; null means nothing is in flight, which is what
        /// HasOutstandingMessages tests.
        /// </summary>
        private byte[]? currentOutstandingMessage = null;
        /// <summary>
        /// DateTime.MaxValue marks "nothing in flight": now minus MaxValue is negative, so the 2000
        /// ms resend and expiry tests never pass until a real send time is stored.
        /// </summary>
        private DateTime lastSendMessage = DateTime.MaxValue;
        /// <summary>
        /// Set to 1 on a frame's first transmission and increased on each resend; once it exceeds
        /// maxRetryCount and 2 s have passed, the frame is dropped, so a frame is sent at most four
        /// times.
        /// </summary>
        private int MessageRetryCount = 0;

        private readonly DeviceRole _DeviceRoles = DeviceRole.Meter
            | DeviceRole.LoginDevice | DeviceRole.Printer ;

        /// <summary>
        /// Starts as NotSet so the first real mode accepted by CurrentMeterMode is flagged as an
        /// initial transition (alwaysSet) in NotifyMeterStateChange.
        /// </summary>
        private MegTaxMeterState _currentMeterMode = MegTaxMeterState.NotSet;

        /// <summary>
        /// -1 means no driver known; the DriverId setter treats positive values as a logon and 0 as
        /// a logoff request, and ignores negatives.
        /// </summary>
        private int _DriverId = -1;

        /// <summary>
        /// Extended meter action strings for the current job; the head is sent and only removed
        /// when the meter returns a valid ExtendedMeterActionAck. The queue's size also goes into
        /// the Q field of the job string.
        /// </summary>
        private readonly Queue<string> PendingExtendedMeterActions = new Queue<string>();

        /// <summary>
        /// Set when a meter action is sent for a job. Cleared by a successful CancelTripAck or when
        /// extended-action retries are given up; ResetVacant uses its job number.
        /// </summary>
        private JobData? lastJobSent = null;
        /// <summary>
        /// Written into header byte 1 of every built frame. It starts at 0, goes up by one per
        /// built frame and skips from 254 back to 1; it is reset to 1 whenever the meter sends a
        /// message with sequence 0.
        /// </summary>
        private uint sequenceNumber = 0;
        private readonly PCLTimer _PollTimer;

        /// <summary>
        /// Started when the connection drops and stopped on every valid meter message; if it fires,
        /// the vehicle is deplotted and marked hardware-prohibited.
        /// </summary>
        private readonly PCLTimer _NoMeterMessageTimer;

        /// <summary>
        /// Starts 15 seconds in the future, which gives a grace period before the
        /// disconnect-timeout check in PollMeter can trigger.
        /// </summary>
        private DateTime lastMeterMessageReceived = DateTime.UtcNow.AddSeconds(15);
        /// <summary>
        /// Counts resends of the head extended meter action after invalid acknowledgements; reset
        /// whenever a meter action is sent or acknowledged.
        /// </summary>
        private int retryCount = 0;
        private readonly int maxRetryCount = 3;

        private bool clearancePaymentByMeter = true;

        /// <summary>
        /// Accumulates received bytes across reads, because one serial read may hold part of a
        /// message or several messages; it is replaced with an empty buffer if appending throws.
        /// </summary>
        private BaseMegTaxMeterMessage currentMessage = new BaseMegTaxMeterMessage();
        /// <summary>
        /// Both poll deadlines start 10 seconds in the past, so the first PollMeter tick
        /// immediately sends a status or logon request.
        /// </summary>
        private DateTime NextStatusPoll = DateTime.UtcNow.AddSeconds(-10);
        private DateTime NextLogonRequestPoll = DateTime.UtcNow.AddSeconds(-10);

        //Controls the resending of status and Logon requests.
        private DateTime lastLogoffSend = DateTime.UtcNow;
        /// <summary>
        /// Both stamps start at construction time, so the 5-second checks in the DriverId setter
        /// block any logon or logoff during the first 5 seconds.
        /// </summary>
        private DateTime lastLogonSend = DateTime.UtcNow;
        /// <summary>
        /// Status poll period: every 4 s while logged on and every 3 s (this minus one) while
        /// logged off.
        /// </summary>
        private readonly int secondsInterval = 4;
        private readonly PrintBytesHelper _PrintHelper;

        #region Thread Protection

        /// <summary>
        /// Single-entry semaphore guarding sendQueue, currentOutstandingMessage, lastSendMessage
        /// and MessageRetryCount. Senders wait at most 700 ms, CheckForResends 50 ms, and the
        /// receive handler waits without a limit.
        /// </summary>
        protected readonly SemaphoreSlim _Lock = new SemaphoreSlim(1, 1);
        #endregion

        /// <summary>
        /// Creates both timers and subscribes to connection, logon and job events; Dispose undoes
        /// each subscription, so any handler added here needs a matching removal there.
        /// </summary>
        public MegtaxMeter()
            : base(false)
        {
            _PollTimer = new PCLTimer(PollMeter, 100);
            // A configured timeout of zero or less falls back to a 30-second timer, but
            // NoMeterMessageReceived then does nothing, because it only acts when the setting is
            // positive.
            _NoMeterMessageTimer = new PCLTimer(NoMeterMessageReceived, TimeSpan.FromSeconds(AppState.ConfigModules.VehicleSettings.MeterSettings.MeterDisconnectTimeoutSec <= 0 ? 30 : AppState.ConfigModules.VehicleSettings.MeterSettings.MeterDisconnectTimeoutSec));
            ConnectionStatusChanged += MegtaxMeter_ConnectionStatusChanged;
            AppState.Vehicle.LogonStatusChanged += VehicleState_LogonStatusChanged;
            AppState.Jobs.JobOfferChanged += JobState_JobOfferChanged;
            AppState.Jobs.CurrentJobChanged += JobState_CurrentJobChanged;
            // Use windows-1252 as the printing encoding, so that'll support the pound sign, etc. If that's not supported, use UTF8.
            Encoding encoding;
            try
            {
                encoding = System.Text.Encoding.GetEncoding("windows-1252");
            }
            catch (Exception ex)
            {
                encoding = System.Text.Encoding.UTF8;
                Logger.LogException(nameof(MegtaxMeter), $"Unable to support Finish Encoding ' windows-1252' for megatax printing", ex);
            }
            // Print bytes are encoded with the chosen encoding at 32 characters per line, matching
            // the filter used by the print methods.
            _PrintHelper = new PrintBytesHelper(PrinterCharactersPerLine, encoding);
        }

        /// <summary>
        /// Stops both timers and detaches from the AppState events, so shared app state no longer
        /// holds references to this instance or calls into it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Logger.LogInformation(nameof(MegtaxMeter), $"Dispose()");
            base.Dispose(disposing);

            _PollTimer.Dispose();
            _NoMeterMessageTimer.Dispose();

            AppState.Vehicle.LogonStatusChanged -= VehicleState_LogonStatusChanged;
            AppState.Jobs.JobOfferChanged -= JobState_JobOfferChanged;
            AppState.Jobs.CurrentJobChanged -= JobState_CurrentJobChanged;
            ConnectionStatusChanged -= MegtaxMeter_ConnectionStatusChanged;
        }

        /// <summary>
        /// Only a tuple whose first item is true copies its third item into the driver id; other
        /// events leave it unchanged. The field is written directly, which skips the DriverId
        /// setter, so no logon is sent back to the app.
        /// </summary>
        private void VehicleState_LogonStatusChanged(object? sender,
            ValueTuple<bool, VehicleState.BaseLogonStatuses, int> e)
        {
            if (e.Item1)
            {
                _DriverId = e.Item3;
            }
        }

        #region ConnectionStatusChange

        /// <summary>
        /// On connect, starts polling and sends the clock once per connection. On disconnect, stops
        /// polling, starts the silence timer and clears the flag, so the clock is sent again after
        /// the next connect.
        /// </summary>
        private void MegtaxMeter_ConnectionStatusChanged(object? sender, DeviceConnectionStateChangeInfo deviceConnectionStateChangeInfo)
        {
            if (IsConnected)
            {
                _PollTimer.Start(false, false);
                if (!_SendLocalTime)
                {
                    SendCurrentDateTime();
                    _SendLocalTime = true;
                }
            }
            else
            {
                _PollTimer.Stop();
                // With polling stopped, the disconnect-timeout check in PollMeter no longer runs,
                // so this timer is the only path that deplots after a lost connection.
                _NoMeterMessageTimer.Start(true, false);
                _SendLocalTime = false;
            }
        }

        /// <summary>
        /// Runs for every offer change while verified and off-job, including a null offer. A null
        /// offer is not logged, but RelayOff is still sent with an empty payload.
        /// </summary>
        private void JobState_JobOfferChanged(object? sender, JobData? e)
        {
            if (IsVerified && !AppState.Jobs.IsOnJob) //this is to prevent a roof light being turned off when the megtax is receiving a job request from CDC on CSN. That's handled differently, on Accepted not shown
            {
                if (e != null)
                {
                    Logger.LogInformation(nameof(MegtaxMeter), $"TS> MegTaxMeter: switching off roof light for job #{e.JobNumber}");
                }
                SendDataToDeviceSafely(BuildCompleteMessage(MegTaxMessageType.RelayOff, Array.Empty<byte>()));
            }
        }

        /// <summary>
        /// The last meter-action string sent; repeated CurrentJobChanged events that produce the
        /// same string send nothing, so the meter sees each distinct job state once.
        /// </summary>
        private string lastSendCheck = "";
        /// <summary>
        /// Back-off step for logon requests while logged off, kept between 0 and 10 and reset to 0
        /// as soon as the vehicle is logged on.
        /// </summary>
        private int logonProblemNumber;
        /// <summary>
        /// True once the clock has been sent for the current connection; cleared on disconnect.
        /// </summary>
        private bool _SendLocalTime;

        /// <summary>
        /// Sends a MeterAction frame only while verified, for a job with a positive number whose
        /// meter is not finished, and only when the job is dispatched or its streethail has been
        /// acknowledged. GetJobActionString is still called when the result matches lastSendCheck,
        /// so the extended action queue is rebuilt even when nothing is sent.
        /// </summary>
        private void JobState_CurrentJobChanged(object? sender, JobState.JobChangeData jobChangeData)
        {

            if (IsVerified)
            {
                var jobData = jobChangeData.Job;
                if (jobData != null && jobData.JobNumber > 0 && !jobData.IsMeterFinished)
                {
                    if (jobData.IsDispatchedBooking || !jobData.IsAwaitingStreetHailAck) // A streethail fare is only sent once the streethail booking has been acknowledged
                    {

                        // jobData.IsStreetHail is passed as updateStreethail, so for a streethail
                        // job the extended action queue is left as it was and only the main job
                        // string is rebuilt.
                        var meterJobString = GetJobActionString(jobData, jobData.IsStreetHail);
                        if (meterJobString != null && !string.IsNullOrEmpty(meterJobString))
                        {
                            if (!meterJobString.Equals(lastSendCheck))
                            {
                                lastSendCheck = meterJobString;
                                // A new job string restarts extended-action retry counting and
                                // records the job so ResetVacant can later name it.
                                retryCount = 0;
                                lastJobSent = jobData;
                                var send = SendDataToDeviceSafely(BuildCompleteMessage(MegTaxMessageType.MeterAction, GetStringBytes(meterJobString)));
                                var data = jobData.IsStreetHail ? "Ridepay Streethail" : "Booked";
                                // Result is the return of SendDataToDeviceSafely, which is false
                                // for every queued frame, so false here does not mean the frame
                                // was lost.
                                Logger.LogInformation(nameof(MegtaxMeter), $"Sent job details for job #{jobData.JobNumber}", new Dictionary<string, object> { { "Data", $"{data}\nJob #{jobData.JobNumber}\nJobActionString: {meterJobString}\nResult: {send}" } });
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region TaxiTabletUniversal.Shared.IODevice

        public override DeviceRole DeviceRoles
        {
            get { return _DeviceRoles; }
        }

        public override string DeviceName => "MegTax Meter";

        #endregion

        public void SetEnabled(bool isEnabled)
        {
        }

        public void SetHired()
        {
        }

        /// <summary>
        /// Sends RelayOff with the last sent job number as an ASCII payload; for example, job 512
        /// gives the payload bytes of "512". Nothing is sent before any job action has been sent or
        /// after it has been cleared.
        /// </summary>
        public void ResetVacant()
        {
            if (IsVerified && lastJobSent != null)
            {
                SendDataToDeviceSafely(BuildCompleteMessage(MegTaxMessageType.RelayOff, GetStringBytes(lastJobSent.JobNumber.ToString())));
            }
        }
        public void PersistNullFareTrip()
        {
        }

        /// <summary>
        /// Single ACK or NACK bytes go straight to the wire, skipping the queue and the lock, so
        /// acknowledgements never wait behind a frame that is itself waiting for an ACK. Other
        /// frames are queued if the lock is free within 700 ms; otherwise they are dropped without
        /// notice. CheckForResends then runs so an idle link sends the new frame at once. Only the
        /// ACK/NACK path returns true.
        /// </summary>
        private bool SendDataToDeviceSafely(byte[] data)
        {
            var success = false;
            if (data.Length == 1 && (data[0] == MegTaxConstants.ACK || data[0] == MegTaxConstants.NACK))
            {
                SendDataToDevice(data);
                success = true;
            }
            else if (_Lock.Wait(700))
            {
                try
                {
                    sendQueue.Enqueue(data);
                }
                finally
                {
                    _Lock.Release();
                }
            }

            CheckForResends();
            return success;
        }


        public string Model => "Megtax";

        public string SerialNumber => "";

        public string FirmwareVersion => "";

        public string TariffTableVersion => "";

        public string MeterSettings => "";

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

        /// <summary>
        /// Only sends while verified; the text is converted one byte per character by
        /// GetStringBytes and sent as a PrintTest frame.
        /// </summary>
        public void Print(string printString)
        {
            if (IsVerified)
            {
                SendDataToDeviceSafely(BuildCompleteMessage(MegTaxMessageType.PrintTest, GetStringBytes($"{printString}")));
            }
        }


        /// <summary>
        /// Sends already encoded bytes unchanged as a PrintTest payload, with no verification
        /// check; the job sheet, receipt and shift report paths all end here.
        /// </summary>
        public void Print(byte[] line)
        {
            SendDataToDeviceSafely(BuildCompleteMessage(MegTaxMessageType.PrintTest, line));
        }

        public bool ClearancePaymentByMeter
        {
            get { return clearancePaymentByMeter; }
            private set { clearancePaymentByMeter = value; }
        }

        /// <summary>
        /// The setter acts only while verified. A positive id stores the driver and may start a
        /// logon; 0 may start a logoff and then asks the meter for logon data; negative values
        /// change nothing.
        /// </summary>
        public int DriverId
        {
            get { return _DriverId; }
            private set
            {
                if (IsVerified)
                {
                    if (value > 0)
                    {
                        // A repeated id still counts when the vehicle is not logged on, so a card
                        // presented again after a failed or blocked logon is retried.
                        if (_DriverId != value || !AppState.Vehicle.IsLoggedOn)
                        {
                            _DriverId = value;
                            // Protects against duplicate logons while terms and conditions or the disclaimer are
                            // being displayed. The delay is long enough to never prematurely tell the meter
                            // that the logon is valid, but short enough that the meter logon won't be rejected
                            // after the app completes logon OK.
                            if ((DateTime.UtcNow - lastLogonSend).TotalSeconds > 5.0 &&
                                ((AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDriverTermsAndConditionsInUse && AppState.Vehicle.IsTermsAndConditionsAccepted) ||
                                (!AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDriverTermsAndConditionsInUse && AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDisclaimerInUse && AppState.Vehicle.IsDisclaimerAccepted) ||
                                (!AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDriverTermsAndConditionsInUse && !AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDisclaimerInUse)))
                            {
                                lastLogonSend = DateTime.UtcNow;
                                Logger.LogInformation(nameof(MegtaxMeter), $"TS> MegTax Sending logon {(_DriverId)}");
                                // The task is not awaited, so its outcome and any exception are
                                // not observed here; the result comes back through
                                // LogonStatusChanged and NotifyLoginResult.
                                AppState.Vehicle.InitiateLogonAsync(_DriverId, 1234, false);
                            }
                        }
                    }
                    // Logoff only if Meter has requested. Duplicated logoff seem to be acceptable for MegTax
                    // so there isn't a check similar to the above logon
                    else if (value == 0)
                    {
                        if (AppState.Vehicle.IsLogoffPermitted)
                        {
                            if (AppState.Vehicle.IsLoggedOn)
                            {
                                // Logoffs are spaced by more than 5 s, so repeated Off statuses
                                // from the meter, which arrive every status poll, do not start a
                                // logoff each time.
                                if ((DateTime.UtcNow - lastLogoffSend).TotalSeconds > 5.0)
                                {
                                    lastLogoffSend = DateTime.UtcNow;
                                    Logger.LogInformation(nameof(MegtaxMeter), $"TS> MegTax Sending logoff");

                                    AppState.Vehicle.TryInitiateLogOffAsync(VehicleState.LogoffReason.MegtaxMeterShiftEnd, null, false);

                                    // Reset to -1 so the next positive id from the meter counts as
                                    // a change and starts a new logon.
                                    _DriverId = -1;
                                }
                            }
                            // Runs whenever logoff is permitted, even when already logged off or
                            // inside the 5-second window, so the meter is prompted for a new
                            // driver card.
                            RequestLogonData();
                        }
                    }
                }
            }
        }

        public bool CanStartFromApp { get; set; }

        /// <summary>
        /// Only refusals are reported to the meter, with the driver id as an ASCII payload; a
        /// successful logon sends nothing.
        /// </summary>
        public void NotifyLoginResult(int driverId, bool isAuthorized)
        {
            if (IsVerified && !isAuthorized)
            {
                SendDataToDeviceSafely(BuildCompleteMessage(MegTaxMessageType.MDTToMeterBaseLogonDenied, GetStringBytes(driverId.ToString())));
            }
        }

        #region ConnectionAction

        /// <summary>
        /// Attaches the receive and connection handlers and marks the device verified without any
        /// handshake. It clears in-flight state so a frame left over from the previous connection
        /// is not resent; frames still in sendQueue remain and go out on the next CheckForResends.
        /// A null txRx changes nothing.
        /// </summary>
        public override ValueTask ConnectActionAsync(ITxRx? txRx, bool isManualAction)
        {
            if (txRx != null)
            {
                txRx.ConnectionHandler = new IOConnectionHandler(TxRx_ConnectionHandler);
                txRx.RxHandler = new IORxHandler(TxRx_RxHandler);
                _TxRx = txRx;

                IsVerified = true;

                lastSendMessage = DateTime.MaxValue;
                MessageRetryCount = 0;
                currentOutstandingMessage = null;
            }
            return new ValueTask();
        }

        /// <summary>
        /// Only clears IsVerified, which stops PollMeter work and the verified-only senders; the
        /// transport reference and queued frames are kept.
        /// </summary>
        public override ValueTask DisconnectActionAsync(bool isManualAction)
        {
            IsVerified = false;
            return new ValueTask();
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// The isConnected argument is not used; the base class check decides the connection state
        /// and raises ConnectionStatusChanged.
        /// </summary>
        private void TxRx_ConnectionHandler(ITxRx serialIO, bool isConnected)
        {
            CheckConnectionStatusAsync();
        }

        /// <summary>
        /// Runs on each serial read. Under the lock it stamps the heartbeat, clears the in-flight
        /// frame on an ACK and expires an exhausted frame. It then appends the bytes to
        /// currentMessage outside the lock, where PollMeter parses them later.
        /// </summary>
        private void TxRx_RxHandler(ITxRx serialIO, byte[] data, byte channel = 0)
        {
            try
            {
                _Lock.Wait();
                try
                {
                    // we've received a keep-alive
                    DateTime now = DateTime.UtcNow;
                    LastHeartbeatReceived_UTC = now;

                    // The whole chunk is searched, so an ACK byte value anywhere in the read
                    // counts as the acknowledgement; sequence numbers are not matched against the
                    // in-flight frame.
                    if (data != null && data.Contains(MegTaxConstants.ACK) && HasOutstandingMessages)
                    {
                        currentOutstandingMessage = null;
                        lastSendMessage = DateTime.MaxValue;
                        MessageRetryCount = 0;
                    }

                    // Uses the same expiry rule as CheckForResends, so an exhausted frame is
                    // released when bytes arrive even if the poll timer has not run yet.
                    if (((now - lastSendMessage).TotalMilliseconds > 2000) && (MessageRetryCount > maxRetryCount))
                    {
                        lastSendMessage = DateTime.MaxValue;
                        MessageRetryCount = 0;
                        currentOutstandingMessage = null;
                    }
                }
                finally
                {
                    _Lock.Release();
                }

                currentMessage.AddMessageBytes(data);

            }
            catch (Exception)
            {
                // A throwing append discards every buffered partial message and starts again with
                // an empty buffer.
                currentMessage = new BaseMegTaxMeterMessage();
            }
        }
        #endregion

        #region Device Communication
        protected void SendDataToDevice(byte[] data)
        {
            // Writes straight to the transport on channel 0, bypassing queue and lock; before the
            // first connect there is no transport and nothing is sent.
            _TxRx?.TxBytes(data, 0);
        }
        #endregion

        #region Core
        private bool HasOutstandingMessages
        {
            get { return currentOutstandingMessage != null; }
        }

        /// <summary>
        /// Accepts a new mode only while logged on and only when it differs. While logged off,
        /// meter statuses are ignored, so the first status after logon counts as a change.
        /// </summary>
        private MegTaxMeterState CurrentMeterMode
        {
            get { return _currentMeterMode; }
            set
            {
                if (AppState.Vehicle.IsLoggedOn && !_currentMeterMode.Equals(value))
                {
                    // True only on the first transition away from NotSet, which lets ForHire end
                    // the current job even if it looks finished.
                    bool alwaysSet = _currentMeterMode == MegTaxMeterState.NotSet;
                    _currentMeterMode = value;
                    NotifyMeterStateChange(alwaysSet);
                }
            }
        }

        /// <summary>
        /// Silence-timer callback, skipped for admin sessions and when the timeout setting is not
        /// positive. It stops its own timer so it acts once, deplots with a notification if
        /// plotted, clears plot and GPS, and blocks work until PollMeter sees a valid message and
        /// clears IsHardwareProhibited.
        /// </summary>
        private void NoMeterMessageReceived()
        {
            if (!GlobalState.IsAdmin && AppState.ConfigModules.VehicleSettings.MeterSettings.MeterDisconnectTimeoutSec > 0) //check if config says are we configured for vdo meter... if so turn on checking.
            {
                _NoMeterMessageTimer.Stop();

                if (AppState.Vehicle.IsPlotted)
                {
                    AppState.CommsUdp.SendDeplotRequest(ClientProtocol.DeplotType.MeterDisconnection);
                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Deplot, AppState.Language.No_Meter_Connection_Deplotted);
                }

                AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, "Megtax Meter: no meter messages received");
                AppState.Vehicle.IsHardwareProhibited = true;
            }
        }

        /// <summary>
        /// Timer callback that does nothing unless verified. It processes every complete buffered
        /// message, then pushes pending sends, then sends any status and logon requests that are
        /// due, then checks for meter silence; any exception is logged so later ticks keep running.
        /// </summary>
        private void PollMeter()
        {
            if (IsVerified)
            {
                try
                {
                    // A loop rather than a single check, because one read can carry several
                    // messages and all of them should be handled in the same tick.
                    while (currentMessage.IsComplete)
                    {
                        if (currentMessage.IsValid)
                        {
                            // Any valid message proves the meter is alive: it lifts the hardware
                            // block, restarts the silence window and stops the silence timer.
                            AppState.Vehicle.IsHardwareProhibited = false;
                            lastMeterMessageReceived = DateTime.UtcNow;
                            _NoMeterMessageTimer.Stop();
                            // The ACK is sent before the message is handled; it bypasses the
                            // queue, so it is not held behind frames the handlers queue.
                            SendAcknowledgement();

                            // A meter sequence of 0 restarts the local count, so the next frame
                            // built carries 1.
                            if (currentMessage.SequenceNumber == 0)
                            {
                                sequenceNumber = 1;
                            }

                            switch (currentMessage.MessageType)
                            {
                                case MegTaxMessageType.RQTerminalPresent:
                                    SendTerminalPresentMessage();
                                    break;
                                case MegTaxMessageType.DriverLogon:
                                    DriverLogonMessage driverLogonMessage = new DriverLogonMessage(currentMessage.MessageData);
                                    // Needs at least two semicolon-separated fields. The second
                                    // field has leading zeros, spaces, CR, LF and NUL trimmed, so
                                    // "0042" followed by CR LF gives 42, while "000" trims to an
                                    // empty string, fails to parse and is ignored.
                                    var driverCardDetails = driverLogonMessage.DriverCardNumber.Split(';');
                                    if (driverCardDetails.Length >= 2)
                                    {
                                        var driverNo = driverCardDetails[1].TrimStart('0').Trim(' ').TrimEnd('\r', '\n', '\0');
                                        if (int.TryParse(driverNo, out int driverIdNumber))
                                        {
                                            Logger.LogInformation(nameof(MegtaxMeter), $"DriverLogon: Driver Id = {driverIdNumber}");
                                            // Assigns through the DriverId setter, which decides
                                            // whether to start a logon.
                                            DriverId = driverIdNumber;
                                        }
                                    }
                                    break;
                                case MegTaxMessageType.MeterStatus:
                                    MeterStatusMessage statusMessage = new MeterStatusMessage(currentMessage.MessageData);
                                    // An unknown tariff letter maps to NotSet, and the setter
                                    // stores it if logged on; the log line shows the stored mode,
                                    // which is unchanged when logged off.
                                    CurrentMeterMode = GetMeterState(statusMessage.Tariff);
                                    Logger.LogInformation(nameof(MegtaxMeter), $"MeterStatus: meter mode = {CurrentMeterMode}");
                                    // An Off meter outside admin mode sets the driver id to 0,
                                    // which goes through the setter's logoff path.
                                    if (CurrentMeterMode == MegTaxMeterState.Off && !GlobalState.IsAdmin)
                                    {
                                        DriverId = 0;
                                    }
                                    break;
                                case MegTaxMessageType.CancelTripAck:
                                    var cancelTripAck = new CancelTripAck(currentMessage.MessageData);
                                    if (cancelTripAck.Successfull)
                                    {
                                        retryCount = 0;
                                        lastJobSent = null;
                                    }
                                    break;
                                case MegTaxMessageType.MeterActionAck:
                                    var meterAction = new MeterActionAck(currentMessage.MessageData);
                                    // The main job action was accepted, so the head extended
                                    // action is sent; it stays queued until its own
                                    // acknowledgement.
                                    retryCount = 0;
                                    if (PendingExtendedMeterActions.Count > 0)
                                    {
                                        SendExtendedMeterAction(PendingExtendedMeterActions.Peek());
                                    }
                                    break;
                                // A valid ack removes the head and sends the next. An invalid ack
                                // resends the head: after a MeterActionAck reset, the first three
                                // invalid acks resend with retryCount 1, 2 and 3, and the fourth
                                // gives up by clearing lastJobSent while the queue keeps its
                                // entries.
                                case MegTaxMessageType.ExtendedMeterActionAck:
                                    var extendedAction = new ExtendedMeterActionAck(currentMessage.MessageData);
                                    if (extendedAction.IsActionValid)
                                    {
                                        retryCount = 0;
                                        if (PendingExtendedMeterActions.Count > 0)
                                            PendingExtendedMeterActions.Dequeue();
                                        if (PendingExtendedMeterActions.Count > 0)
                                        {
                                            SendExtendedMeterAction(PendingExtendedMeterActions.Peek());
                                        }
                                    }
                                    else if (retryCount >= maxRetryCount) //Abandon after 3 retries, Ack is not desiplayed on meter, to prevent fair loss
                                    {
                                        retryCount = 0;
                                        lastJobSent = null;
                                    }
                                    else
                                    {
                                        //Retry sending if Job numberis not linked yet, Fairs sent via dispatcher are not instant
                                        if (PendingExtendedMeterActions.Count > 0)
                                        {
                                            retryCount++;
                                            SendExtendedMeterAction(PendingExtendedMeterActions.Peek());
                                        }
                                    }

                                    break;
                                case MegTaxMessageType.PassengerEvent:
                                    var passEvent = new PassengerEventMessage(currentMessage.MessageData);
                                    HandlePassengerEventMessage(passEvent);
                                    break;
                                case MegTaxMessageType.CancelPassengerAck:
                                    new CancelPassengerAck(currentMessage.MessageData);
                                    break;
                                case MegTaxMessageType.FTJData:
                                    new FTJDataMessage(currentMessage.MessageData);
                                    break;
                                case MegTaxMessageType.NoShowMeter:
                                    break;
                            }

                            currentMessage.MessageProcessed();
                        }
                        else
                        {
                            // An invalid message gets a NACK, and its bytes are skipped so the
                            // loop can reach any later message in the buffer.
                            SendNAck();
                            currentMessage.SkipToNextMessage();
                        }
                    }

                    // Runs on every tick, not only when something new is sent, so resends and
                    // expiry keep moving while the app is idle.
                    CheckForResends();

                    // While logged on, status goes out every 4 s and logon data every 23 s, or
                    // every 3 s in admin sessions, to notice a card change or removal.
                    if (AppState.Vehicle.IsLoggedOn)
                    {
                        logonProblemNumber = 0;
                        if (NextStatusPoll < DateTime.UtcNow)
                        {
                            GetMeterState();
                            NextStatusPoll = DateTime.UtcNow.AddSeconds(secondsInterval);
                        }

                        if (NextLogonRequestPoll < DateTime.UtcNow)
                        {
                            RequestLogonData();
                            if (GlobalState.IsAdmin)
                            {
                                NextLogonRequestPoll = DateTime.UtcNow.AddSeconds(3);
                            }
                            else
                            {
                                NextLogonRequestPoll = DateTime.UtcNow.AddSeconds(23);
                            }
                        }
                    }
                    else
                    {
                        // While logged off, logon data goes out every 3 s through the status slot,
                        // plus a back-off slot; statusPolled stops the same request going out
                        // twice in one tick.
                        var statusPolled = false;
                        if (NextStatusPoll < DateTime.UtcNow)
                        {
                            RequestLogonData();
                            statusPolled = true;
                            NextStatusPoll = DateTime.UtcNow.AddSeconds(secondsInterval - 1);
                        }

                        if (NextLogonRequestPoll < DateTime.UtcNow)
                        {
                            if (!statusPolled)
                            {
                                RequestLogonData();
                            }

                            logonProblemNumber++;
                            if (logonProblemNumber > 10)
                            {
                                logonProblemNumber = 10;
                            }

                            // Back-off delay is 3 + 2n seconds with n capped at 10, so successive
                            // gaps are 5, 7, 9 and so on up to 23 s.
                            NextLogonRequestPoll = DateTime.UtcNow.AddSeconds(3 + (logonProblemNumber * 2));
                        }
                    }

                    if (!GlobalState.IsAdmin && AppState.ConfigModules.VehicleSettings.MeterSettings.MeterDisconnectTimeoutSec > 0) //check if config says are we configured for vdo meter... if so turn on checking.
                    {
                        // Measured from the last valid message, which is also moved forward at
                        // construction and after a deplot.
                        if ((DateTime.UtcNow - lastMeterMessageReceived).TotalSeconds > (AppState.ConfigModules.VehicleSettings.MeterSettings.MeterDisconnectTimeoutSec))
                        {
                            //try not to do the repeatative deplot thing this here
                            if (AppState.Vehicle.IsPlotted)
                            {
                                AppState.CommsUdp.SendDeplotRequest(ClientProtocol.DeplotType.MeterDisconnection);
                                lastMeterMessageReceived = DateTime.UtcNow;
                                AppState.Messages.DisplayImmediateNotification(AppState.Language.Deplot, AppState.Language.No_Meter_Connection_Deplotted);
                            }

                            AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, "Megtax Meter: meter disconnect timeout");
                            AppState.Vehicle.IsHardwareProhibited = true;
                            // Stops the silence timer because this path has already done its
                            // deplot and reset.
                            _NoMeterMessageTimer.Stop();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogException(nameof(MegtaxMeter), "Error on poll meter", ex);
                }
            }
        }

        /// <summary>
        /// Skips the whole pass if the lock is busy for 50 ms; the next tick or send tries again.
        /// The order is: expire an exhausted frame, resend a frame that has waited more than 2 s,
        /// then send the next queued frame if the slot is free. Sent at t=0 with count 1, a frame
        /// is resent near 2, 4 and 6 s (counts 2, 3, 4) and dropped at about 8 s, and the next
        /// frame goes out in the same pass.
        /// </summary>
        private void CheckForResends()
        {
            if (_Lock.Wait(50))
            {
                try
                {
                    if (HasOutstandingMessages)
                    {
                        if (((DateTime.UtcNow - lastSendMessage).TotalMilliseconds > 2000) && (MessageRetryCount > maxRetryCount))
                        {
                            lastSendMessage = DateTime.MaxValue;
                            MessageRetryCount = 0;
                            currentOutstandingMessage = null;
                        }
                    }

                    if (HasOutstandingMessages)
                    {
                        if ((DateTime.UtcNow - lastSendMessage).TotalMilliseconds > 2000)
                        {
                            lastSendMessage = DateTime.UtcNow;
                            MessageRetryCount++;
                            SendDataToDevice(currentOutstandingMessage);
                        }
                    }

                    if (!HasOutstandingMessages)
                    {
                        if (sendQueue.Count > 0)
                        {
                            currentOutstandingMessage = sendQueue.Dequeue();
                            lastSendMessage = DateTime.UtcNow;
                            // The first transmission counts as try 1, which is what limits a frame
                            // to four transmissions in total.
                            MessageRetryCount = 1;
                            SendDataToDevice(currentOutstandingMessage);
                        }
                    }
                }
                finally
                {
                    _Lock.Release();
                }
            }
        }

        /// <summary>
        /// Needs a current job. It looks for the first location with KELA fields whose trip id
        /// matches the event, where a pickup matches PassengerOnBoard and a drop-off matches
        /// PassengerDropped, and reports that location as performed.
        /// </summary>
        private void HandlePassengerEventMessage(PassengerEventMessage pem)
        {

            Logger.LogInformation(nameof(MegtaxMeter), $"HandlePassengerEventMessage: Command: {pem.CommandString}");
            if (AppState.Jobs.TryGetCurrentJob(out JobData? jobData))
            {
                ClientProtocol.Payload.JobLocation? jobLocation = null;
                foreach (var jl in jobData.JobPacket.JobLocations)
                {
                    Logger.LogInformation(nameof(MegtaxMeter), $"Job Location: IsPickup: {jl.IsPickup} KELATripId: {jl.KELATripId}");
                    if (jl.HasKELAFieldsPresent && (jl.KELATripId == pem.KelaId))	//okay we have a PO or PD
                    {
                        if ((jl.IsPickup && pem.PassEventType == PassengerEventType.PassengerOnBoard) || //It's a pickup and the passenegr is now aboard (POB), OR...
                            (!jl.IsPickup && pem.PassEventType == PassengerEventType.PassengerDropped))    //...It's a dropoff (i.e. !pickup) and the pasenger is now OFF
                        {
                            jobLocation = jl;
                            break;
                        }
                    }
                }

                // Only on-board and dropped events can match a location above, so a no-show event
                // leaves jobLocation null and sends nothing.
                var locationEventType = LocationEventType.None;
                switch (pem.PassEventType)
                {
                    case PassengerEventType.PassengerOnBoard:
                    case PassengerEventType.PassengerDropped:
                        {
                            locationEventType = LocationEventType.Perform;
                            break;
                        }
                    case PassengerEventType.PassengerNoShow:
                        {
                            locationEventType = LocationEventType.NoShow;
                            break;
                        }
                }

                if (jobLocation != null)
                {
                    // We don't send location events for No Show yet as we don't have a way to revert it
                    if (locationEventType != LocationEventType.NoShow)
                    {
                        AppState.CommsUdp.SendLocationEvent(jobData, jobLocation, locationEventType, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only while verified, using the stored mode. ForHire ends the current job's meter,
        /// Hired starts it as an external meter, and all other modes, including Break and
        /// OtherState, are ignored.
        /// </summary>
        private void NotifyMeterStateChange(bool alwaysSet)
        {
            if (IsVerified)
            {
                switch (_currentMeterMode)
                {
                    case MegTaxMeterState.Off: //trip has just finished ie state = O. Meter will be sent 'T' when the next job comes in.
                    case MegTaxMeterState.RunIn:
                    case MegTaxMeterState.Arrived:
                        //Do nothing - traveling to various states, eventually T for ride, or O for in-between states
                        break;
                    case MegTaxMeterState.ForHire:
                        //It's ready to take another job, thus the job must be complete (if we're in this state)
                        if (alwaysSet || (AppState.Jobs.TryGetCurrentJob(out var j) && !j.IsMeterFinished))
                        {
                            AppState.Jobs.TrySetMeterOff(false);
                        }

                        break;
                    case MegTaxMeterState.Hired:
                        {
                            AppState.Jobs.SetMeterOn(MeterStartType.ExternalMeter, 0, false); //defaulting to Megtax digit format
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// KELA fields choose the KELA format even for account jobs; an account job without KELA
        /// fields gets the "K|" prefix; anything else uses the plain format. The extended action
        /// queue is rebuilt first so the Q field counts the new entries; for example, a plain job
        /// 512 with one queued action gives "J512|U1|Q1|".
        /// </summary>
        private string GetJobActionString(JobData job, bool updateStreethail)
        {
            // Skip Extended Metering Actions if this is a streethail booking that hasn't been acknowledged yet
            if (!updateStreethail)
            {
                GenerateExtendedMeterAction(job);
            }
            var jobAction = string.Empty;
            if (job.AccountNumber != null && job.AccountNumber.Length > 0)
            {
                if (job.JobPacket.HasKELAFields)
                {
                    jobAction = KelaJobString(job);
                }
                else
                {
                    jobAction = AccountJobString(job);
                }
            }

            else if (job.JobPacket.HasKELAFields)
            {
                jobAction = KelaJobString(job);
            }

            else
            {
                jobAction = NormalJobString(job);
            }
            return jobAction;
        }

        /// <summary>
        /// Builds the index and job-number prefix of an extended action; index 1 with job 512 gives
        /// "1|K512|", and job number 0 gives just "1|", so the result is never empty.
        /// </summary>
        public string GetCommonExtendedJobData(JobData job, int index = 1)
        {
            StringBuilder jobData = new StringBuilder();
            jobData.Append($"{index}|");
            if (job.JobNumber > 0)
            {
                jobData.Append($"K{job.JobNumber}|");
            }
            return jobData.ToString();
        }

        /// <summary>
        /// Appends the customer name and trip id to a prefix. With prefix "2|K512|", name "ABC" and
        /// trip "77" the result is "2|K512|FABC|K77|"; an empty name gives "2|K512|K77|".
        /// </summary>
        public string KelaExtendedJobString(string customerName, string kelaCustomerTripid, string currentString)
        {
            StringBuilder jobData = new StringBuilder();
            jobData.Append(currentString);
            if (customerName.Length > 0)
            {
                jobData.Append($"F{customerName}|K{kelaCustomerTripid}|");
            }
            else
            {
                jobData.Append($"K{kelaCustomerTripid}|");
            }
            return jobData.ToString();
        }

        public string FTJExtendedJobString(JobData job)
        {
            StringBuilder jobData = new StringBuilder();
            jobData.Append(GetCommonExtendedJobData(job, 1));
            return jobData.ToString();
        }

        /// <summary>
        /// Always empties the queue first, so an unacknowledged action for the previous job state
        /// is discarded. For a KELA job, each non-destination location with both a customer name
        /// and a trip id adds one entry, numbered from 1, with '/' changed to a space and the name
        /// in upper case. If no location qualifies, the plain prefix is queued instead.
        /// </summary>
        private void GenerateExtendedMeterAction(JobData job)
        {
            PendingExtendedMeterActions.Clear();
            string commonData = GetCommonExtendedJobData(job);
            if (job.JobPacket.HasKELAFields) // For Kela Jobs that have multiple pickups we send one extended metering action per pickup
            {
                int index = 1;
                {
                    foreach (JobLocation jloc in job.JobPacket.JobLocations)
                    {
                        if (!String.IsNullOrEmpty(jloc.CustomerName) && !String.IsNullOrEmpty(jloc.KELATripId) && !jloc.IsDestination)
                        {
                            // index++ passes the current number and then increases it, so two
                            // qualifying pickups produce entries starting "1|" and "2|", and index
                            // ends at 3.
                            PendingExtendedMeterActions.Enqueue(KelaExtendedJobString(jloc.CustomerName.Replace("/", " ").ToUpper(), jloc.KELATripId, GetCommonExtendedJobData(job, index++)));
                        }
                    }
                    if (index == 1) // This is no location for some reason, e.g no CR or missing location
                    {
                        PendingExtendedMeterActions.Enqueue(commonData);
                    }
                }
            }
            else if (!String.IsNullOrEmpty(commonData)) // Regular jobs queue normal extended job metering action
            {
                PendingExtendedMeterActions.Enqueue(commonData);
            }
        }

        private void SendExtendedMeterAction(string jobaction)
        {
            SendDataToDeviceSafely(BuildCompleteMessage(MegTaxMessageType.ExtendedMeterAction, GetStringBytes(jobaction)));
        }

        /// <summary>
        /// Sends date time to meter (yyMMddHHmmss) and flag for daylight savings (if it's in daylight saving time zone)
        /// </summary>
        private void SendCurrentDateTime()
        {
            var builder = new StringBuilder();

            // Uses local time, not UTC, so the meter clock follows the tablet's time zone; the
            // payload is 12 digits plus one daylight-saving digit.
            var currentAppTime = DateTime.Now;
            builder.Append(currentAppTime.ToString("yyMMddHHmmss"));
            builder.Append(currentAppTime.IsDaylightSavingTime() ? "1" : "0");  //Send if we're in Daylight saving time zone.            
            SendDataToDeviceSafely(BuildCompleteMessage(MegTaxMessageType.SetClock, GetStringBytes(builder.ToString())));
        }

        /// <summary>
        /// Fields are written in this order: fixed price, job number, U, then Q. The fixed price is
        /// formatted in the current culture and every '.' becomes ','; a price formatted as "12.50"
        /// gives "T16|F12,50|".
        /// </summary>
        public string GetCommonJobData(JobData job)
        {
            StringBuilder jobData = new StringBuilder();
            if (job.IsFixedPrice)
            {
                var value = Money.DecimalToCurrencyString(job.FixedPrice, AppState.CurrentCulture, true);
                value = value.Replace(".", ",");
                jobData.Append($"T16|F{value}|");
            }

            if (job.JobNumber > 0)
            {
                jobData.Append($"J{job.JobNumber}|");
            }
            // UseAsLocationSource = 1 (set Meter Sync location = on/off and make vehicle geofence = off)
            jobData.Append($"U{1}|");
            // Use Number of Queue items to check if there are pending messages not acknowledged by meter, e.g during shift switchover we will have to wait till all messages get acknowledged
            // before sending the shift commands (due to meter processing ordering issues.
            jobData.Append($"Q{PendingExtendedMeterActions.Count}|");
            return jobData.ToString();
        }

        public string NormalJobString(JobData job)
        {
            StringBuilder jobData = new StringBuilder(GetCommonJobData(job));

            return jobData.ToString();
        }

        public string AccountJobString(JobData job)
        {
            // Example for account job 512, not fixed price, one queued action: "K|J512|U1|Q1|".
            StringBuilder jobData = new StringBuilder("K|");
            jobData.Append(GetCommonJobData(job));

            return jobData.ToString();
        }

        public string KelaJobString(JobData job)
        {
            // The booking reference and route id come first, ahead of the shared fields; empty
            // values still produce their "X|" and "E|" separators.
            StringBuilder jobData = new StringBuilder($"X{job.JobPacket.KELAExternalBookingReference}|E{job.JobPacket.KELARouteId}|");
            jobData.Append(GetCommonJobData(job));

            return jobData.ToString();
        }

        /// <summary>
        /// Single-byte frames have no header, sequence or checksum, and SendDataToDeviceSafely
        /// writes them immediately.
        /// </summary>
        private void SendAcknowledgement()
        {
            SendDataToDeviceSafely(new byte[] { MegTaxConstants.ACK });
        }

        private void SendNAck()
        {
            SendDataToDeviceSafely(new byte[] { MegTaxConstants.NACK });
        }

        /// <summary>
        /// Asks the meter for its status with an empty payload; the reply comes back as a
        /// MeterStatus message and sets CurrentMeterMode.
        /// </summary>
        public void GetMeterState()
        {
            SendDataToDeviceSafely(BuildCompleteMessage(MegTaxMessageType.RequestStatus, Array.Empty<byte>()));
        }

        private void SendTerminalPresentMessage()
        {
            SendDataToDeviceSafely(BuildCompleteMessage(MegTaxMessageType.TerminalPresent, Array.Empty<byte>()));
        }

        private void RequestLogonData()
        {
            // Asks the meter to report its driver logon; the reply arrives as a DriverLogon
            // message and drives the DriverId setter.
            SendDataToDeviceSafely(BuildCompleteMessage(MegTaxMessageType.MDTDriverLogonToMeter, Array.Empty<byte>()));
        }
        #endregion

        #region BuildMessageDataAndHeader
        /// <summary>
        /// Builds the first bytes of the data message to send based on the message command
        /// </summary>
        /// <param name="messageCode">Command to send</param>
        /// <returns>Message header as byte array</returns>
        private byte[] GetMessageHeader(MegTaxMessageType messageCode)
        {
            //STX (2), SEQ, LENGTH (bytes 3-4), CMD_REF (5-6)
            byte[] headerBytes = new byte[] { MegTaxConstants.SOMCOMMAND, (byte)sequenceNumber, 0, 8, 0, 0 };

            // The six-byte header holds the start byte, the sequence number, two length bytes
            // preset for an empty payload (overwritten by SetMessageLength) and two
            // command-reference bytes set per type below; any type not listed keeps both reference
            // bytes at zero.
            switch (messageCode)
            {
                case MegTaxMessageType.MDTToMeterBaseLogonDenied:
                    headerBytes[4] = 0x31;
                    headerBytes[5] = 0x36;
                    break;
                case MegTaxMessageType.TerminalPresent:
                    headerBytes[4] = 0x30;
                    headerBytes[5] = 0x31;
                    break;
                case MegTaxMessageType.MDTDriverLogonToMeter:
                    headerBytes[4] = 0x30;
                    headerBytes[5] = 0x36;
                    break;
                case MegTaxMessageType.SetClock:
                    headerBytes[4] = 0x30;
                    headerBytes[5] = 0x32;
                    break;
                case MegTaxMessageType.NoShowMeterAck:
                    headerBytes[4] = 0x30;
                    headerBytes[5] = 0x15;
                    break;
                case MegTaxMessageType.CancelTrip:
                    headerBytes[4] = 0x34;
                    headerBytes[5] = 0x39;
                    break;
                case MegTaxMessageType.RelayOff:
                    headerBytes[4] = 0x30;
                    headerBytes[5] = 0x33;
                    break;
                case MegTaxMessageType.PrintTest:
                    headerBytes[4] = 0x32;
                    headerBytes[5] = 0x31;
                    break;
                case MegTaxMessageType.MeterAction:
                    headerBytes[4] = 0x34;
                    headerBytes[5] = 0x38;
                    break;
                case MegTaxMessageType.ExtendedMeterAction:
                    headerBytes[4] = 0x34;
                    headerBytes[5] = 0x37;
                    break;
                case MegTaxMessageType.RequestStatus:
                    headerBytes[4] = 0x30;
                    headerBytes[5] = 0x37;
                    break;
                case MegTaxMessageType.CancelPassenger:
                    headerBytes[4] = 0x34;
                    headerBytes[5] = 0x34;
                    break;
            }

            return headerBytes;
        }

        /// <summary>
        /// Sets the message length. This is always 8 + n where n is the number of bytes in the datagram (written Big Endian)
        /// </summary>
        private void SetMessageLength(ref byte[] bytes, ushort length)
        {
            // For a 10-byte frame, GetBytes gives 0x0A 0x00 on a little-endian machine, and the
            // reversal stores 0x00 0x0A in bytes 2 and 3, so the length is big-endian on every
            // platform.
            var tmp = BitConverter.GetBytes(length);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(tmp);

            bytes[2] = tmp[0];
            bytes[3] = tmp[1];
        }

        /// <summary>
        /// Builds final message (header, data, checksum etc.) to be sent to meter
        /// </summary>
        /// <param name="messageType">MegTax message type as <see cref="MegTaxMessageType"/></param>
        /// <param name="data">Message details (e.g, if messag is tariff T1, the tariff message is "T1")</param>
        /// <returns>Final messsage as byte[]</returns>
        private byte[] BuildCompleteMessage(MegTaxMessageType messageType, byte[] data)
        {
            //Header is: STX (2), SEQ, LENGTH (bytes 3-4), CMD_REF (5-6)
            byte[] tcpheader = GetMessageHeader(messageType);
            // Total size is the 6-byte header, the payload and 2 checksum bytes, so a 4-byte
            // payload gives 12 bytes. The length is written before the payload is copied in, and
            // the checksum is taken with the last two bytes still zero, so they add nothing to the
            // sum.
            byte[] message = new byte[tcpheader.Length + data.Length + 2];

            if (tcpheader.Length > 0)
            {
                Buffer.BlockCopy(tcpheader, 0, message, 0, tcpheader.Length);
                SetMessageLength(ref message, (ushort)message.Length);
            }

            if (data.Length > 0)
                Buffer.BlockCopy(data, 0, message, tcpheader.Length, data.Length);

            var CRC16 = CalculateCheckSum(message);
            if (CRC16.Length == 2)
                Buffer.BlockCopy(CRC16, 0, message, message.Length - 2, CRC16.Length);

            // The number is advanced when the frame is built, not when it is sent, so queued
            // frames keep build order, resends reuse the same number, and ACK and NACK bytes use
            // none.
            sequenceNumber++;
            if (sequenceNumber == 0xff)
                sequenceNumber = 1;

            return message;
        }

        /// <summary>
        /// Converts ASCII string to byte[]
        /// <para>ASCII format is output (e.g., "ABC" is converted to byte[] = 0x41 0x42 0x43).</para>
        /// </summary>
        /// <param name="value">String to convert</param>
        /// <returns>byte[] with ASCII values for each character</returns>
        private byte[] GetStringBytes(string value)
        {
            // Characters U+0000 to U+00FF become the byte with the same value, so '£' becomes
            // 0xA3, and anything higher, such as '€', becomes '?'. This differs from the
            // windows-1252 encoding used by the print helper.
            var bytes = new byte[value.ToCharArray().Length];
            int index = 0;
            foreach (var charValue in value.ToCharArray())
            {
                // Characters above U+00FF do not fit in one byte and are sent as '?'.
                bytes[index] = charValue <= 0xFF ? Convert.ToByte(charValue) : (byte)'?';
                index++;
            }
            return bytes;
        }

        #endregion

        #region VerifyPacket
        /// <summary>
        /// Verifies received MegTax packet (checks checksum, valid format and STX...).
        /// </summary>
        /// <param name="buffer">Buffer to check</param>
        /// <param name="startIndex">Index to start reading the datagram (e.g, sometimes several messages can be combined in one packet)</param>
        /// <param name="stopIndex">Index to store when the messages end in buffer</param>
        /// <param name="command">Out parameter to store the message type (<see cref="MegTaxMessageType"/>)</param>
        /// <param name="messagedata">Out parameter for the message bytes</param>
        /// <returns>True if packet is valid, valse otherwise</returns>
        private bool VerifyPacket(byte[] buffer, ref int startIndex, int stopIndex, out MegTaxMessageType command, out byte[] messagedata)
        {
            command = MegTaxMessageType.NotSet;
#nullable disable

            int startIndexPos = Array.IndexOf(buffer, MegTaxConstants.SOMCOMMAND, startIndex);
            if (startIndexPos > -1)
            {
                var messageLength = (ushort)(buffer[startIndexPos + 2] + buffer[startIndexPos + 3]);
                if (messageLength > 0)
                {
                    var checksumLength = (ushort)(buffer[messageLength] + buffer[messageLength - 1]);
                    if (checksumLength > 0)
                    {
                        messagedata = new byte[messageLength];
                        Buffer.BlockCopy(buffer, startIndexPos, messagedata, 0, messageLength);
                        startIndex = startIndexPos + messageLength;

                        BaseMegTaxMeterMessage megataxMsg = new BaseMegTaxMeterMessage(messagedata);
                        if (megataxMsg.IsValid)
                        {
                            command = megataxMsg.MessageType;
                            return true;
                        }
                    }
                }
                else
                {
                    startIndex = startIndexPos;
                    //If startIndex is > -1, but there is no actual command reference number
                    //We want to skip this packet as there is no checksum/message 
                    //so move start index to next STX start
                }
            }
            else
            {
                startIndex = stopIndex;
            }

            messagedata = null;
            return false;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Converts meter's state to <see cref="MegTaxMeterState"/> enum type
        /// </summary>
        /// <param name="status">Meter tariff letter (so we know if it's OFF, FOR_HIRE etc., each letter has it's unique meaning)</param>
        /// <returns>Converted MegtaxMeterState as <see cref="MegTaxMeterState"/></returns>
        private MegTaxMeterState GetMeterState(string status)
        {
            // Maps the meter's single-character tariff field; any other string, including an empty
            // one, becomes NotSet.
            MegTaxMeterState meterState;
            switch (status)
            {
                case ".":
                    meterState = MegTaxMeterState.Off;
                    break;
                case "_":
                    meterState = MegTaxMeterState.ForHire;
                    break;
                case "R":
                    meterState = MegTaxMeterState.RunIn;
                    break;
                case "S":
                    meterState = MegTaxMeterState.Arrived;
                    break;
                case "T":
                    meterState = MegTaxMeterState.Hired;
                    break;
                case "B":
                    meterState = MegTaxMeterState.Break;
                    break;
                case "O":
                    meterState = MegTaxMeterState.OtherState;
                    break;
                default:
                    meterState = MegTaxMeterState.NotSet;
                    break;
            }
            return meterState;
        }

        /// <summary>
        /// Returns true if bit at position bitPosition is on.
        /// </summary>
        /// <param name="b">Original byte</param>
        /// <param name="bitPosition">Bit to inspect (1-8)</param>
        /// <returns>True if bit at selected position (bitPosition) is on, false otherwise</returns>
        private bool GetBitValue(byte b, int bitPosition)
        {
            return (b & (1 << bitPosition - 1)) != 0;
        }

        #region CheckSum
        /// <summary>
        /// Calculates checksum (Sum of all bytes).
        /// </summary>
        /// <param name="data">Byte data of the messge sent with or received from the meter</param>
        /// <returns>Calculated checksum</returns>
        public byte[] CalculateCheckSum(byte[] data)
        {
            // A 16-bit running sum that wraps on overflow, returned high byte first; bytes adding
            // up to 0x0123 give 0x01 0x23, and an overflowing total keeps only its low 16 bits.
            ushort total = 0;
            foreach (byte b in data)
                total += b;
            byte[] retVal = BitConverter.GetBytes(total);

            if (BitConverter.IsLittleEndian)
                Array.Reverse(retVal);

            return retVal;
        }
        #endregion
        #endregion




        public void PrintJobSheet(JobData jobData)
        {
            if (IsVerified)
            {
                // Builds the sheet on a thread-pool task so the caller is not blocked. Only lines
                // exactly 32 bytes long are kept; they are joined into one buffer and sent as a
                // single PrintTest frame, so 20 lines make a 640-byte payload in a 648-byte frame.
                Task.Run(() =>
                {
                    var printBytes = _PrintHelper.PrepareJobSheet(jobData, 1, 1)
                        .Where(v => v.Length == PrinterCharactersPerLine)
                        .ToList();

                    var tidyBytes = new byte[PrinterCharactersPerLine * printBytes.Count];

                    var startIndex = 0;

                    foreach (var printByte in printBytes)
                    {
                        var receiptLine = Encoding.UTF8.GetString(printByte, 0, printByte.Count());
                        // Copies exactly one line width each time; the filter above guarantees
                        // each line has at least that many bytes.
                        Buffer.BlockCopy(printByte, 0, tidyBytes, startIndex, PrinterCharactersPerLine);
                        startIndex += PrinterCharactersPerLine;
                    }

                    Print(tidyBytes);
                });
            }
        }


        public string PreviewReceipt(JobData jobData, PaymentDetails paymentDetails, bool isDriver, int topMargin,
            int bottomMargin)
        {
            // Only renders the receipt text through the print helper; nothing is sent to the
            // meter.
            return _PrintHelper.PreviewReceipt(jobData, paymentDetails, isDriver, topMargin, bottomMargin);
        }
        /// <summary>
        /// Initiates the print receipt process to print job receipts to meter
        /// </summary>
        /// <param name="jobData">Job data</param>
        /// <param name="paymentDetails">Payment receipt to print</param>
        /// <param name="isDriver">Driver receipt?</param>
        public void PrintReceipt(JobData jobData, PaymentDetails paymentDetails, bool isDriver = false)
        {
            // Same flow as the job sheet but with different margin arguments and no IsVerified
            // check here; the frame is queued whatever the connection state and goes out once a
            // transport exists.
            Task.Run(() =>
            {
                var printBytes = _PrintHelper.PrepareReceipt(jobData, paymentDetails, isDriver, 1, 3)
                    .Where(v => v.Length == PrinterCharactersPerLine)
                    .ToList();

                var tidyBytes = new byte[PrinterCharactersPerLine * printBytes.Count];

                var startIndex = 0;

                foreach (var printByte in printBytes)
                {
                    var receiptLine = Encoding.UTF8.GetString(printByte, 0, printByte.Count());
                    Buffer.BlockCopy(printByte, 0, tidyBytes, startIndex, PrinterCharactersPerLine);
                    startIndex += PrinterCharactersPerLine;
                }

                Print(tidyBytes);
            });
        }

        /// <summary>
        /// Prints shift report (endOfShiftReportType + <see cref="MelbeMex.Taxi.WebAPI.Internal.Model.Mobile.ShiftDataExtended"/>
        /// </summary>
        /// <param name="endOfShiftReportType">Shift report type as <see cref="MelbeMex.Taxi.WebAPI.Internal.Model.Mobile.LogonEndOfShiftReportType"/></param>
        /// <param name="shiftData">Shift data as <see cref="MelbeMex.Taxi.WebAPI.Internal.Model.Mobile.ShiftDataExtended"/></param>
        public void PrintShiftReport(LogonEndOfShiftReportType? endOfShiftReportType, ShiftDataExtended shiftData)
        {
            // Same flow as the receipt: keep the full-width lines, join them into one buffer and
            // queue a single PrintTest frame from a background task.
            Task.Run(() =>
            {
                var printBytes = _PrintHelper.PrepareShiftReport(endOfShiftReportType, shiftData, 1, 3)
                    .Where(v => v.Length == PrinterCharactersPerLine)
                    .ToList();

                var tidyBytes = new byte[PrinterCharactersPerLine * printBytes.Count];

                var startIndex = 0;

                foreach (var printByte in printBytes)
                {
                    var receiptLine = Encoding.UTF8.GetString(printByte, 0, printByte.Count());
                    Buffer.BlockCopy(printByte, 0, tidyBytes, startIndex, PrinterCharactersPerLine);
                    startIndex += PrinterCharactersPerLine;
                }

                Print(tidyBytes);
            });
        }
        public void PrintText(string text)
        {
            // Goes through Print(string), so plain text is printed only while verified and
            // characters above U+00FF become '?'.
            Print(text);
        }

        public void CancelMeterJob()
        {
        }
    }
}
