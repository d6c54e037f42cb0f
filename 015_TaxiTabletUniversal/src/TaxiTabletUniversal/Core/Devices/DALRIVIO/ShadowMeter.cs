/*
 * Drives a serial-cable shadow meter. Job, soft-meter, toll, payment and logon events from app
 * state become JSON request messages, which are queued and written one at a time, each followed by
 * a one-byte terminator. A timer sends handshakes until the device answers with a key, then sends
 * heartbeats and a logon identity, and later requests carry that key. Incoming bytes are split on
 * the terminator and parsed; each reply releases the queue worker so it can send the next message.
 * Pinpad replies go to the pinpad broker, reconcile replies can turn a matching manual cash record
 * into a card payment, and the printer methods queue prepared text as print messages.
 */
using System.Collections.Concurrent;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using TaxiTabletUniversal.Core.Analytics.Extensions;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Brokers;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Extensions;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Interfaces;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;
using DataMeshGroup.Fusion.Model;
using MvvmCross;
using TaxiTabletUniversal.Core.Analytics;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Providers;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Core.SettlementServices.Extensions;
using static TaxiTabletUniversal.Core.State.JobState;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Shared;
using static TaxiTabletUniversal.Core.State.VehicleState;
using System.Runtime.CompilerServices;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums;
using System.Linq;
using MessageType = TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums.MessageType;
using PaymentStatus = QuasaTo.Framework.Enums.PaymentStatus;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO;
using PaymentResult = QuasaTo.Framework.Enums.PaymentResult;
public class ShadowMeter : IODevice, IPrinter
{
    /// <summary>
    /// Builds the print helper at 32 characters per line and subscribes to job, soft-meter, vehicle
    /// logon, connection and pinpad broker events. Dispose removes each of these subscriptions. The
    /// heartbeat timer is created here, but the connection-status handler is what starts and stops
    /// it.
    /// </summary>
    public ShadowMeter() : base(false)
    {
        _PrintHelper = new PrintContentProvider(PrinterCharactersPerLine);

        AppState.Jobs.CurrentJobChanged += Jobs_CurrentJobChanged;
        AppState.Jobs.JobFinalized += Jobs_JobFinalized;
        AppState.Jobs.PaymentStatusUpdated += Jobs_PaymentStatusUpdated;
        AppState.Jobs.TollsChanged += Jobs_TollsChanged;
        AppState.SoftMeter.DisplayedFareUpdated += SoftMeter_DisplayedFareUpdated;
        AppState.SoftMeter.SoftMeterJourneyTimeStateChanged += SoftMeter_SoftMeterJourneyTimeStateChanged;
        AppState.Vehicle.LogonStatusChanged += VehicleState_LogonStatusChanged;
        ConnectionStatusChanged += ShadowMeter_ConnectionStatusChanged;
        SubscribeDataMeshPinpadBrokerEvents();

        // The timer fires every 3000 ms and calls HeartbeatTimerHandler, which decides between
        // sending a handshake and sending a heartbeat.
        _heartbeatTimer = new PCLTimer(HeartbeatTimerHandler, HeartbeatRateInMillisecond);
    }

    /// <summary>
    /// Disposes the base device first, then cancels the queue worker, stops and disposes the
    /// heartbeat timer, and removes every handler added in the constructor. The receive buffer is
    /// disposed last.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);

        // Cancels the worker only when it currently holds the queue lock; otherwise there is
        // nothing to stop.
        StopMessageQueue();
        _heartbeatTimer?.Stop();
        _heartbeatTimer?.Dispose();

        UnsubscribeDataMeshPinpadBrokerEvents();
        ConnectionStatusChanged -= ShadowMeter_ConnectionStatusChanged;

        AppState.Jobs.CurrentJobChanged -= Jobs_CurrentJobChanged;
        AppState.Jobs.JobFinalized -= Jobs_JobFinalized;
        AppState.Jobs.PaymentStatusUpdated -= Jobs_PaymentStatusUpdated;
        AppState.Jobs.TollsChanged -= Jobs_TollsChanged;
        AppState.SoftMeter.DisplayedFareUpdated -= SoftMeter_DisplayedFareUpdated;
        AppState.SoftMeter.SoftMeterJourneyTimeStateChanged -= SoftMeter_SoftMeterJourneyTimeStateChanged;
        AppState.Vehicle.LogonStatusChanged -= VehicleState_LogonStatusChanged;

        _receiveBuffer?.Dispose();
    }

    public override TransportLayerProtocolType TransportLayerProtocol => TransportLayerProtocolType.SerialCable;

    public override TaxiTabletUniversal.Plugins.DeviceRole DeviceRoles => TaxiTabletUniversal.Plugins.DeviceRole.GPSMeterOptional;

    public override string DeviceName => "Shadow Meter";

    public override int MinimumReconnectInterval_ms => MinReconnectRateInMillisecond;

    public override ITxRx TxRx => _txRx;

    /// <summary>
    /// Tells the caller whether the meter may start while heartbeats are lost, and which dialog
    /// title and text to show. When heartbeats are not lost, it returns (false, false) with empty
    /// strings.
    /// </summary>
    public override (bool StartMeterHeartbeatLost, bool AllowStartWithoutHeartbeat, string ErrorMessageTitle, string ErrorMessageContent) CheckStartMeterHeartbeat()
    {
        if (StartMeterHeartbeatLost)
        {
            // With the allowance of 1, the first meter start while heartbeats are lost sees count
            // 0 < 1 and is allowed with a warning. Jobs_CurrentJobChanged then raises the count to
            // 1, so the next start is refused. A logoff resets the count to 0.
            if (_MeterStartedWithoutHeartbeatCount < _MeterStartedWithoutHeartbeatAllowance)
            {
                return (StartMeterHeartbeatLost, true, "Payment Terminal Disconnected", "Please reconnect payment terminal to receive card payments.\n\nWarning: You will not be able to start subsequent trips while your payment terminal is disconnected.");
            }

            return (StartMeterHeartbeatLost, false, "Meter Start Not Allowed - Payment Terminal Disconnected", "Please make sure your payment terminal is connected to start the meter.");
        }

        return (false, false, "", "");
    }

    /// <summary>
    /// True while SendRequestMessage holds the single-slot transmit semaphore, that is, while a
    /// message is being written.
    /// </summary>
    public bool IsTxBusy => _txHandlerLock.CurrentCount == 0;

    /// <summary>
    /// Becomes true once a LogOn reply with a success code has been processed. A new connection
    /// resets it to MinValue.
    /// </summary>
    public bool HasLoggedOnSent => _loggedOnSentTimestamp != DateTime.MinValue;
    /// <summary>
    /// Becomes true once a handshake reply has supplied a key. Until then, the heartbeat timer
    /// keeps sending handshakes, and the pinpad handlers refuse requests.
    /// </summary>
    public bool HasHandshaked => _hostUniqueKey != Guid.Empty;

    /// <summary>
    /// Job and fare events only reach the device when the vehicle's meter settings exist and enable
    /// the soft meter.
    /// </summary>
    public bool HasSoftMeter => AppState.ConfigModules?.VehicleSettings?.MeterSettings is not null && AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled;

    public int PrinterCharactersPerLine => 32;


    /// <summary>
    /// Installs this device's connection, receive and error callbacks on the transport and keeps it
    /// for sending. A null transport leaves the previous one and the verified flag unchanged. The
    /// manual flag is remembered for the connection analytics text.
    /// </summary>
    public override ValueTask ConnectActionAsync(ITxRx txRx, bool isManualAction)
    {
        _manualConnectAction = isManualAction;
        if (txRx != null)
        {
            txRx.ConnectionHandler = SerialIO_ConnectionHandler;
            txRx.RxHandler = SerialIO_RxHandler;
            txRx.ErrorHandler = SerialIO_ErrorHandler;
            _txRx = txRx;
            IsVerified = true;
        }
        return default;
    }

    /// <summary>
    /// Clears the verified flag and records whether the disconnect was manual, so the next
    /// connection-status report can say "Manual" or "Auto".
    /// </summary>
    public override ValueTask DisconnectActionAsync(bool isManualAction)
    {
        _manualConnectAction = isManualAction;
        IsVerified = false;
        return default;
    }

    /// <summary>
    /// Ignores the reported state and defers to the base class's status check, which in turn can
    /// raise ConnectionStatusChanged.
    /// </summary>
    protected void SerialIO_ConnectionHandler(ITxRx serialIO, bool isConnected)
    {
        CheckConnectionStatusAsync();
    }

    /// <summary>
    /// Receives a chunk of bytes from the transport and assembles terminator-delimited JSON
    /// messages across chunks. Any data at all refreshes the heartbeat time.
    /// </summary>
    protected void SerialIO_RxHandler(ITxRx serialIO, byte[] data, byte channel)
    {
        // Serialises receive callbacks, because every chunk writes into the one shared
        // _receiveBuffer and a half-built message must not be interleaved with another.
        _rxHandlerLock.Wait();
        try
        {
            var currentTime = DateTime.UtcNow;
            // Any received byte counts as proof of life, even before a full message arrives.
            // ProcessResponseMessage refreshes the same value again for each parsed reply.
            LastHeartbeatReceived_UTC = currentTime;
            foreach (var d in data)
            {
                // Bytes other than the terminator accumulate, so a message may span several
                // chunks. The terminator itself is never stored.
                if (d != Terminator[0])
                {
                    _receiveBuffer.WriteByte(d);
                }
                else
                {
                    // At a terminator, the buffered bytes are decoded as UTF-8, and the buffer is
                    // cleared before parsing so the next message starts empty.
                    var message = System.Text.Encoding.UTF8.GetString(_receiveBuffer.ToArray());
                    ClearReceiveBuffer();
                    // The reply shape depends on what was last sent. A handshake reply carries a
                    // dictionary of Guids, which is where the key comes from; every other reply is
                    // read with string data, which pinpad replies parse again.
                    if (_activeRequestType == MessageType.Handshake)
                    {
                        var response = JsonConvert.DeserializeObject<ResponseMessage<Dictionary<string, Guid>>>(message, _jsonSettings);
                        ProcessResponseMessage(response);
                        return;
                    }
                    else
                    {
                        var response = JsonConvert.DeserializeObject<ResponseMessage<string>>(message, _jsonSettings);
                        ProcessResponseMessage(response);
                    }
                }
            }
        }
        catch (InvalidOperationException)
        {
            // BT stream is closed.
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Warning);
        }
        finally
        {
            _rxHandlerLock.Release();
        }
    }
    /// <summary>
    /// Reports a transport error only when Bluetooth is enabled, the device counts as connected,
    /// and at least 3000 ms have passed since the previous error. The timestamp is updated on every
    /// call. Example: errors at 0 s, 2 s and 4 s report only the first, because each later gap
    /// measured from the previous error is 2 s.
    /// </summary>
    private void SerialIO_ErrorHandler(ITxRx serialIO, string message, Exception ex)
    {
        try
        {
            var enabled = Mvx.IoCProvider.TryResolve(out IBluetoothManager bluetooth) && bluetooth.IsBluetoothEnabled;
            var period = _bluetoothErrorTimestamp == DateTime.MinValue || DateTime.UtcNow.Subtract(_bluetoothErrorTimestamp).TotalMilliseconds >= ResponseTimeoutInMillisecond;

            if (enabled && IsConnected && period)
            {
                AppState.AppAnalytics.ReportError(EventName, message, new Dictionary<string, object> { { "Data", ex } });
            }

            _bluetoothErrorTimestamp = DateTime.UtcNow;
        }
        catch { }
    }

    /// <summary>
    /// Logs the change, then either resets the session and starts heartbeats on connect, or stops
    /// heartbeats and tells the pinpad broker the link is down on disconnect.
    /// </summary>
    private void ShadowMeter_ConnectionStatusChanged(object? sender, DeviceConnectionStateChangeInfo deviceConnectionStateChangeInfo)
    {
        ReportAnalyticsConnectionStatus(deviceConnectionStateChangeInfo);

        if (IsConnected)
        {
            // The reset runs only when the timer is not already running, so repeated connected
            // events do not wipe a live session. Clearing the key forces a fresh handshake, and
            // clearing the queue drops messages built with the old key.
            if (!_heartbeatTimer.IsStarted)
            {
                _messageId = 0;
                _hostUniqueKey = Guid.Empty;
                _messageQueue.Clear();
                _beginTimeoutTimestamp = DateTime.MinValue;
                _loggedOnSentTimestamp = DateTime.MinValue;
                _activeRequestType = MessageType.Undefined;
                _heartbeatTimer.Start();
            }

            // Sends the pinpad a shift start or shift end to match the current logon state each
            // time a connected event arrives.
            TryPinpadBrokerStartOrEndShift(AppState.Vehicle.IsLoggedOn);

            return;
        }

        // Only the timer and the broker state change on disconnect. Queued messages stay, and the
        // worker idles until the link returns.
        _heartbeatTimer.Stop();
        _pinpadBroker?.ConnetionChannged(false);
    }

    /// <summary>
    /// Translates current-job changes into meter messages for the device, and only when the soft
    /// meter is enabled. Reasons other than meter on, meter off and finalisation are ignored here.
    /// </summary>
    private void Jobs_CurrentJobChanged(object? sender, JobState.JobChangeData e)
    {
        if (!HasSoftMeter) return;

        switch (e.ChangeReason)
        {
            case JobState.JobChangeReason.MeterOn:
                // Counts a meter start made while heartbeats are lost. CheckStartMeterHeartbeat
                // compares this count with the allowance.
                if (StartMeterHeartbeatLost)
                    _MeterStartedWithoutHeartbeatCount++;
                var status = GetJobMeterStatus(e.ChangeReason);
                var meterOn = CreateRequestMessage<MeterItem>(CreateMeterItem(status, e.Job));
                EnqueueMessage(meterOn);
                break;
            case JobState.JobChangeReason.MeterOff:
                status = GetJobMeterStatus(e.ChangeReason);
                var meterOff = CreateRequestMessage<MeterItem>(CreateMeterItem(status, e.Job));
                EnqueueMessage(meterOff);
                break;
            // After finalisation, the meter is shown as ready with no job. Jobs_JobFinalized also
            // queues a MeterReady item when that event fires.
            case JobState.JobChangeReason.JobFinalized:
                var meterReady = CreateRequestMessage<MeterItem>(CreateMeterItem(MeterStatus.MeterReady, null));
                EnqueueMessage(meterReady);
                break;
            default: break;
        }
    }

    /// <summary>
    /// Queues a MeterReady display with empty job details whenever a job is finalised, without
    /// checking HasSoftMeter.
    /// </summary>
    private void Jobs_JobFinalized(object? sender, int e)
    {
        var meterReady = CreateRequestMessage<MeterItem>(CreateMeterItem(MeterStatus.MeterReady, null));
        EnqueueMessage(meterReady);
    }

    /// <summary>
    /// Maps the app's payment status onto the device's status enum. The result is marked Failed
    /// only for error, declined, duplicate, cancelled and timeout cases; otherwise it stays
    /// Undefined.
    /// </summary>
    private void Jobs_PaymentStatusUpdated(object? sender, (PaymentStatusTypes PaymentStatus, PaymentDetails PaymentDetails, string PaymentWarning) e)
    {
        PaymentStatus paymentStatus = PaymentStatus.Undefined;
        PaymentResult paymentResult = PaymentResult.Undefined;

        switch (e.PaymentStatus)
        {
            case PaymentStatusTypes.AccountPaymentReady: paymentStatus = PaymentStatus.AccountReady; break;
            case PaymentStatusTypes.AccountPaymentStartedDisplayRequest: paymentStatus = PaymentStatus.AccountStarted; break;
            case PaymentStatusTypes.AccountPaymentReceivedDisplayRequest: paymentStatus = PaymentStatus.AccountAccepted; break;

            case PaymentStatusTypes.AccountPaymentPortionStartedDisplayRequest: paymentStatus = PaymentStatus.AccountPortionStarted; break;
            case PaymentStatusTypes.AccountPaymentPortionReceivedDisplayRequest: paymentStatus = PaymentStatus.AccountPortionAccepted; break;

            case PaymentStatusTypes.CnpPaymentReady: paymentStatus = PaymentStatus.CnpReady; break;
            case PaymentStatusTypes.CnpPaymentSuccessful: paymentStatus = PaymentStatus.CnpApproved; break;
            case PaymentStatusTypes.CnpPaymentDuplicate: paymentStatus = PaymentStatus.CnpDuplicate; paymentResult = PaymentResult.Failed; break;
            case PaymentStatusTypes.CnpPaymentSystemError: paymentStatus = PaymentStatus.CnpSystemError; paymentResult = PaymentResult.Failed; break;
            case PaymentStatusTypes.CnpPaymentDeclined: paymentStatus = PaymentStatus.CnpPaymentDeclined; paymentResult = PaymentResult.Failed; break;
            case PaymentStatusTypes.CnpPaymentOtherIssues: paymentStatus = PaymentStatus.CnpOtherIssue; paymentResult = PaymentResult.Failed; break;

            case PaymentStatusTypes.CardPaymentStarted: paymentStatus = PaymentStatus.Started; break;
            case PaymentStatusTypes.CardPaymentAccepted: case PaymentStatusTypes.CardPaymentAcceptedDisplayRequest: paymentStatus = PaymentStatus.Accepted; break;
            case PaymentStatusTypes.CardPaymentInProgress: paymentStatus = PaymentStatus.InProgress; break;
            case PaymentStatusTypes.CardPaymentDeclined: paymentStatus = PaymentStatus.Declined; paymentResult = PaymentResult.Failed; break;
            case PaymentStatusTypes.CardPaymentDuplicate: case PaymentStatusTypes.CardPaymentTransactionDuplicate: paymentStatus = PaymentStatus.Duplicate; paymentResult = PaymentResult.Failed; break;
            case PaymentStatusTypes.CardPaymentReversed: paymentStatus = PaymentStatus.Reversed; break;
            case PaymentStatusTypes.CardPaymentFareSent: paymentStatus = PaymentStatus.FareSent; break;
            case PaymentStatusTypes.CardPaymentRemainderFareSent: paymentStatus = PaymentStatus.RemainderFareSent; break;
            case PaymentStatusTypes.CardPaymentConnectionError: paymentStatus = PaymentStatus.ConnectionError; paymentResult = PaymentResult.Failed; break;
            case PaymentStatusTypes.CardPaymentTimeOut: paymentStatus = PaymentStatus.Timeout; paymentResult = PaymentResult.Failed; break;
            case PaymentStatusTypes.CardPaymentFailed: paymentStatus = PaymentStatus.Failed; paymentResult = PaymentResult.Failed; break;

            case PaymentStatusTypes.CashPaymentAdded:
            case PaymentStatusTypes.CashPaymentAcceptedDisplayRequest:
                paymentStatus = PaymentStatus.Cash; break;

            case PaymentStatusTypes.PartialPaymentPortionCompleted: paymentStatus = PaymentStatus.Partial; break;
            case PaymentStatusTypes.PaymentProcessCancelled: paymentStatus = PaymentStatus.Cancelled; paymentResult = PaymentResult.Failed; break;
            case PaymentStatusTypes.PaymentProcessEnding: paymentStatus = PaymentStatus.Ended; break;
            case PaymentStatusTypes.PaymentProcessEndingWithError: paymentStatus = PaymentStatus.Failed; paymentResult = PaymentResult.Failed; break;
            case PaymentStatusTypes.PaymentTerminalError: paymentStatus = PaymentStatus.TerminalError; paymentResult = PaymentResult.Failed; break;
        }

        // Statuses without a mapping stay Undefined and send nothing. A message also needs a
        // current job, because the payment item carries its job details.
        if (paymentStatus != PaymentStatus.Undefined && AppState.Jobs.TryGetCurrentJob(out var jobData) && jobData != null)
        {
            var itemisedPayment = CreateRequestMessage<PaymentItem>(CreatePaymentItem(jobData, paymentStatus, paymentResult));
            EnqueueMessage(itemisedPayment);
        }
    }

    /// <summary>
    /// Any toll change re-sends the current job with status MeterOn so the device shows the new
    /// itemised tolls. This happens whether or not the meter is running.
    /// </summary>
    private void Jobs_TollsChanged(object? sender, TollUpdateData tollUpdate)
    {
        if (AppState.Jobs.TryGetCurrentJob(out var jobData) && jobData != null)
        {
            var meter = CreateRequestMessage<MeterItem>(CreateMeterItem(MeterStatus.MeterOn, jobData));
            EnqueueMessage(meter);
        }
    }

    /// <summary>
    /// Each displayed fare update re-sends the full meter item. Its status is worked out from the
    /// soft meter's running and time-off state through the LastMeterFareUpdate branch of
    /// GetJobMeterStatus.
    /// </summary>
    private void SoftMeter_DisplayedFareUpdated(object? sender, decimal flagFallAndFare)
    {
        if (!HasSoftMeter) return;

        if (AppState.Jobs.TryGetCurrentJob(out var jobData) && jobData != null)
        {
            var meterStatus = GetJobMeterStatus(JobState.JobChangeReason.LastMeterFareUpdate, job: jobData);
            var meter = CreateRequestMessage<MeterItem>(CreateMeterItem(meterStatus, jobData));
            EnqueueMessage(meter);
        }
    }

    /// <summary>
    /// Journey time on maps to MeterOn and off maps to MeterPause. CreateMeterItem returns null for
    /// a missing job with these statuses, so EnqueueMessage then sends nothing.
    /// </summary>
    private void SoftMeter_SoftMeterJourneyTimeStateChanged(object? sender, bool isJourneyTimeOn)
    {
        if (AppState.Jobs.TryGetCurrentJob(out var jobData))
        {
            var meterStatus = isJourneyTimeOn ? MeterStatus.MeterOn : MeterStatus.MeterPause;
            var meter = CreateRequestMessage<MeterItem>(CreateMeterItem(meterStatus, jobData));
            EnqueueMessage(meter);
        }
    }

    /// <summary>
    /// Once handshaked, reports each logon change to the device as a LogOn or LogOff identity
    /// message. The pinpad shift follows it.
    /// </summary>
    private void VehicleState_LogonStatusChanged(object? sender, (bool IsLoggedOn, VehicleState.BaseLogonStatuses LogonStatus, int SerialNumber) e)
    {
        // Before the handshake there is no key. The heartbeat handler sends the identity later,
        // once the handshake has completed.
        if (!HasHandshaked) return;

        var identityMessage = CreateRequestMessage<IdentityItem>(e.IsLoggedOn);
        EnqueueMessage(identityMessage);

        if (e.IsLoggedOn)
        {
            if (e.LogonStatus == VehicleState.BaseLogonStatuses.LogonApproved)
            {
                TryPinpadBrokerStartOrEndShift(true);
            }
            if (e.LogonStatus == VehicleState.BaseLogonStatuses.AwaitingLogonConfirm)
            {
                TryPinpadBrokerStartOrEndShift(true);
            }
        }
        else
        {
            // A logoff gives the driver a fresh allowance of meter starts without heartbeat for
            // the next logon.
            _MeterStartedWithoutHeartbeatCount = 0;
            TryPinpadBrokerStartOrEndShift(false);
        }
    }

    /// <summary>
    /// Runs each timer tick. It skips the tick while disconnected or while a message is being
    /// written, so ticks never stack behind the transmit lock.
    /// </summary>
    private void HeartbeatTimerHandler()
    {
        if (!IsConnected || IsTxBusy) return;

        // Until the handshake succeeds, only handshakes are sent. Afterwards, a LogOn identity is
        // re-queued on each tick while logged on until a LogOn success reply is recorded, and then
        // a heartbeat follows.
        if (HasHandshaked)
        {
            if (AppState.Vehicle.IsLoggedOn && !HasLoggedOnSent)
            {
                var identityMessage = CreateRequestMessage<IdentityItem>(AppState.Vehicle.IsLoggedOn);
                EnqueueMessage(identityMessage);
            }

            var heartbeatMessage = CreateRequestMessage<HeartbeatItem>();
            EnqueueMessage(heartbeatMessage);
        }
        else
        {
            var handshakeMessage = CreateRequestMessage<HandshakeItem>();
            EnqueueMessage(handshakeMessage);
        }
    }

    /// <summary>
    /// Ids start at 1 after each reset to 0 on a new connection and rise by one per message built.
    /// </summary>
    private long GetMessageId() { _messageId++; return _messageId; }
    /// <summary>
    /// Gives whole seconds since 1970-01-01 from UTC now; the cast drops the fractional part, so
    /// 12.9 s becomes 12.
    /// </summary>
    private long GetMessageTimestamp() => (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;

    /// <summary>
    /// Zeroes the stream's backing array and then sets position and length to 0, so the next
    /// message is written from the start of an empty buffer.
    /// </summary>
    private void ClearReceiveBuffer()
    {
        try
        {
            var buffer = _receiveBuffer.GetBuffer();
            Array.Clear(buffer, 0, buffer.Length);
            _receiveBuffer.Position = 0;
            _receiveBuffer.SetLength(0);
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }
    }

    /// <summary>
    /// Each CreateRequestMessage overload builds a message only when T matches the item type it
    /// handles, and returns null otherwise. Called with no arguments, this parameterless overload
    /// wins over those with defaulted parameters. It covers handshakes and heartbeats; exceptions
    /// are reported and also give null.
    /// </summary>
    private RequestMessage<T>? CreateRequestMessage<T>() where T : class
    {
        try
        {
            if (typeof(T) == typeof(HandshakeItem))
            {
                // Handshakes go out with a default key, because the key comes from the reply to
                // this very message.
                return new RequestMessage<T>()
                {
                    Key = default,
                    Id = GetMessageId(),
                    Timestamp = GetMessageTimestamp(),
                    Type = MessageType.Handshake,
                    Data = new HandshakeItem()
                    {
                        AppVersion = AppState.NativeSystem.AppVersion,
                        Imei = AppState.NativeSystem.DeviceID
                    } as T
                };
            }
            else if (typeof(T) == typeof(HeartbeatItem))
            {
                return new RequestMessage<T>()
                {
                    Key = _hostUniqueKey,
                    Id = GetMessageId(),
                    Timestamp = GetMessageTimestamp(),
                    Type = MessageType.Heartbeat,
                    Data = default
                };
            }
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }

        return null;
    }

    /// <summary>
    /// Builds the LogOn or LogOff identity from the vehicle state. It returns null for other types,
    /// or when reading the state throws, for example when the primary fleet number is not present
    /// in FleetsSettings.
    /// </summary>
    private RequestMessage<T>? CreateRequestMessage<T>(bool loggedOn) where T : class
    {
        try
        {
            if (typeof(T) == typeof(IdentityItem))
            {
                // The driver name falls back to the full name when the display name is null, empty
                // or whitespace. Numeric ids are formatted with the invariant culture so the
                // device gets the same text in any locale.
                return new RequestMessage<T>()
                {
                    Key = _hostUniqueKey,
                    Id = GetMessageId(),
                    Timestamp = GetMessageTimestamp(),
                    Type = loggedOn ? MessageType.LogOn : MessageType.LogOff,
                    Data = new IdentityItem()
                    {
                        AssetId = AppState.StorageSecure.AssetId.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        FleetName = AppState.ConfigModules.FleetsSettings[AppState.Vehicle.PrimaryFleetSequenceNumber].FleetName,
                        DriverId = AppState.Vehicle.DriverID.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        DriverNumber = AppState.Vehicle.DriverNumber.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        DriverName = string.IsNullOrEmpty(AppState.Vehicle.DriverDisplayName) || string.IsNullOrWhiteSpace(AppState.Vehicle.DriverDisplayName) ? AppState.Vehicle.DriverFullName : AppState.Vehicle.DriverDisplayName,
                        LoggedOnDateTime = AppState.Vehicle.LoggedOnDateTime,
                        VehicleId = AppState.Vehicle.VehicleID.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        CarNumber = AppState.Vehicle.CarNumber,
                    } as T
                };
            }
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }

        return null;
    }

    /// <summary>
    /// Builds an admin message with an empty payload and the caller's message type. It is used for
    /// the pinpad reconcile request sent after a handshake.
    /// </summary>
    private RequestMessage<T>? CreateRequestMessage<T>(MessageType messageType) where T : class
    {
        try
        {
            if (typeof(T) == typeof(AdminItem))
            {
                return new RequestMessage<T>()
                {
                    Key = _hostUniqueKey,
                    Id = GetMessageId(),
                    Timestamp = GetMessageTimestamp(),
                    Type = messageType,
                    Data = new AdminItem() as T
                };
            }
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }

        return null;
    }

    /// <summary>
    /// Wraps a meter item as an external meter update. A null meter yields a message with null
    /// data, which the serializer settings then omit.
    /// </summary>
    private RequestMessage<T>? CreateRequestMessage<T>(MeterItem? meter = null) where T : class
    {
        try
        {
            if (typeof(T) == typeof(MeterItem))
            {
                return new RequestMessage<T>()
                {
                    Key = _hostUniqueKey,
                    Id = GetMessageId(),
                    Timestamp = GetMessageTimestamp(),
                    Type = MessageType.ExternalMeterUpdate,
                    Data = meter as T
                };
            }
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }

        return null;
    }

    private RequestMessage<T>? CreateRequestMessage<T>(PaymentItem? payment = null) where T : class
    {
        try
        {
            if (typeof(T) == typeof(PaymentItem))
            {
                return new RequestMessage<T>()
                {
                    Key = _hostUniqueKey,
                    Id = GetMessageId(),
                    Timestamp = GetMessageTimestamp(),
                    Type = MessageType.ExternalPaymentUpdate,
                    Data = payment as T
                };
            }
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }

        return null;
    }

    private RequestMessage<T>? CreateRequestMessage<T>(PrintItem? print = null) where T : class
    {
        try
        {
            if (typeof(T) == typeof(PrintItem))
            {
                return new RequestMessage<T>()
                {
                    Key = _hostUniqueKey,
                    Id = GetMessageId(),
                    Timestamp = GetMessageTimestamp(),
                    Type = MessageType.PrintText,
                    Data = print as T
                };
            }
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }

        return null;
    }

    private ResponseMessage<T>? CreateResponseMessage<T>(long messageId) where T : class
    {
        return null;
    }

    /// <summary>
    /// Builds the device's meter display for a job. Without a job or soft meter, only MeterReady
    /// produces an item, with zero fare and no itemised lists. Any other status then returns null,
    /// which EnqueueMessage drops.
    /// </summary>
    private MeterItem? CreateMeterItem(MeterStatus status, JobData? job)
    {
        if (job == null || AppState.SoftMeter == null)
        {
            // In this branch, job is always null when the soft meter exists, so the custom text
            // falls to the fixed-price hide-fare message.
            return status == MeterStatus.MeterReady
                ? new MeterItem
                {
                    Job = GetJobInfo(job),
                    Meter = new MeterFareItem()
                    {
                        Status = status,
                        RoofLight = AppState.Vehicle?.IsRoofLightOn ?? false,
                        MeterFare = 0,
                        Tariff = null,
                        Extras = null,
                        Levies = null,
                        ManualExtras = null,
                        Tolls = null
                    },
                    CustomMeterScreenTexts = job != null && job.IsIvtCnp ? AppState.CityFleetSettings.ReplaceSoftmeterWithCustomMessage : AppState.CityFleetSettings.FixedPriceHideMeterFareCustomMessage
                }
                : null;
        }

        // The full item carries fare, tariff, computed extras and itemised levies, manual extras
        // and tolls, with cents cast to int. If any getter throws, the error is reported and null
        // is returned.
        try
        {
            var meter = new MeterItem()
            {
                Job = GetJobInfo(job),
                Meter = new MeterFareItem()
                {
                    Status = status,
                    RoofLight = AppState.Vehicle?.IsRoofLightOn ?? false,
                    MeterFare = GetMeterFare(job),
                    Tariff = GetTariffItem(job),
                    Extras = GetJobExtras(job),
                    Levies = job.ItemisedLevies?.Select(l => new ItemisedItem { Name = l.Name, Amount = (int)l.PriceCents }).ToList(),
                    ManualExtras = job.ItemisedExtras?.Select(e => new ItemisedItem { Name = e.Name, Amount = (int)e.PriceCents }).ToList(),
                    Tolls = job.ItemisedTolls?.Select(t => new ItemisedItem { Name = t.Name, Amount = (int)t.PriceCents }).ToList()
                },
                CustomMeterScreenTexts = job != null && job.IsIvtCnp ? AppState.CityFleetSettings.ReplaceSoftmeterWithCustomMessage : AppState.CityFleetSettings.FixedPriceHideMeterFareCustomMessage
            };

            return meter;
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }

        return null;
    }

    /// <summary>
    /// Builds a payment display from three text lines for the status plus the job summary. A null
    /// job gives null, so nothing is queued.
    /// </summary>
    private PaymentItem? CreatePaymentItem(JobData job, PaymentStatus status, PaymentResult result)
    {
        if (job == null) return null;
        var descriptions = GetPaymentStatusDescription(status, result);

        var payment = new PaymentItem()
        {
            Job = GetJobInfo(job),
            Message = descriptions[0],
            Note = descriptions[1],
            Remark = descriptions[2],
            Status = status,
            Result = result
        };
        return payment;
    }

    /// <summary>
    /// Chooses the meter status reported for a job-change reason. Informational changes report
    /// MeterOff. Fare and promotion updates read the soft meter: time off gives MeterPause, not
    /// running gives MeterOff, running gives MeterOn. Finalised and unknown reasons give
    /// MeterReady.
    /// </summary>
    private MeterStatus GetJobMeterStatus(JobChangeReason reason, JobData? job = null)
    {
        switch (reason)
        {
            case JobChangeReason.Unspecified:
            case JobChangeReason.JobAccepted:
            case JobChangeReason.JobPromotedToCurrent:
            case JobChangeReason.JobRemoved:
            case JobChangeReason.JobModified:
            case JobChangeReason.StreetHailAck:
            case JobChangeReason.JobUpdate:
            case JobChangeReason.SetDriver:
            case JobChangeReason.JobLocationArrive:
            case JobChangeReason.JobLocationPerform:
            case JobChangeReason.ArrivalTime:
            case JobChangeReason.WrongAddress:
            case JobChangeReason.NoJob:
            case JobChangeReason.NullFare:
            case JobChangeReason.DigitalReceiptUpdated:
                return MeterStatus.MeterOff;
            // Example: a fare update while the soft meter runs with time off set returns
            // MeterPause. The time-off check comes before the running check.
            case JobChangeReason.LastMeterFareUpdate:
            case JobChangeReason.PromotionAdded:
            case JobChangeReason.PromotionRemoved:
                if (job == null) return MeterStatus.MeterOff;
                if (AppState.SoftMeter != null)
                {
                    if (AppState.SoftMeter.IsTimeOff) return MeterStatus.MeterPause;
                    if (!AppState.SoftMeter.IsRunning) return MeterStatus.MeterOff;
                    return MeterStatus.MeterOn;
                }
                else
                {
                    return MeterStatus.MeterOff;
                }
            case JobChangeReason.MeterOn:
                return MeterStatus.MeterOn;
            case JobChangeReason.MeterOff:
                return MeterStatus.MeterOff;
            case JobChangeReason.JobFinalized:
                return MeterStatus.MeterReady;
            default:
                return MeterStatus.MeterReady;
        }
    }

    /// <summary>
    /// Lists fare components for a metered job: flag fall, tax, discount and promotion, each only
    /// when positive. Fixed-price and driver-set fares get an empty list. Example: flag fall 360,
    /// tax 0 and discount 100 give two items.
    /// </summary>
    private List<ItemisedItem>? GetJobExtras(JobData job)
    {
        var extras = new List<ItemisedItem>();
        if (job.IsFixedPrice || job.IsDriverSetFare) return extras;

        try
        {
            if (job.FlagFallCents > 0)
            {
                extras.Add(new ItemisedItem() { Name = "FlagFall", Amount = job.FlagFallCents });
            }
            if (job.TaxCents > 0)
            {
                extras.Add(new ItemisedItem() { Name = "Tax", Amount = job.TaxCents });
            }
            if (job.DiscountCents > 0)
            {
                extras.Add(new ItemisedItem() { Name = "Discount", Amount = job.DiscountCents });
            }
            if (job.PromotionCents > 0)
            {
                extras.Add(new ItemisedItem() { Name = "Promotion - " + job.PromotionCode, Amount = job.PromotionCents });
            }
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }

        return extras;
    }

    /// <summary>
    /// Summarises the job for the device. A null job gives number 0 with every flag false. CNP is
    /// set for either IVT CNP or a base fixed price with a hidden fare.
    /// </summary>
    private JobItem GetJobInfo(JobData? job)
    {
        if (job == null)
        {
            return new JobItem()
            {
                Number = 0,
                FixedPrice = false,
                HideSoftmeterDisplay = false,
                StreetHail = false,
                IsCnp = false
            };
        }

        var item = new JobItem()
        {
            Number = job.JobNumber,
            FixedPrice = job.IsFixedPrice || job.IsDriverSetFare,
            HideSoftmeterDisplay = job.IsHideSoftmeterFareDisplay,
            StreetHail = job.IsStreetHail,
            IsCnp = job.IsIvtCnp || job.IsBaseFixedPriceHideFare
        };

        return item;
    }

    /// <summary>
    /// Fixed-price and driver-set jobs report the soft meter's fixed total. Other jobs report the
    /// meter fare total, or 0 when no fare data exists.
    /// </summary>
    private int GetMeterFare(JobData job)
    {
        if (job.IsFixedPrice || job.IsDriverSetFare) return (int)AppState.SoftMeter.TotalFixedPriceCents;
        if (job?.MeterFareData == null) return 0;
        return (int)job.MeterFareData.TotalCents;
    }

    /// <summary>
    /// Driver-set fares are checked before fixed price, so a job with both flags gets the
    /// driver-set tariff. Both use the upper-cased fixed-price text as description, and metered
    /// jobs take the soft meter's current tariff, with id 0 when none.
    /// </summary>
    private TariffItem GetTariffItem(JobData job)
    {
        if (job.IsDriverSetFare)
        {
            var item = new TariffItem
            {
                Id = AppState.Jobs.DRIVER_SET_FARE_TARIFF_NO,
                Name = AppState.Jobs.DRIVER_SET_FARE_TARIFF_NO_TEXT,
                Description = AppState.Language.Fixed_Price.ToUpper()
            };
            return item;
        }

        if (job.IsFixedPrice)
        {
            var item = new TariffItem
            {
                Id = AppState.Jobs.FIXED_TARIFF_NO,
                Name = AppState.Jobs.FIXED_TARIFF_NO_TEXT,
                Description = AppState.Language.Fixed_Price.ToUpper()
            };
            return item;
        }
        else
        {
            var item = new TariffItem
            {
                Id = AppState.SoftMeter?.CurrentTariff?.TariffNumber ?? 0,
                Name = AppState.SoftMeter?.CurrentTariff?.TariffNumberText,
                Description = AppState.SoftMeter?.CurrentTariff?.Description
            };
            return item;
        }
    }

    /// <summary>
    /// Returns three display strings: message, note and remark. The CNP outcomes come from city
    /// fleet settings, while the other statuses use fixed texts whose \n splits lines on the
    /// device. Unknown statuses give three empty strings.
    /// </summary>
    private string[] GetPaymentStatusDescription(PaymentStatus status, PaymentResult result)
    {
        var response = new[]
        {
            string.Empty,
            string.Empty,
            string.Empty
        };

        switch (status)
        {
            // CNP PAYMENT
            case PaymentStatus.CnpReady:
                response[0] = "PROCESSING\nPAYMENT";
                break;
            case PaymentStatus.CnpApproved:
                // Copies the first three configured lines. The settings array must hold at least
                // that many entries, or Array.Copy throws.
                Array.Copy(AppState.CityFleetSettings.SuccessCnpScreen, response, 3);
                break;
            case PaymentStatus.CnpSystemError:
                Array.Copy(AppState.CityFleetSettings.SystemErrorCnpScreen, response, 3);
                break;
            case PaymentStatus.CnpPaymentDeclined:
                Array.Copy(AppState.CityFleetSettings.PaymentDeclineCnpScreen, response, 3);
                break;
            case PaymentStatus.CnpOtherIssue:
                // Only two lines are copied for other-issue and duplicate CNP screens, so the
                // remark stays empty.
                Array.Copy(AppState.CityFleetSettings.OtherIssueCnpScreen, response, 2);
                break;
            case PaymentStatus.CnpDuplicate:
                Array.Copy(AppState.CityFleetSettings.DuplicateCnpScreen, response, 2);
                break;

            // ACCOUNT PAYMENT
            case PaymentStatus.AccountReady:
                return ["ACCOUNT PAYMENT\nREADY", string.Empty, string.Empty];
            case PaymentStatus.AccountPortionStarted:
                return ["CHARGING ACCOUNT\nPORTION", string.Empty, string.Empty];
            case PaymentStatus.AccountStarted:
                return ["CHARGING\nACCOUNT", string.Empty, string.Empty];
            case PaymentStatus.AccountPortionAccepted:
                return ["ACCOUNT PORTION\nCHARGED", string.Empty, string.Empty];
            case PaymentStatus.AccountAccepted:
                return ["ACCOUNT\nCHARGED", string.Empty, string.Empty];

            // CARD PAYMENT
            case PaymentStatus.Accepted:
                return ["PAYMENT RECEIVED.\nTHANK YOU!", string.Empty, string.Empty];
            case PaymentStatus.Cancelled:
                return ["PAYMENT CANCELLED.\nPLEASE TRY AGAIN", string.Empty, string.Empty];
            case PaymentStatus.Duplicate:
                return ["PAYMENT DUPLICATE.\nPLEASE TRY AGAIN", string.Empty, string.Empty];
            case PaymentStatus.Reversed:
                return ["PAYMENT REVERSED", string.Empty, string.Empty];
            case PaymentStatus.Started:
                return ["PAYMENT TERMINAL\nREADY", string.Empty, string.Empty];
            case PaymentStatus.FareSent:
                return ["SENDING FARE TO\nPAYMENT TERMINAL", string.Empty, string.Empty];
            case PaymentStatus.RemainderFareSent:
                return ["SENDING REMAINDER TO\nPAYMENT TERMINAL", string.Empty, string.Empty];
            case PaymentStatus.InProgress:
                return ["IN PROGRESS", string.Empty, string.Empty];
            case PaymentStatus.Declined:
                return ["PAYMENT DECLINED.\nPLEASE TRY AGAIN", string.Empty, string.Empty];
            case PaymentStatus.Failed:
                return ["PAYMENT FAILED.\nPLEASE TRY AGAIN", string.Empty, string.Empty];
            case PaymentStatus.Timeout:
                return ["PAYMENT TIMEOUT.\nPLEASE TRY AGAIN", string.Empty, string.Empty];
            case PaymentStatus.ConnectionError:
                return ["CONNECTION TIMEOUT", string.Empty, string.Empty];
            case PaymentStatus.TerminalError:
                return ["PINPAD ERROR", string.Empty, string.Empty];

            // CASH PAYMENT
            case PaymentStatus.Cash:
                return ["CASH PAYMENT\nRECEIVED", string.Empty, string.Empty];

            // SPLIT PAYMENT
            case PaymentStatus.Partial: return ["PARTIAL PAYMENT\nRECEIVED", string.Empty, string.Empty];

            // PAYMENT FINISHED
            case PaymentStatus.Ended:
                // The finishing message comes from job state rather than a fixed text.
                return [AppState.Jobs.GetPaymentProcessEndingStatus(true),
                    string.Empty,
                    string.Empty];
            default: return [string.Empty, string.Empty, string.Empty];
        }

        return response;
    }

    /// <summary>
    /// Writes one message as compact camelCase JSON followed by the terminator. Messages with null
    /// data lose that field, because null values are ignored. The transmit lock keeps the two
    /// writes of one message together and makes IsTxBusy true meanwhile.
    /// </summary>
    private void SendRequestMessage(object request)
    {
        if (request == null || _txRx == null) return;
        _txHandlerLock.Wait();
        try
        {
            var json = JsonConvert.SerializeObject(request, _jsonSettings);
            // Both writes are issued as asynchronous writes. The terminator is what lets the
            // device find the end of the JSON.
            _txRx.TxBytes(System.Text.Encoding.UTF8.GetBytes(json), 0, TaxiTabletUniversal.Shared.WriteType.Asynchronous);
            _txRx.TxBytes(Terminator, 0, TaxiTabletUniversal.Shared.WriteType.Asynchronous);
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Warning);
        }
        finally
        {
            _txHandlerLock.Release();
        }
    }

    private void ProcesRequestMessage<T>(RequestMessage<T> request) where T : class
    {
        try
        {
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }
    }

    /// <summary>
    /// Handles one parsed reply: routes pinpad types to the broker, logs error codes, stores the
    /// handshake key and records LogOn success. The finally block always completes the worker's
    /// pending wait, so any reply, even an invalid one, lets the queue move on.
    /// </summary>
    private void ProcessResponseMessage<T>(ResponseMessage<T>? response) where T : class
    {
        var messageId = (long)-1;
        try
        {
            if (response == null)
            {
                AppState.AppAnalytics.Report(AppAnalyticsType.Warning, AppAnalyticsEvent.ShadowMeter.ToString(), "Invalid response object (null)");
                return;
            }

            // A parsed reply refreshes the heartbeat time. The null reply above returns before
            // this line, so it does not.
            LastHeartbeatReceived_UTC = DateTime.UtcNow;
            messageId = response.Id;
            // Pinpad traffic is handed over before the error-code check, so the broker sees these
            // replies whatever code they carry.
            if (response.Type == MessageType.PinpadPrint ||
                response.Type == MessageType.PinpadReconcilePayment ||
                response.Type == MessageType.PinpadShiftStartRequest ||
                response.Type == MessageType.PinpadShiftStartResponse ||
                response.Type == MessageType.PinpadShiftEndRequest ||
                response.Type == MessageType.PinpadShiftEndResponse ||
                response.Type == MessageType.PinpadPaymentRequest ||
                response.Type == MessageType.PinpadPaymentResponse ||
                response.Type == MessageType.PinpadAbortRequest ||
                response.Type == MessageType.PinpadAbortResponse ||
                response.Type == MessageType.PinpadTxnStatusRequest ||
                response.Type == MessageType.PinpadTxnStatusResponse)
            {
                ProcessPinpadResponseMessage(response);
                return;
            }

            // An error code ends handling after the report. A failed handshake therefore leaves
            // the key empty, and the timer keeps retrying.
            if (response.Code == (int)ResponseResult.Error)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.ShadowMeter, AppAnalyticsType.Warning, $"Request {response.Type} #{response.Id} - {(ResponseResult)response.Code}");
                return;
            }

            if (response.Type == MessageType.Handshake)
            {
                // The key is read from the "key" entry of the reply data. After it is stored, the
                // display is cleared, a reconcile of the last finalised payment is requested, and
                // the broker is told the link is up and given a shift start if none is running.
                if (response.Data is Dictionary<string, Guid> d && d.TryGetValue("key", out Guid key))
                {
                    _hostUniqueKey = key;
                    TryClearPaymentStatusMessage();
                    TryReconcileLastFinalizedJobPayment();
                    if (_pinpadBroker != null)
                    {
                        _pinpadBroker.ConnetionChannged(true);
                        if (!_pinpadBroker.IsPinpadShiftStarted && AppState.Vehicle != null)
                        {
                            TryPinpadBrokerStartOrEndShift(AppState.Vehicle.IsLoggedOn); // must call to ensure a shift is started
                        }
                    }
                }
                else
                {
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.ShadowMeter, AppAnalyticsType.Warning, $"Request {response.Type} #{response.Id} - handshake key not found");
                }
            }
            else if (response.Type == MessageType.LogOn)
            {
                // Records local time. Only the fact that a value is set matters to
                // HasLoggedOnSent, which stops the timer from re-sending the identity.
                if (response.Code == (int)ResponseResult.Success) _loggedOnSentTimestamp = DateTime.Now;
            }
            else if (response.Type == MessageType.Heartbeat)
            {
                // Do nothing on heartbeat
            }
            else if (response.Type == MessageType.LogOff)
            {
                // Do nothing on log off
            }
            else if (response.Type == MessageType.ExternalMeterUpdate
                    || response.Type == MessageType.ExternalPaymentUpdate
                    || response.Type == MessageType.ExternalStatusUpdate)
            {
                // Do nothing on external meter, payment and status updates
            }
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }
        finally
        {
            // The message id, or -1 if the reply was null or failed before its id was read,
            // completes the worker's wait. The worker only checks that the wait finished and does
            // not compare ids.
            _requestMessageTcs?.SetResult(messageId);
        }
    }

    /// <summary>
    /// Relays pinpad replies to the broker. Print replies pass their raw string, echoed request
    /// types are ignored, and response types have their string data parsed as a JSON object first.
    /// </summary>
    private void ProcessPinpadResponseMessage<T>(ResponseMessage<T>? response) where T : class
    {
        try
        {
            if (response == null)
            {
                AppState.AppAnalytics.Report(AppAnalyticsType.Warning, AppAnalyticsEvent.ShadowMeter.ToString(), "Invalid response object (null)");
                return;
            }

            // Print replies are relayed as plain text, with an empty string when the data is not a
            // string.
            if (response.Type == MessageType.PinpadPrint)
            {
                _pinpadBroker?.RelayPrintResponse(response.Data as string ?? string.Empty);
                return;
            }

            // These request types are echoes of what this class sent, and the broker expects only
            // responses, so they are dropped.
            if (response.Type == MessageType.PinpadShiftStartRequest ||
                response.Type == MessageType.PinpadShiftEndRequest ||
                response.Type == MessageType.PinpadPaymentRequest ||
                response.Type == MessageType.PinpadAbortRequest ||
                response.Type == MessageType.PinpadTxnStatusRequest)
            {
                return;
            }

            // The reply's string data is itself JSON. It is parsed into a dictionary so the broker
            // and the reconcile path can read named fields.
            var data = JsonConvert.DeserializeAnonymousType(
                    response.Data as string,
                    new Dictionary<string, object>(),
                    _jsonSettings);
            if (data == null)
            {
                AppState.AppAnalytics.Report(AppAnalyticsType.Warning, AppAnalyticsEvent.ShadowMeter.ToString(), "Invalid response JSON paylad");
                return;
            }

            var messageType = response.Type switch
            {
                MessageType.PinpadShiftStartResponse => "shift start",
                MessageType.PinpadShiftEndResponse => "shift end",
                MessageType.PinpadPaymentResponse => "payment",
                MessageType.PinpadAbortResponse => "abort transaction",
                MessageType.PinpadTxnStatusResponse => "transaction status",
                MessageType.PinpadReconcilePayment => "reconcile payment",
                _ => string.Empty,
            };
            // The label is empty for types without a case in the switch, and the raw JSON string
            // goes into the log data.
            Logger.LogInformation("DataMesh", $"Process {messageType} response", new Dictionary<string, object>() { { "Data", response.Data as string } });
            if (response.Type == MessageType.PinpadReconcilePayment)
            {
                TryReconcileLastFinalizedJobPaymentResponse(data);
            }
            else if (response.Type == MessageType.PinpadShiftStartResponse)
            {
                _pinpadBroker?.RelayShiftStartResponse(data);
            }
            else if (response.Type == MessageType.PinpadShiftEndResponse)
            {
                _pinpadBroker?.RelayShiftEndResponse(data);
            }
            else if (response.Type == MessageType.PinpadPaymentResponse)
            {
                _pinpadBroker?.RelayPaymentResponse(data);
            }
            else if (response.Type == MessageType.PinpadTxnStatusResponse)
            {
                _pinpadBroker?.RelayTransactionStatusResponse(data);
            }
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }
    }

    /// <summary>
    /// Runs the worker on the thread pool and does not await it. The worker takes the queue lock
    /// itself, so only one worker sends at a time.
    /// </summary>
    private void StartMessageQueue()
    {
        Task.Run(async () => await MessageQueueWorkerAsync()).ConfigureAwait(false);
    }

    /// <summary>
    /// The CancellationTokenSource only exists while a worker runs, which is why the lock count and
    /// null check guard the call.
    /// </summary>
    private void StopMessageQueue()
    {
        if (_messageQueueLock.CurrentCount == 0 && _messageQueueCts != null && !_messageQueueCts.IsCancellationRequested)
            _messageQueueCts?.Cancel();
    }

    /// <summary>
    /// Drops null messages, which is how the builders signal failure. It queues the message and
    /// starts a worker if none holds the lock.
    /// </summary>
    private void EnqueueMessage<T>(RequestMessage<T>? request) where T : class
    {
        if (request == null || !VerifyMessage(request)) return;

        _messageQueue.Enqueue(request);

        // A count of 1 means no worker holds the lock. If two calls both see 1, the second worker
        // waits on the lock until the first ends.
        if (_messageQueueLock.CurrentCount == 1) StartMessageQueue();
    }

    private void DequeueMessage()
    {
        _messageQueue.TryDequeue(out var request);
    }

    private bool VerifyMessage<T>(RequestMessage<T> request) where T : class
    {
        if (request == null) return false;

        return true;
    }

    /// <summary>
    /// Long-running sender loop. It peeks at the oldest message, sends it, and waits up to 3000 ms
    /// for a reply before removing it from the queue. It runs until cancelled, then disposes its
    /// token source and frees the lock.
    /// </summary>
    private async Task MessageQueueWorkerAsync()
    {
        // Holding this semaphore for the whole loop is what marks a worker as running, for both
        // EnqueueMessage and StopMessageQueue.
        await _messageQueueLock.WaitAsync();
        _messageQueueCts = new CancellationTokenSource();
        while (!_messageQueueCts.Token.IsCancellationRequested)
        {
            try
            {
                // While disconnected or empty, it polls every 500 ms. The message stays queued, so
                // nothing is lost during a disconnect.
                if (!IsConnected || !_messageQueue.TryPeek(out var requestObject) || requestObject == null)
                {
                    await Task.Delay(NoMessageDelayInMillisecond);
                    continue;
                }

                // The active type tells the receive handler how to parse the reply. A fresh
                // completion source is made before sending, so a reply that arrives quickly still
                // finds it.
                var request = (BaseMessage)requestObject;
                _activeRequestType = request.Type;
                _requestMessageTcs = new TaskCompletionSource<long>();
                SendRequestMessage(request);

                // Either way, the message is removed afterwards, so a timed-out message is not
                // retried.
                if (await Task.WhenAny(_requestMessageTcs.Task, Task.Delay(ResponseTimeoutInMillisecond)) != _requestMessageTcs.Task)
                {
                    // The first timeout starts a window. A later timeout 300000 ms or more after
                    // that start reports once and restarts the window. Example: timeouts at 0 s
                    // and then at 301 s trigger one report. Any answered request clears the
                    // window.
                    if (_beginTimeoutTimestamp == DateTime.MinValue)
                    {
                        _beginTimeoutTimestamp = DateTime.Now;
                    }
                    else
                    {
                        if (DateTime.Now.Subtract(_beginTimeoutTimestamp).TotalMilliseconds >= ConsecutiveResponseTimeoutInMillisecond)
                        {
                            _beginTimeoutTimestamp = DateTime.MinValue;
                            AppState.AppAnalytics.Report(AppAnalyticsEvent.ShadowMeter, AppAnalyticsType.Warning, $"Request {request.Type} #{request.Id} - consecutive timeout for 5mins");
                        }
                    }
                    DequeueMessage();
                    continue;
                }

                _beginTimeoutTimestamp = DateTime.MinValue;
                DequeueMessage();
            }
            catch (OperationCanceledException)
            {
                // Cancelled
            }
            catch (InvalidOperationException)
            {
                // Cancelled
            }
            catch (Exception ex)
            {
                ReportAnalytics(ex, AppAnalyticsType.Error);
            }
        }

        // Reached only after cancellation; the lock is released last so a new worker can start.
        _messageQueueCts?.Dispose();
        _messageQueueCts = null;

        _messageQueueLock.Release();
    }

    /// <summary>
    /// Resolves the pinpad broker from the IoC container once and attaches each request handler.
    /// Unsubscribing first keeps a handler from being attached twice.
    /// </summary>
    void SubscribeDataMeshPinpadBrokerEvents()
    {
        UnsubscribeDataMeshPinpadBrokerEvents();

        // The ??= keeps an existing broker. When none can be resolved, the shift and relay calls
        // elsewhere become no-ops through their null checks.
        _pinpadBroker ??= AppState.TryResolveIoCProvider<DataMeshPinpadBroker>(out var broker) ? broker : null;

        if (_pinpadBroker == null) return;

        _pinpadBroker.OnShiftStartRequest += PinpadBrokerOnShiftStartRequestHandler;
        _pinpadBroker.OnShiftEndRequest += PinpadBrokerOnShiftEndRequestHandler;
        _pinpadBroker.OnClearDisplayRequest += PinpadBrokerOnClearDisplayRequestHandler;
        _pinpadBroker.OnPaymentRequest += PinpadBrokerOnPaymentRequestHandler;
        _pinpadBroker.OnAbortRequest += PinpadBrokerOnAbortRequestHandler;
        _pinpadBroker.OnTransactionStatusRequest += PinpadBrokerOnTransactionStatusRequestHandler;
        _pinpadBroker.OnPrintRequest += PinpadBrokerOnPrintRequestHandler;
    }

    void UnsubscribeDataMeshPinpadBrokerEvents()
    {
        if (_pinpadBroker == null) return;

        _pinpadBroker.OnShiftStartRequest -= PinpadBrokerOnShiftStartRequestHandler;
        _pinpadBroker.OnShiftEndRequest -= PinpadBrokerOnShiftEndRequestHandler;
        _pinpadBroker.OnClearDisplayRequest -= PinpadBrokerOnClearDisplayRequestHandler;
        _pinpadBroker.OnPaymentRequest -= PinpadBrokerOnPaymentRequestHandler;
        _pinpadBroker.OnAbortRequest -= PinpadBrokerOnAbortRequestHandler;
        _pinpadBroker.OnTransactionStatusRequest -= PinpadBrokerOnTransactionStatusRequestHandler;
        _pinpadBroker.OnPrintRequest -= PinpadBrokerOnPrintRequestHandler;
    }

    /// <summary>
    /// Resets the device display to MeterReady unless a current job exists and is not yet
    /// completed. It runs right after a handshake.
    /// </summary>
    void TryClearPaymentStatusMessage()
    {
        try
        {
            if (AppState.Jobs.TryGetCurrentJob(out var job) && job != null && job.JobStatus != JobStatusType.Completed) return;

            var message = CreateRequestMessage<MeterItem>(CreateMeterItem(MeterStatus.MeterReady, null));
            EnqueueMessage(message);
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }
    }

    /// <summary>
    /// Asks the pinpad for its last payment after a handshake, under the same no-active-job rule.
    /// The reply comes back as PinpadReconcilePayment and is handled by
    /// TryReconcileLastFinalizedJobPaymentResponse.
    /// </summary>
    void TryReconcileLastFinalizedJobPayment()
    {
        try
        {
            if (AppState.Jobs.TryGetCurrentJob(out var job) && job != null && job.JobStatus != JobStatusType.Completed) return;

            var message = CreateRequestMessage<AdminItem>(MessageType.PinpadReconcilePayment);
            EnqueueMessage(message);
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }
    }

    /// <summary>
    /// Matches the pinpad's last payment with a completed trip and an open driver shift. If a
    /// manual cash record on that trip has the same amount and no terminal response, it records a
    /// card-payment reconciliation for it. Every check that fails returns quietly, and parse errors
    /// are reported.
    /// </summary>
    void TryReconcileLastFinalizedJobPaymentResponse(Dictionary<string, object> data)
    {
        if (data == null || AppState.SettlementWeb == null || !AppState.SettlementWeb.IsDriverShiftDataReportingEnabled) return;

        try
        {
            var payment = data.ParsePaymentResponse();
            if (payment == null || payment.MessageHeader == null || payment.MessagePayload == null) return;
            // Only a Fusion payment response counts. Requests and other categories, such as admin
            // messages, are ignored.
            if (payment.MessageHeader.MessageType != DataMeshGroup.Fusion.Model.MessageType.Response || payment.MessageHeader.MessageCategory != MessageCategory.Payment) return;

            var response = payment.MessagePayload as PaymentResponse;
            if (response == null) return;
            if (response.Response == null || (response.Response.Result != Result.Success && response.Response.Result != Result.Partial)) return;

            var instrumentType = response.PaymentResult?.PaymentInstrumentData?.PaymentInstrumentType ?? PaymentInstrumentType.Unspecified;
            // Only account and card payments are reconciled. Other instrument types, including a
            // missing one that reads as Unspecified, stop here.
            if (instrumentType != PaymentInstrumentType.Account && instrumentType != PaymentInstrumentType.Card) return;

            var transactionId = response.SaleData?.SaleTransactionID?.TransactionID;
            var shiftNumber = response.SaleData?.ShiftNumber;
            if (string.IsNullOrEmpty(transactionId) || string.IsNullOrEmpty(shiftNumber)) return;

            // The sale transaction id must be a Guid string naming the trip id. A badly formed
            // value throws, and the catch below reports it.
            var tripId = new Guid(transactionId);
            var foundTrip = AppState.Jobs?.CompletedJobs?.FirstOrDefault(i => i.Value.TripId == tripId);
            if (foundTrip?.Value == null) return;
            var jobIndex = foundTrip.Value.Key;
            var job = foundTrip.Value.Value;
            // Only a finished, valid, fully paid trip that is no longer current can be reconciled.
            if (job == null || job.IsInvalid || job.IsCurrentJob || !job.IsComplete || !job.IsPaidInFull) return;

            var shiftId = new Guid(shiftNumber);
            // The sale's shift number must be the Guid of a stored shift for this driver, and that
            // shift must still be open.
            var driverShift = AppState.Storage.RetrieveShiftHistory(AppState.Vehicle.DriverNumber).FirstOrDefault(s => s.Id == shiftId);
            if (driverShift == null || driverShift.IsComplete) return;

            var paymentSummary = response.PaymentResult?.AmountsResp;
            if (paymentSummary == null) return;

            // Check for existing record
            var transactinId = response.POIData?.POITransactionID?.TransactionID?.Trim();
            // A card payment whose terminal transaction id matches, ignoring case, means this
            // response was already applied, so nothing more is done.
            var existingPayment = job.FinalizedCreditCards?.FirstOrDefault(p => p.PaymentTerminalTransactionId != null && p.PaymentTerminalTransactionId.Equals(transactinId, StringComparison.OrdinalIgnoreCase));
            if (existingPayment != null) return;

            // Calculate payment amount
            var authorizedAmount = paymentSummary?.AuthorizedAmount ?? 0;
            var partialAuthorizedAmount = paymentSummary?.PartialAuthorizedAmount ?? 0;
            var requestedAmount = paymentSummary?.RequestedAmount ?? 0;
            var surchargeAmount = paymentSummary?.SurchargeAmount ?? 0;
            var tipAmount = paymentSummary?.TipAmount ?? 0;
            var paymentAmount = 0m;
            // Account: when Success has authorised equal to partially authorised, tip is removed.
            // Example: 60.00 authorised, 60.00 partial, 5.00 tip gives 55.00. For Partial, the
            // requested amount is used when it differs from the partial amount. Otherwise the
            // amount stays 0.
            if (instrumentType == PaymentInstrumentType.Account)
            {
                if (response.Response.Result == Result.Success && authorizedAmount == partialAuthorizedAmount)
                {
                    paymentAmount = authorizedAmount - tipAmount;
                }
                else if (response.Response.Result == Result.Partial && requestedAmount != partialAuthorizedAmount)
                {
                    paymentAmount = requestedAmount;
                }
            }
            else if (instrumentType == PaymentInstrumentType.Card)
            {
                // Card: when Success has requested equal to partially authorised, surcharge and
                // tip are removed. Example: 55.00 requested, 1.00 surcharge, 4.00 tip gives 50.00.
                // For Partial, the requested amount is used when it differs from the partial
                // amount.
                if (response.Response.Result == Result.Success && requestedAmount == partialAuthorizedAmount)
                {
                    paymentAmount = requestedAmount - surchargeAmount - tipAmount;
                }
                else if (response.Response.Result == Result.Partial && requestedAmount != partialAuthorizedAmount)
                {
                    paymentAmount = requestedAmount;
                }
            }
            // The computed amount is compared in cents with the latest cash payment that has no
            // terminal response, excluding tip. Only such a manual record is converted; without
            // one, nothing is saved.
            var requestedAmountCents = Money.DecimalToCents(paymentAmount, AppState.CurrentCulture);

            // Check for existing manual record
            var existingManualRecord = job.FinalizedPayments?.LastOrDefault(p => p is CashPaymentDetails && p.PaymentTerminalResponse == null && Money.DecimalToCents(((CashPaymentDetails)p).AuthorizedPaymentExTip, AppState.CurrentCulture) == requestedAmountCents);
            if (existingManualRecord == null) return;

            var paymentResult = response?.PaymentResult;
            if (paymentResult == null) return;
            // The receipt is removed before the response is stored and attached to the payment
            // details.
            if (response != null) response.PaymentReceipt = null;

            var serviceId = payment?.MessageHeader?.ServiceID ?? string.Empty;
            var responseCode = paymentResult.PaymentAcquirerData?.ResponseCode;
            var rrn = paymentResult.PaymentAcquirerData?.RRN;
            // The key joins service id, acquirer response code and RRN with colons; missing parts
            // become empty text.
            var transactionKey = $"{serviceId}:{responseCode}:{rrn}";

            var id = existingManualRecord.Id;
            // Builds card payment details from the acquirer data. Surcharge becomes the card fee
            // and tip becomes the reported tip, and the cash record's transaction number is reused
            // so the record replaces that manual entry.
            var apiTxnDetails = new CreditCardPaymentDetails
            {
                TransactionStatus = paymentResult.PaymentAcquirerData?.ResponseCode ?? string.Empty,
            };
            var buTxnDetails = new AuthorizationResult()
            {
                JobNumber = job.JobNumber,
                TransactionId = response?.SaleData?.SaleTransactionID?.TransactionID?.Trim(),
                TransactedCardAmount = paymentResult.AmountsResp?.AuthorizedAmount == null ? 0 : Money.DecimalFromCents(paymentResult.AmountsResp.AuthorizedAmount.Value, AppState.CurrentCulture),
                IsAuthorized = true,
                MID = paymentResult.PaymentAcquirerData?.MerchantID ?? string.Empty,
                TID = paymentResult.PaymentAcquirerData?.AcquirerPOIID ?? string.Empty,
                AcquirerTransactionId = paymentResult.PaymentAcquirerData?.AcquirerTransactionID?.TransactionID?.Trim(),
                AuthorisationCode = paymentResult.PaymentAcquirerData?.ApprovalCode,
                TruncatedPAN = paymentResult.PaymentInstrumentData?.CardData?.MaskedPAN,
                CardType = paymentResult.PaymentInstrumentData?.CardData?.PaymentBrand,
                ExpiryDate = paymentResult.PaymentInstrumentData?.CardData?.Expiry,
                AuthorisationDate = DateTime.Now.ToString("yyMMddHHmmss"),
                ResponseType = "1",
                TransactionKey = transactionKey,
                TerminalPaymentResponseCode = paymentResult?.PaymentAcquirerData?.ResponseCode,
                TerminalPaymentRrn = paymentResult?.PaymentAcquirerData?.RRN,
                TerminalPaymentStatus = response?.Response?.Result.ToString()?.ToLower(),
                TerminalPaymentCurrencyCode = paymentResult?.AmountsResp?.Currency?.ToString(),
                TerminalPaymentBrandId = paymentResult?.PaymentInstrumentData?.CardData?.PaymentBrandId,
                TerminalPaymentBrandLabel = paymentResult?.PaymentInstrumentData?.CardData?.PaymentBrandLabel
            };
            apiTxnDetails.AuthorizationResult = buTxnDetails;
            apiTxnDetails.CardFee = paymentResult?.AmountsResp?.SurchargeAmount == null ? 0 : Money.DecimalFromCents(paymentResult.AmountsResp.SurchargeAmount.Value, AppState.CurrentCulture);
            apiTxnDetails.ReportedTip = paymentResult?.AmountsResp?.TipAmount == null ? 0 : Money.DecimalFromCents(paymentResult.AmountsResp.TipAmount.Value, AppState.CurrentCulture);
            apiTxnDetails.PaymentMethod = CreditCardPaymentDetails.PaymentMethodType.Unknown;
            apiTxnDetails.IsRideCard = false;
            // Reusing the manual record's transaction number links the reconciled card payment to
            // the cash entry it stands for.
            apiTxnDetails.PaymentTransactionNumber = existingManualRecord.PaymentTransactionNumber;
            apiTxnDetails.PaymentTerminal = AppState.Storage.RetrievePaxPaymentTerminalInfo();
            apiTxnDetails.PaymentTerminalTransactionId = response?.POIData?.POITransactionID?.TransactionID?.Trim();
            apiTxnDetails.PaymentTerminalTransactionTime = response?.POIData?.POITransactionID?.TimeStamp;
            apiTxnDetails.PaymentTerminalMessageHeader = payment?.MessageHeader;
            apiTxnDetails.PaymentTerminalResponse = response;

            // The full header and response are saved under the terminal transaction id before
            // being removed from the details below.
            AppState.Storage.SavePaxPaymentResponse(response?.POIData?.POITransactionID?.TransactionID?.Trim() ?? string.Empty, new Dictionary<string, object>()
            {
                { "MessageHeader", payment?.MessageHeader },
                { "PaymentResponse", response }
            });

            // Save reconciled payment
            var eventData = new Dictionary<string, object>() {
                { "t", apiTxnDetails.GetPaymentTypeName() },
                { "dmg", apiTxnDetails.PaymentTerminalResponse == null ? 0 : 1 },
                { "id", apiTxnDetails.Id },
                { "pt", apiTxnDetails.GetCardType() },
                { "amt", apiTxnDetails.AuthorizedPaymentCents },
            }.ToDictionary("reconcile");
            // The reconciliation is reported with its payment type, id, card type and authorised
            // cents. The trip is pushed to settlement without waiting for the result.
            AppState.AppAnalytics.Report(AppAnalyticsEvent.ReconcilePayment, AppAnalyticsType.Info, job, apiTxnDetails.AuthorizationResult.CardType ?? "Undefined", eventData);
            if (AppState.SettlementWeb.IsDriverShiftDataReportingEnabled) AppState.SettlementWeb.PushTripDataAsync(job.ToTrip(tripId, apiTxnDetails)).ConfigureAwait(false);

            // Clear terminal response data to avoid circular reference errors in excessive JSON
            apiTxnDetails.PaymentTerminalMessageHeader = null;
            apiTxnDetails.PaymentTerminalResponse = null;
            // Stored per shift and trip with the terminal objects already set to null.
            AppState.Storage.SaveReconcilePayments(shiftId, tripId, apiTxnDetails);
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }
    }

    /// <summary>
    /// Sends the broker a shift start when logged on and a shift end otherwise. It does nothing
    /// without a broker and reports exceptions instead of throwing.
    /// </summary>
    void TryPinpadBrokerStartOrEndShift(bool loggedOn)
    {
        try
        {
            if (_pinpadBroker == null) return;

            if (loggedOn)
            {
                _pinpadBroker.RelayShiftStartRequest();
            }
            else if (!loggedOn)
            {
                _pinpadBroker.RelayShiftEndRequest();
            }
        }
        catch (Exception ex)
        {
            ReportAnalytics(ex, AppAnalyticsType.Error);
        }
    }

    /// <summary>
    /// Forwards a pinpad shift start to the device. When not connected or handshaked, the broker
    /// gets an immediate error reply and waits no further.
    /// </summary>
    private void PinpadBrokerOnShiftStartRequestHandler(object? sender, ShiftItem e)
    {
        if (!IsConnected || !HasHandshaked)
        {
            // Error code 9999 with the not-connected text is the reply shape used for failed shift
            // requests.
            _pinpadBroker?.RelayShiftStartResponse(new Dictionary<string, object> {
                { "POSErrorCode", 9999 },
                { "POSErrorMsg", DefaultShadowMeterNotConnected }
            });

            AppState.AppAnalytics.Report(AppAnalyticsType.Warning, AppAnalyticsEvent.ShadowMeter.ToString(), "Pinpad shift start request failed", new Dictionary<string, object> { { AnalyticsConnectedKey, IsConnected ? "1" : "0" }, { AnalyticsHandshakeKey, HasHandshaked ? "1" : "0" } }.ToDictionary("info"));
            return;
        }

        // Messages built here carry the current host key, which is why the handshake check comes
        // first.
        EnqueueMessage(new RequestMessage<ShiftItem>
        {
            Key = _hostUniqueKey,
            Id = GetMessageId(),
            Timestamp = GetMessageTimestamp(),
            Type = MessageType.PinpadShiftStartRequest,
            Data = e
        });
    }

    /// <summary>
    /// Same flow as shift start, for shift end: error reply when offline, otherwise queue the
    /// request with the broker's shift data.
    /// </summary>
    private void PinpadBrokerOnShiftEndRequestHandler(object? sender, ShiftItem e)
    {
        if (!IsConnected || !HasHandshaked)
        {
            _pinpadBroker?.RelayShiftEndResponse(new Dictionary<string, object> {
                { "POSErrorCode", 9999 },
                { "POSErrorMsg", DefaultShadowMeterNotConnected }
            });

            AppState.AppAnalytics.Report(AppAnalyticsType.Warning, AppAnalyticsEvent.ShadowMeter.ToString(), "Pinpad shift end request failed", new Dictionary<string, object> { { AnalyticsConnectedKey, IsConnected ? "1" : "0" }, { AnalyticsHandshakeKey, HasHandshaked ? "1" : "0" } }.ToDictionary("info"));
            return;
        }

        EnqueueMessage(new RequestMessage<ShiftItem>
        {
            Key = _hostUniqueKey,
            Id = GetMessageId(),
            Timestamp = GetMessageTimestamp(),
            Type = MessageType.PinpadShiftEndRequest,
            Data = e
        });
    }

    /// <summary>
    /// Queues a clear-display message with the broker's text. When offline, it only reports,
    /// because the broker expects no reply.
    /// </summary>
    private void PinpadBrokerOnClearDisplayRequestHandler(object? sender, string e)
    {
        if (!IsConnected || !HasHandshaked)
        {
            AppState.AppAnalytics.Report(AppAnalyticsType.Warning, AppAnalyticsEvent.ShadowMeter.ToString(), "Clear display request failed", new Dictionary<string, object> { { AnalyticsConnectedKey, IsConnected ? "1" : "0" }, { AnalyticsHandshakeKey, HasHandshaked ? "1" : "0" } }.ToDictionary("info"));
            return;
        }

        EnqueueMessage(new RequestMessage<string>
        {
            Key = _hostUniqueKey,
            Id = GetMessageId(),
            Timestamp = GetMessageTimestamp(),
            Type = MessageType.PinpadClearDisplay,
            Data = e
        });
    }

    /// <summary>
    /// Forwards a payment request. When offline, it answers at once with the default error
    /// dictionary so the broker does not wait for a device that cannot reply.
    /// </summary>
    private void PinpadBrokerOnPaymentRequestHandler(object? sender, Dictionary<string, object> e)
    {
        if (!IsConnected || !HasHandshaked)
        {
            _pinpadBroker?.RelayPaymentResponse(_defaultErrorResponse);
            AppState.AppAnalytics.Report(AppAnalyticsType.Warning, AppAnalyticsEvent.ShadowMeter.ToString(), "Payment request failed", new Dictionary<string, object> { { AnalyticsConnectedKey, IsConnected ? "1" : "0" }, { AnalyticsHandshakeKey, HasHandshaked ? "1" : "0" } }.ToDictionary("info"));
            return;
        }

        EnqueueMessage(new RequestMessage<Dictionary<string, object>>
        {
            Key = _hostUniqueKey,
            Id = GetMessageId(),
            Timestamp = GetMessageTimestamp(),
            Type = MessageType.PinpadPaymentRequest,
            Data = e
        });
    }

    /// <summary>
    /// Forwards an abort request. When offline, nothing is replied, and only the report is made.
    /// </summary>
    private void PinpadBrokerOnAbortRequestHandler(object? sender, Dictionary<string, object> e)
    {
        if (!IsConnected || !HasHandshaked)
        {
            AppState.AppAnalytics.Report(AppAnalyticsType.Warning, AppAnalyticsEvent.ShadowMeter.ToString(), "Abort status request failed", new Dictionary<string, object> { { AnalyticsConnectedKey, IsConnected ? "1" : "0" }, { AnalyticsHandshakeKey, HasHandshaked ? "1" : "0" } }.ToDictionary("info"));
            return;
        }

        EnqueueMessage(new RequestMessage<Dictionary<string, object>>
        {
            Key = _hostUniqueKey,
            Id = GetMessageId(),
            Timestamp = GetMessageTimestamp(),
            Type = MessageType.PinpadAbortRequest,
            Data = e
        });
    }

    /// <summary>
    /// Forwards a transaction status request, replying with the default error when offline, as
    /// payment requests do.
    /// </summary>
    private void PinpadBrokerOnTransactionStatusRequestHandler(object? sender, Dictionary<string, object> e)
    {
        if (!IsConnected || !HasHandshaked)
        {
            _pinpadBroker?.RelayTransactionStatusResponse(_defaultErrorResponse);
            AppState.AppAnalytics.Report(AppAnalyticsType.Warning, AppAnalyticsEvent.ShadowMeter.ToString(), "Transaction status request failed", new Dictionary<string, object> { { AnalyticsConnectedKey, IsConnected ? "1" : "0" }, { AnalyticsHandshakeKey, HasHandshaked ? "1" : "0" } }.ToDictionary("info"));
            return;
        }

        EnqueueMessage(new RequestMessage<Dictionary<string, object>>
        {
            Key = _hostUniqueKey,
            Id = GetMessageId(),
            Timestamp = GetMessageTimestamp(),
            Type = MessageType.PinpadTxnStatusRequest,
            Data = e
        });
    }

    /// <summary>
    /// Forwards pinpad print text as a PinpadPrint message. The device's reply comes back through
    /// ProcessPinpadResponseMessage as a print response.
    /// </summary>
    private void PinpadBrokerOnPrintRequestHandler(object? sender, string e)
    {
        if (!IsConnected || !HasHandshaked)
        {
            AppState.AppAnalytics.Report(AppAnalyticsType.Warning, AppAnalyticsEvent.ShadowMeter.ToString(), "Print request failed", new Dictionary<string, object> { { AnalyticsConnectedKey, IsConnected ? "1" : "0" }, { AnalyticsHandshakeKey, HasHandshaked ? "1" : "0" } }.ToDictionary("info"));
            return;
        }

        EnqueueMessage(new RequestMessage<string>
        {
            Key = _hostUniqueKey,
            Id = GetMessageId(),
            Timestamp = GetMessageTimestamp(),
            Type = MessageType.PinpadPrint,
            Data = e
        });
    }

    /// <summary>
    /// Reports an exception message prefixed by the calling method's name, which the compiler fills
    /// in. Failures while reporting are only logged, so a broken analytics service cannot throw out
    /// of the handlers.
    /// </summary>
    private void ReportAnalytics(Exception e, AppAnalyticsType level = AppAnalyticsType.Error, [CallerMemberName] string? caller = null)
    {
        try
        {
            AppState.AppAnalytics.Report(AppAnalyticsEvent.ShadowMeter, level, $"{caller}: {e.Message}");
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Error on report analytics", ex);
        }
    }

    // IPrinter

    private readonly PrintContentProvider _PrintHelper;
    /// <summary>
    /// Returns a preview from the print helper without sending anything to the device.
    /// </summary>
    public string PreviewReceipt(JobData jobData, PaymentDetails paymentDetails, bool isDriver, int topMargin, int bottomMargin)
    {
        return _PrintHelper.PreviewReceipt(jobData, paymentDetails, isDriver, topMargin, bottomMargin);
    }

    /// <summary>
    /// Prepares the receipt text and queues it as a PrintText message.
    /// </summary>
    public void PrintReceipt(JobData jobData, PaymentDetails paymentDetails, bool isDriver = false)
    {
        var data = _PrintHelper.PrepareReceipt(jobData, paymentDetails, isDriver, 0, 6);
        // When the helper returns null, an empty text list is used, so an empty print message is
        // still queued.
        var texts = data?.ToList(_PrintHelper.Encoding) ?? new();
        var message = CreateRequestMessage<PrintItem>(new PrintItem() { Text = texts });
        EnqueueMessage(message);
    }

    public void PrintJobSheet(JobData jobData)
    {
        var data = _PrintHelper.PrepareJobSheet(jobData, 1, 4);
        var texts = data?.ToList(_PrintHelper.Encoding) ?? new();
        var message = CreateRequestMessage<PrintItem>(new PrintItem() { Text = texts });
        EnqueueMessage(message);
    }

    /// <summary>
    /// Prints a shift report. When no shift is given, it uses the stored shift whose id matches the
    /// vehicle's current driver shift. Errors are logged rather than thrown.
    /// </summary>
    public void PrintShiftReport(LogonEndOfShiftReportType? endOfShiftReportType, ShiftDataExtended? shiftData)
    {
        try
        {
            AppState.AppAnalytics.Report(AppAnalyticsEvent.EndOfShift, AppAnalyticsType.Info, $"ReportType: {endOfShiftReportType}, Shift: {shiftData?.ShiftStartNumber} ~ {shiftData?.ShiftEndNumber}");

            if (shiftData == null)
            {
                // The last matching entry in the stored history is chosen when several share the
                // id.
                shiftData = AppState.Storage.RetrieveShiftHistory(AppState.Vehicle.DriverNumber)?.Where(x => x.Id == AppState.Vehicle.DriverShiftId).LastOrDefault();
                AppState.AppAnalytics.Report(AppAnalyticsEvent.EndOfShift, AppAnalyticsType.Info, $"Retrieve current shift: {shiftData?.ShiftStartNumber}");
            }
            if (shiftData == null)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.EndOfShift, AppAnalyticsType.Warning, "Invalid shift data (NULL)");
                return;
            }
            // An open shift gets its end number from the payment counter before the report is
            // prepared.
            if (shiftData.ShiftEndNumber == null)
                shiftData.ShiftEndNumber = PaymentCounterProvider.GetShiftEndNumber();

            var data = _PrintHelper.PrepareShiftReport(endOfShiftReportType, shiftData, 1, 1);
            var texts = data?.ToList(_PrintHelper.Encoding) ?? [];
            var message = CreateRequestMessage<PrintItem>(new PrintItem() { Text = texts });
            EnqueueMessage(message);
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Error on print end of shift report", ex);
        }
    }

    /// <summary>
    /// Prepares free text and queues it for the device printer, sending an empty list if
    /// preparation yields null.
    /// </summary>
    public void PrintText(string text)
    {
        var data = _PrintHelper.PrepareText(text, 6);
        var texts = data?.ToList(_PrintHelper.Encoding) ?? new();
        var message = CreateRequestMessage<PrintItem>(new PrintItem() { Text = texts });
        EnqueueMessage(message);
    }

    /// <summary>
    /// Logs connect and disconnect once per change, labelled Manual or Auto from the last connect
    /// or disconnect action.
    /// </summary>
    private void ReportAnalyticsConnectionStatus(DeviceConnectionStateChangeInfo deviceConnectionStateChangeInfo)
    {
        try
        {
            // The check compares against the new state, but the stored value is the current
            // IsConnected. Resetting the Bluetooth error time lets the next transport error be
            // reported at once.
            if (_lastKnownConnectionStatus == deviceConnectionStateChangeInfo.NewState.IsConnected) return;
            _lastKnownConnectionStatus = IsConnected;
            _bluetoothErrorTimestamp = DateTime.MinValue;
            var status = _manualConnectAction ? "Manual" : "Auto";
            if (IsConnected)
            {
                AppState.AppAnalytics.ReportInfo(EventName, "Connected (" + status + ")", null);
            }
            else
            {
                AppState.AppAnalytics.ReportWarning(EventName, "Disconnected (" + status + ")", null);
            }
        }
        catch { }
    }

    /// <summary>
    /// Shared serializer settings for outgoing and incoming messages: camelCase names, nulls
    /// omitted, no indentation, and enums as camelCase strings that may also be read from integers.
    /// </summary>
    private static readonly JsonSerializerSettings _jsonSettings = new JsonSerializerSettings()
    {
        NullValueHandling = NullValueHandling.Ignore,
        Converters = new List<JsonConverter>() { new StringEnumConverter(new CamelCaseNamingStrategy(), true) },
        Formatting = Formatting.None,
        ContractResolver = new DefaultContractResolver() { NamingStrategy = new CamelCaseNamingStrategy() }
    };

    private const string EventName = nameof(ShadowMeter);
    private const string AnalyticsConnectedKey = "ic";
    private const string AnalyticsHandshakeKey = "hs";
    private const string DefaultShadowMeterNotConnected = "Shadow meter not connected";
    /// <summary>
    /// Polling delay of the queue worker when disconnected or when the queue is empty.
    /// </summary>
    private const int NoMessageDelayInMillisecond = 500;
    private const int MinReconnectRateInMillisecond = 10000;
    private const int HeartbeatRateInMillisecond = 3000;
    /// <summary>
    /// How long the worker waits for a reply before dropping a message. It is also the minimum gap
    /// between reported transport errors.
    /// </summary>
    private const int ResponseTimeoutInMillisecond = 3000;
    /// <summary>
    /// 300000 ms is the 5-minute window of repeated timeouts before a warning is reported.
    /// </summary>
    private const int ConsecutiveResponseTimeoutInMillisecond = 300000;
    private const TaxiTabletUniversal.Plugins.DeviceRole _DeviceRoles = TaxiTabletUniversal.Plugins.DeviceRole.GPSMeterOptional;
    /// <summary>
    /// One-byte delimiter written after each JSON message and used to split incoming bytes.
    /// </summary>
    private readonly byte[] Terminator = new byte[1];
    /// <summary>
    /// Holds the bytes of an incoming message until its terminator arrives. It is only touched
    /// under the receive lock.
    /// </summary>
    private readonly MemoryStream _receiveBuffer = new MemoryStream();
    private readonly PCLTimer _heartbeatTimer;
    /// <summary>
    /// Reply given to the broker for payment and transaction status requests when the device is
    /// offline.
    /// </summary>
    private readonly Dictionary<string, object> _defaultErrorResponse = new() { { "Error", DefaultShadowMeterNotConnected } };
    /// <summary>
    /// Holds messages of different item types, which is why its elements are objects cast to
    /// BaseMessage when sent.
    /// </summary>
    private readonly ConcurrentQueue<object> _messageQueue = new();
    /// <summary>
    /// Held by the running worker for its whole lifetime. Its count shows whether a worker exists.
    /// </summary>
    private readonly SemaphoreSlim _messageQueueLock = new SemaphoreSlim(1, 1);
    /// <summary>
    /// Serialises writes; its count is read by IsTxBusy.
    /// </summary>
    private readonly SemaphoreSlim _txHandlerLock = new SemaphoreSlim(1, 1);
    /// <summary>
    /// Serialises receive callbacks that share the receive buffer.
    /// </summary>
    private readonly SemaphoreSlim _rxHandlerLock = new SemaphoreSlim(1, 1);

    private ITxRx? _txRx;

    /// <summary>
    /// Reset to 0 on each new connection. Ids are not checked against replies.
    /// </summary>
    private long _messageId = 0;

    /// <summary>
    /// Empty until a handshake reply supplies it, and cleared again on reconnect. Outgoing messages
    /// carry it as their key.
    /// </summary>
    private Guid _hostUniqueKey = Guid.Empty;

    /// <summary>
    /// MinValue means no LogOn success has been received on this connection.
    /// </summary>
    private DateTime _loggedOnSentTimestamp = DateTime.MinValue;
    /// <summary>
    /// Start of the current run of response timeouts, or MinValue when the last request was
    /// answered.
    /// </summary>
    private DateTime _beginTimeoutTimestamp = DateTime.MinValue;
    /// <summary>
    /// Time of the last transport error, used to limit error reports to one per 3000 ms of quiet.
    /// </summary>
    private DateTime _bluetoothErrorTimestamp = DateTime.MinValue;
    /// <summary>
    /// Last connection state that was logged, used to skip duplicate reports.
    /// </summary>
    private bool _lastKnownConnectionStatus = false;
    /// <summary>
    /// Whether the last connect or disconnect was user-initiated, for the analytics label.
    /// </summary>
    private bool _manualConnectAction;

    /// <summary>
    /// Type of the message most recently sent. The receive handler uses it to choose how to parse
    /// the next reply.
    /// </summary>
    private MessageType _activeRequestType;

    /// <summary>
    /// Exists only while a worker runs. StopMessageQueue cancels it to end the loop.
    /// </summary>
    private CancellationTokenSource? _messageQueueCts;
    /// <summary>
    /// Completed by ProcessResponseMessage for any reply, replaced by the worker before each send.
    /// </summary>
    private TaskCompletionSource<long>? _requestMessageTcs;

    /// <summary>
    /// Resolved once on construction. Null means pinpad features are unavailable, and every use of
    /// it is null-checked.
    /// </summary>
    private DataMeshPinpadBroker? _pinpadBroker;
    private uint _MeterStartedWithoutHeartbeatCount = 0; // Number of successful starts while heartbeat is lost
    private uint _MeterStartedWithoutHeartbeatAllowance = 1; // allow 1 successful start while heartbeat is lost
}
