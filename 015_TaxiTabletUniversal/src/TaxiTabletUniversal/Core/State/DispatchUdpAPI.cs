/*
 * Runs the vehicle side of the UDP dispatch link through one shared instance. Send methods build
 * typed payloads and wrap them in an InboundPacket whose sequence number and retry budget come
 * from the resend priority. TrySendGprsPacketAsync frames each packet as GPRS, encrypts it when
 * session keys are synced, and writes it to the socket. Numbered packets wait in
 * _InboundPacketsAwaitingAcknowledgement until a reply with the same number arrives or
 * ResendTimer_Tick gives up. Received bytes flow from UdpSocket_DataReceived through
 * HandleOutboundDataPacketAsync to HandleOutboundPacketAsync, which updates AppState. Timers drive
 * status reports, resends, alarms, config refreshes and the two watchdogs that
 * CheckBaseConnectivityAsync turns into ConnectionStatus.
 */
using System.Threading;
using System.Collections.Concurrent;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.CardSwipe;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.LoadManagement;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Interfaces;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.Regionalization;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Threading;
using Microsoft.Maui.Networking;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;
using System.Text;
using Newtonsoft.Json;

namespace TaxiTabletUniversal.Core.State;

public sealed class DispatchUdpAPI
{
    /// <summary>
    /// Category name passed to the Logger calls in this class that don't use a more specific
    /// category of their own.
    /// </summary>
    const string EventName = "DispatchUdpApi";
    /// <summary>
    /// Separate rolling counters stamped into service-area and sensor-dynamics event notifications.
    /// Each send post-increments its counter, and ushort arithmetic wraps 65535 back to 0.
    /// </summary>
    static ushort _nextServiceAreaTriggerSequenceNumber = 0;
    static ushort _nextSensorDynamicsTriggerSequenceNumber = 0;
    /// <summary>
    /// Resolved lazily by TryGetNetworkManager and then cached; it is only used for the
    /// reachability ping in CheckInternetConnectionAsync.
    /// </summary>
    INetworkManager? _NetworkManager;
    /// <summary>
    /// Resolved lazily by TryGetUdpSocket. The call that first caches it also subscribes
    /// UdpSocket_DataReceived, so the handler is attached exactly once.
    /// </summary>
    IUDPSocket? _UdpSocket;
    /// <summary>
    /// Last result of TestOfflineModeRequirementsAsync. It feeds ConnectionStatus, where it turns a
    /// logged-off disconnected vehicle into DisconnectedOfflineMode.
    /// </summary>
    bool _MeetsOfflineModeRequirements;

    /// <summary>
    /// Delay before ResetConfigUpdateTimer restarts the periodic config timer: 8 * 60 * 1000 =
    /// 480000 ms, which is eight minutes.
    /// </summary>
    const int _CompressionCoadeUpdateDelay_ms = 8 * 60 * 1000;
    /// <summary>
    /// Period of _ConfigUpdateTimer: 2 * 60 * 60 * 1000 = 7200000 ms. Once that timer has been
    /// started, SendConfigRequest repeats every two hours.
    /// </summary>
    const int _ConfigModuleUpdateFrequency_ms = 2 * 60 * 60 * 1000;

    /// <summary>
    /// Single shared instance. The private constructor starts the timers and subscribes to state
    /// events, so the first access to Instance is what brings the link up.
    /// </summary>
    public static DispatchUdpAPI Instance { get; } = new DispatchUdpAPI();

    (DateTime DateTime_UTC, int SequenceNumber, string Address, ushort Port) _CandidateSocketEndpoint;

    /// <summary>
    /// Returns the cached socket, or resolves one through the IoC provider on first use. When
    /// resolution fails, the out value is the still-null cache and the result is false. Once a
    /// socket is cached, resolution is never tried again, and later calls never attach the
    /// DataReceived handler a second time.
    /// </summary>
    public bool TryGetUdpSocket([NotNullWhen(true)] out IUDPSocket? udpSocket)
    {
        if (_UdpSocket == null && AppState.TryResolveIoCProvider(out udpSocket))
        {
            _UdpSocket = udpSocket;
            _UdpSocket.DataReceived += UdpSocket_DataReceived;
        }
        else
        {
            udpSocket = _UdpSocket;
        }

        return udpSocket != null;
    }

    /// <summary>
    /// Uses the same lazy resolve-and-cache pattern as TryGetUdpSocket, but wires no events. False
    /// means no provider was registered and the cache is still null.
    /// </summary>
    public bool TryGetNetworkManager([NotNullWhen(true)] out INetworkManager? networkManager)
    {
        if (_NetworkManager == null && AppState.TryResolveIoCProvider(out networkManager))
        {
            _NetworkManager = networkManager;
        }
        else
        {
            networkManager = _NetworkManager;
        }

        return networkManager != null;
    }

    // Get frequently updated prop's from AppState directly instead of creating local copies.
    int _MaximumImportantTransmissionRetries => _MaximumStandardTransmissionRetries * 3;
    /// <summary>
    /// Both retry counts are read from AppState on every access, so a newly received
    /// VehicleSettings module takes effect at once. The important count is three times this one: a
    /// base of 4 gives 12 retries.
    /// </summary>
    int _MaximumStandardTransmissionRetries => AppState.ConfigModules.VehicleSettings.CommunicationsSettings.BaseRetryCount;

    /// <summary>
    /// Seconds to wait between resends, stretched by the load-management retry flag. With a
    /// configured base of 10, Slow gives (int)(10 * 1.5) = 15, VerySlow gives 20, ExtremelySlow
    /// gives 30, and any other flag keeps 10. The cast truncates, so a base of 7 under Slow gives
    /// 10, not 10.5.
    /// </summary>
    int _TransmissionRetrySeconds
    {
        get
        {
            var baseRetryTime = AppState.ConfigModules.VehicleSettings.CommunicationsSettings.BaseRetryTimeSeconds;

            switch (AppState.Vehicle.LoadManagementControlFlags.BaseRetryInterval)
            {
                case LMVehicleReportFlags.BaseRetryIntervalType.Slow:

                    baseRetryTime = (int)(baseRetryTime * 1.5);


                    break;
                case LMVehicleReportFlags.BaseRetryIntervalType.VerySlow:

                    baseRetryTime = baseRetryTime * 2;

                    break;
                case LMVehicleReportFlags.BaseRetryIntervalType.ExtremelySlow:

                    baseRetryTime = baseRetryTime * 3;

                    break;

            }

            return baseRetryTime;
        }
    }

    /// <summary>
    /// Time since the oldest unacknowledged GPRS send armed the watchdog. The field holds
    /// DateTime.MaxValue while idle, which makes this negative and always under tolerance. It holds
    /// DateTime.MinValue after a trip, which makes this huge and forces a disconnected verdict.
    /// </summary>
    TimeSpan GprsLayerLatency => DateTime.UtcNow - _GprsLayerWatchdogSet_Utc;
    /// <summary>
    /// Same scheme for the application layer. It is armed by sends that expect a reply and reset to
    /// MaxValue by any outbound packet that parses.
    /// </summary>
    TimeSpan AppLayerLatency => DateTime.UtcNow - _AppLayerWatchdogSet_Utc;

    int StandardStatusFrequency_seconds => AppState.ConfigModules.VehicleSettings.TrackingSettings.StandardReportFrequency_seconds;

    /// <summary>
    /// Period used for status reports during a real alarm, and the period of _AlarmContinueTimer.
    /// Both are re-applied whenever a new VehicleSettings module arrives.
    /// </summary>
    int AlarmStatusTimerFrequency_seconds => AppState.ConfigModules.VehicleSettings.AlarmSettings.AlarmStatusReportInterval_seconds;
    int AlarmContinueTimerFrequency_seconds => AppState.ConfigModules.VehicleSettings.AlarmSettings.AlarmRetryInterval_seconds;

    /// <summary>
    /// Encryption applies only to web-API logons that already hold a vehicle id. While it applies
    /// and no keys are committed, every send except VALIDATE_VEHICLE is held back, and the app
    /// layer counts as disconnected.
    /// </summary>
    bool IsEncryptionEnabled => AppState.Vehicle.UseWebAPILogin && AppState.Vehicle.VehicleID > 0;
    bool IsAwaitingEncryptionKeySynchonization => IsEncryptionEnabled && !_AreEncryptionKeysSynced;

    /// <summary>
    /// Written only by CheckBaseConnectivityAsync, which raises BaseConnectivityChanged whenever
    /// this value flips.
    /// </summary>
    public bool IsConnectedToBase { get; private set; } = false;
    /// <summary>
    /// Connected wins. Otherwise, being logged on or having passed the offline-mode test yields
    /// DisconnectedOfflineMode. Only a logged-off vehicle that failed that test reports
    /// DisconnectedLoggedOff.
    /// </summary>
    public ConnectionStatus ConnectionStatus
    {
        get
        {
            if (IsConnectedToBase)
            {
                return ConnectionStatus.Connected;
            }

            if (AppState.Vehicle.IsLoggedOn || _MeetsOfflineModeRequirements)
            {
                return ConnectionStatus.DisconnectedOfflineMode;
            }

            return ConnectionStatus.DisconnectedLoggedOff;
        }
    }

    public bool IsInOfflineMode => ConnectionStatus == ConnectionStatus.DisconnectedOfflineMode;

    /// <summary>
    /// Highest speed seen by Location_LocationChanged since SendStatusReport last read it and set
    /// it back to zero.
    /// </summary>
    public double MaxSpeedSinceLastStatusReport_MetersPerSecond { get; private set; }

    /// <summary>
    /// How long a packet can live in the resend table: retry interval times retry count. For
    /// example, 15 s * 4 = 60 s for standard packets and 15 s * 12 = 180 s for important ones.
    /// </summary>
    public int StandardMessageRetryExpiryTime_s => _TransmissionRetrySeconds * _MaximumStandardTransmissionRetries;
    public int ImportantMessageRetryExpiryTime_s => _TransmissionRetrySeconds * _MaximumImportantTransmissionRetries;

    /// <summary>
    /// Counts status reports down to the next one flagged for database persistence.
    /// SendStatusReport pre-decrements it and reloads it from the tracking settings when it reaches
    /// zero or when an auxiliary report goes out.
    /// </summary>
    public int PersistStatusReportCountDown { get; private set; } = 0;


    /// <summary>
    /// Carries the ConnectionStatus as computed right after IsConnectedToBase or the offline-mode
    /// result changed.
    /// </summary>
    public event EventHandler<ConnectionStatus>? BaseConnectivityChanged;
    public event EventHandler<string[]>? CardSwipeErrorsUpdated;
    public event EventHandler<AccountFieldMetaData[]>? CardSwipeRequiredFieldsUpdated;
    public event EventHandler<bool>? ValidateVehicleResponseReceived;
    public event EventHandler<bool>? ReplotAllowedChanged;
    public event EventHandler? StatisticsUpdateReceived;
    public event EventHandler? CarsInFrontUpdateReceived;
    public event EventHandler? HotzoneStatisticsUpdateReceived;
    /// <summary>
    /// PacketDelivered fires when a reply carries the sequence number of a queued packet.
    /// PacketFailed fires when ResendTimer_Tick drops a packet that has used up its retries.
    /// </summary>
    public event EventHandler<InboundPacket>? PacketDelivered;
    public event EventHandler<InboundPacket>? PacketFailed;

    readonly MessageType[] _AllowedMessageTypesBeforeLoggon =
    [
        MessageType.LOGON_CONFIRM,
        MessageType.GPS_MULTI_STATISTICS,
        MessageType.VALIDATE_VEHICLE_RESPONSE,
        MessageType.MESSAGE_PACKET,
        MessageType.SET_DRIVER_POINTS,
        MessageType.GPS_ALARM_CONFIRM,
        MessageType.GPS_ALARM_CANCEL
    ];

    /// <summary>
    /// Replaced as a whole by TryCommitAESKeys. The send path only encrypts with it once
    /// _AreEncryptionKeysSynced is true.
    /// </summary>
    AESCypher _AESCypher = new AESCypher(AESKeySize.Bits256);
    /// <summary>
    /// Serialises CheckSessionKeysAsync so concurrent senders run one key exchange at a time. Later
    /// callers wait, then find the synced flag already set and return straight away.
    /// </summary>
    readonly ReentrantSemaphore _NewKeysSemaphore = ReentrantSemaphore.Create(1, null, ReentrantSemaphore.ReentrancyMode.Freeform);

    /// <summary>
    /// Guards the read-modify-write of _PreviousInboundSequenceNumber in
    /// GenerateInboundSequenceNumber.
    /// </summary>
    readonly object _SequenceNumberLock = new();
    /// <summary>
    /// Resend table keyed by the 1..15 inbound sequence number. Only packets sent with a non-zero
    /// number are stored. A reply with the same number removes the entry, and ResendTimer_Tick
    /// resends or expires the rest.
    /// </summary>
    readonly ConcurrentDictionary<int, InboundPacket> _InboundPacketsAwaitingAcknowledgement = [];

    /// <summary>
    /// Time the last GPRS ack arrived. The next field, the time of the last parsed application
    /// packet, drives the idle-ping check in CheckBaseConnectivityAsync.
    /// </summary>
    DateTime _LastGprsLayerAckReceived_Utc = DateTime.MinValue;
    DateTime _LastAppLayerPacketReceived_Utc = DateTime.MinValue;

    /// <summary>
    /// Starts at construction time, so the socket refresh interval is measured from startup. It is
    /// also reset whenever connectivity flips.
    /// </summary>
    DateTime _LastSocketReset_Utc = DateTime.UtcNow;
    /// <summary>
    /// MinValue makes the first 60-second and idle-ping checks pass immediately.
    /// </summary>
    DateTime _LastPingSent_Utc = DateTime.MinValue;

    /// <summary>
    /// Watchdog arm times. MinValue here means tripped: the link reads as down until the first ack
    /// or packet sets MaxValue.
    /// </summary>
    DateTime _GprsLayerWatchdogSet_Utc = DateTime.MinValue;
    DateTime _AppLayerWatchdogSet_Utc = DateTime.MinValue;

    /// <summary>
    /// Last inbound sequence number handed out, cycling 1..15. It is 0 only before the first
    /// numbered send.
    /// </summary>
    int _PreviousInboundSequenceNumber = 0;
    /// <summary>
    /// Backing counter for GenerateGprsSequenceNumber, incremented atomically.
    /// </summary>
    int _PreviousGprsSequenceNumber = 0;

    /// <summary>
    /// Odometer reading at the last status report that moved at least one whole meter. A value of 0
    /// means no report has been sent yet.
    /// </summary>
    double _LastStatusReportOdometerReading = 0;

    /// <summary>
    /// Sending any of these types arms the app-layer watchdog, because each should draw a reply
    /// from the base. Any packet with a sequence number arms it too.
    /// </summary>
    readonly HashSet<MessageType> V2BMessagesRequringResponse = [
        MessageType.LOGON,
        MessageType.LOGOFF,
        MessageType.STATUS_GPS_ALARM,
        MessageType.HOLD_REQUEST,
        MessageType.PLOT_RANK_AREA_DISTRICT,
        MessageType.JOB_METER_ON,
        MessageType.JOB_METER_OFF,
        MessageType.PRICE_ON_COMPLETION,
        MessageType.PING_REQUEST,
        MessageType.VALIDATE_VEHICLE];

    readonly HashSet<MessageType> B2VResponseMessages = [
        MessageType.ACK,
        MessageType.SCHEDULE_INFO,
        MessageType.LOGON_CONFIRM,
        MessageType.LOGOFF_CONFIRM,
        MessageType.GPS_ALARM_CONFIRM,
        MessageType.HOLD_RESPONSE,
        MessageType.PLOT_RESPONSE,
        MessageType.STREET_HAIL_ACK,
        MessageType.JOB_UPDATE,
        MessageType.CARD_SWIPE_RESPONSE];


    /// <summary>
    /// Maps driver number to PIN for logons sent this session. LOGON_CONFIRM reads it back, and a
    /// repeated logon for the same driver overwrites the entry.
    /// </summary>
    readonly ConcurrentDictionary<int, int> SessionPINs = [];
    /// <summary>
    /// Debounce stamp for SendOnHoldRequest.
    /// </summary>
    DateTime _LastOnHoldRequestUtc = DateTime.MinValue;
    /// <summary>
    /// Throttles offline-credential logon retries in CheckBaseConnectivityAsync to one every two
    /// minutes.
    /// </summary>
    DateTime _LastLogonAttemptWithOfflineCredentials = DateTime.MinValue;

    /// <summary>
    /// Kept for the PLOT_RESPONSE handler. It uses the area number in failure texts and the special
    /// plot type for the short-job reward message.
    /// </summary>
    PlotRequest? _LastSentPlotRequest;
    /// <summary>
    /// Initialised to construction time, so IsRePlotPresentlyAllowed stays false until
    /// AreaReplotTime_min has passed after startup.
    /// </summary>
    DateTime _LastSentPlotRequestTime_UTC = DateTime.UtcNow;
    /// <summary>
    /// With AreaReplotTime_min set to 3, a plot sent at minute 0 allows a replot from minute 3
    /// onwards. A setting of 0 always allows a replot.
    /// </summary>
    public bool IsRePlotPresentlyAllowed => (DateTime.UtcNow - _LastSentPlotRequestTime_UTC).TotalMinutes >= AppState.ConfigModules.VehicleSettings.PlotSettings.AreaReplotTime_min;

    int _LastValidateVehicleResponseSequenceNumber;
    /// <summary>
    /// Last alarm payload sent. AlarmContinueTimer_Tick copies its IsExternalTrigger into each
    /// continuation request.
    /// </summary>
    AlarmRequest _LatestAlarmRequest = PacketFactory.Instance.PreparePacket(new AlarmRequest());
    /// <summary>
    /// Set by TryCommitAESKeys and cleared when decryption throws. It gates encrypted sends,
    /// decryption of secure packets and the app-layer connected verdict.
    /// </summary>
    bool _AreEncryptionKeysSynced = false;

    /// <summary>
    /// Reconnects to the endpoint saved in secure storage when host, port and asset id are all
    /// present. It passes false so the endpoint is not re-saved after validation. It then creates
    /// the six timers: status, resend and offline-check start at once, while keep-alive,
    /// alarm-continue and config-update wait for explicit starts. Finally it subscribes to
    /// location, job, alarm, config and OS connectivity events, which retune the timers or re-check
    /// the link.
    /// </summary>
    DispatchUdpAPI()
    {
        var storedServerHostname = AppState.StorageSecure.DispatchServerUri;
        var storedServerPort = AppState.StorageSecure.DispatchServerPort;
        var storedAssetId = AppState.StorageSecure.AssetId;

        if (!string.IsNullOrWhiteSpace(storedServerHostname)
            && storedServerPort > 0
            && storedAssetId > 0)
        {
            TrySetSocketEndpointAsync(storedServerHostname, storedServerPort, storedAssetId, false);
        }

        // Each keep-alive tick sends a bare GPRS ack with sequence 0. The 5000 ms period is
        // replaced when StartKeepSocketAliveTimer starts the timer.
        _KeepSocketAliveTimer = new PCLTimer(() => SendGprsAckPacketAsync(0), 5000u);
        _StatusTimer = new PCLTimer(StatusTimer_Tick, TimeSpan.FromSeconds(StandardStatusFrequency_seconds));
        _StatusTimer.Start(false, false);

        // Ticks at a third of the retry interval, so a due packet is resent at most a third of an
        // interval late. For example, 15 s retries give a 5 s tick. This period is computed once,
        // here.
        _ResendTimer = new PCLTimer(ResendTimer_Tick, TimeSpan.FromSeconds(_TransmissionRetrySeconds / 3));
        _ResendTimer.Start(false, false);

        // Polls connectivity every 10 s, in addition to the checks triggered by events and
        // received packets.
        _OfflineCheckTimer = new PCLTimer(() => CheckBaseConnectivityAsync(), 10000u);
        _OfflineCheckTimer.Start(false, false);

        // Created idle. VehicleState_AlarmStatusChanged starts it only for a real alarm.
        _AlarmContinueTimer = new PCLTimer(AlarmContinueTimer_Tick, TimeSpan.FromSeconds(AlarmContinueTimerFrequency_seconds));

        // Created idle. ResetConfigUpdateTimer starts it after its delay.
        _ConfigUpdateTimer = new PCLTimer(() => SendConfigRequest(), _ConfigModuleUpdateFrequency_ms);


        AppState.Location.LocationChanged += Location_LocationChanged;
        AppState.Jobs.CurrentJobChanged += JobState_CurrentJobChanged;
        AppState.Vehicle.AlarmStatusChanged += VehicleState_AlarmStatusChanged;
        AppState.ConfigModules.ConfigSetAdded += ConfigModules_ConfigSetAdded;
        Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
    }

    /// <summary>
    /// A new VehicleSettings module can change every tracking and alarm interval, so both periodic
    /// timers are recomputed. Other module types are ignored.
    /// </summary>
    void ConfigModules_ConfigSetAdded(object? sender, VehicleModuleType vehicleModuleType)
    {
        if (vehicleModuleType == VehicleModuleType.VehicleSettings)
        {
            SetStatusTimerInterval();
            _AlarmContinueTimer.Period_ms = (AlarmContinueTimerFrequency_seconds * 1000);
        }
    }

    /// <summary>
    /// Only a Real alarm runs the continuation timer, and every other status stops it. The status
    /// interval is recomputed either way, because SetStatusTimerInterval checks the alarm first.
    /// </summary>
    void VehicleState_AlarmStatusChanged(object? sender, VehicleState.AlarmStatuses alarmStatus)
    {
        if (alarmStatus == VehicleState.AlarmStatuses.Real)
        {
            _AlarmContinueTimer.Start();
        }
        else
        {
            _AlarmContinueTimer.Stop();
        }

        SetStatusTimerInterval();
    }

    /// <summary>
    /// A job change can move the status period between the app-tracking, detail and standard tiers.
    /// </summary>
    void JobState_CurrentJobChanged(object? sender, JobState.JobChangeData jobChangeData)
    {
        SetStatusTimerInterval();
    }

    /// <summary>
    /// Keeps a running maximum that SendStatusReport converts to km/h and then resets.
    /// </summary>
    void Location_LocationChanged(object? sender, LocationData location)
    {
        MaxSpeedSinceLastStatusReport_MetersPerSecond = Math.Max(MaxSpeedSinceLastStatusReport_MetersPerSecond, location.GpsLocation.Speed_mps);
    }

    /// <summary>
    /// Any OS network change triggers an immediate link check instead of waiting for the 10 s poll.
    /// </summary>
    void Connectivity_ConnectivityChanged(object? sender, ConnectivityChangedEventArgs e) => CheckBaseConnectivityAsync();

    /// <summary>
    /// Setting both arm times to MinValue makes both latencies huge, so the check that follows
    /// reports the link as down. It stays down until an ack or packet arrives: a send does not
    /// re-arm it, because MinValue is never later than now.
    /// </summary>
    public void TripBaseConnectivityWatchdog()
    {
        _GprsLayerWatchdogSet_Utc = DateTime.MinValue;
        _AppLayerWatchdogSet_Utc = DateTime.MinValue;

        CheckBaseConnectivityAsync();
    }

    /// <summary>
    /// Only generates a key pair. Nothing uses it until TryCommitAESKeys installs it.
    /// </summary>
    public (byte[] Iv, byte[] Key) GenerateNewAESKeys() => AESCypher.GenerateNewKeys(AESKeySize.Bits256);

    /// <summary>
    /// Builds a cypher from the supplied key and IV, and marks the keys synced only if construction
    /// does not throw. On failure, the previous cypher and flag stay as they were and the exception
    /// is logged.
    /// </summary>
    public bool TryCommitAESKeys(byte[] key, byte[] iv)
    {
        var isSuccess = false;
        try
        {
            _AESCypher = new AESCypher(AESKeySize.Bits256, key, iv);
            _AreEncryptionKeysSynced = true;
            isSuccess = true;
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Error on commit AES keys", ex);
        }
        return isSuccess;
    }

    public string Encrypt(string plaintext) => _AESCypher.Encrypt(plaintext);

    /// <summary>
    /// Connects first and does nothing else if that fails. On success it trips the watchdogs,
    /// reserves a sequence number and stores a changed asset id. A changed endpoint is either saved
    /// now, or parked in _CandidateSocketEndpoint until a VALIDATE_VEHICLE_RESPONSE with the same
    /// number arrives within 60 s. The validate request goes out with that number and zero retries,
    /// so it stays queued only until a reply or the next resend tick removes it.
    /// </summary>
    public async Task<bool> TrySetSocketEndpointAsync(
        string address,
        ushort port,
        uint assetId,
        bool requireVehicleValidateResponseBeforeSaving)
    {
        bool succeeded = TryGetUdpSocket(out var udpSocket) && await udpSocket.TryConnect(address, port);
        if (succeeded)
        {
            TripBaseConnectivityWatchdog();

            // Taken here rather than inside the send, so the same number can be stored with the
            // candidate endpoint and matched against the response.
            var sequenceNumber = GenerateInboundSequenceNumber();

            if (assetId != AppState.StorageSecure.AssetId)
            {
                Logger.LogWarning(EventName, $"AssetIdChanged, {AppState.StorageSecure.AssetId} -> {assetId}");

                AppState.StorageSecure.AssetId = assetId;
            }

            // If the endpoint has changed then let the server know about the change and
            // wait for its acknowledgement before telling anything else about the new endpoint
            if (address != AppState.StorageSecure.DispatchServerUri || port != AppState.StorageSecure.DispatchServerPort)
            {
                // Store the new endpoint - it will be persisted after the validate response has been received
                if (requireVehicleValidateResponseBeforeSaving)
                {
                    _CandidateSocketEndpoint = (DateTime.UtcNow, sequenceNumber, address, port);
                }
                else
                {
                    AppState.StorageSecure.DispatchServerUri = address;
                    AppState.StorageSecure.DispatchServerPort = port;
                }
            }

            SendValidateVehicleRequest(assetId, sequenceNumber);
        }

        return succeeded;
    }

    /// <summary>
    /// Uses the caller's sequence number directly, skipping the priority mapping, with no retries
    /// and response id 0.
    /// </summary>
    void SendValidateVehicleRequest(uint assetId, int inboundSequenceNumber)
    {
        var payload = PacketFactory.Instance.PreparePacket(new ValidateVehicle()
        {
            AssetId = assetId,
        });
        SendInboundPacket(MessageType.VALIDATE_VEHICLE, payload.ToByte(), inboundSequenceNumber, 0, 0);
    }

    /// <summary>
    /// The city id is assigned before the bytes are parsed. The parsed roster then replaces the
    /// vehicle's current one; the ROSTER handler also stores the raw bytes.
    /// </summary>
    public void ApplyRoster(byte[] data)
    {
        var roster = PacketFactory.Instance.CreatePacket<Roster>();
        roster.CityId = AppState.Vehicle.CityId;
        roster.Parse(data);

        AppState.Vehicle.CurrentRoster = roster;
    }

    /// <summary>
    /// Sends one config request that skips the compression-code module, then restarts the
    /// two-hourly timer after eight minutes on a background task. Calling again within those eight
    /// minutes queues another delayed restart.
    /// </summary>
    public void ResetConfigUpdateTimer()
    {
        // Stop the current timer from trying to start again, whilst it will only be fired once, it will prevent from sending. Restart after a delay
        _ConfigUpdateTimer.Stop();
        SendConfigRequest(VehicleModuleType.Undefined, true);
        Task.Run(async () =>
        {
            await Task.Delay(_CompressionCoadeUpdateDelay_ms);
            _ConfigUpdateTimer.Start(false, false);
        });
    }

    /// <summary>
    /// Converts seconds to milliseconds, so 30 becomes 30000. Each period the timer then sends a
    /// GPRS ack with sequence 0.
    /// </summary>
    public void StartKeepSocketAliveTimer(int period_s)
    {
        _KeepSocketAliveTimer.Period_ms = period_s * 1000;
        _KeepSocketAliveTimer.Start(false, false);
    }

    /// <summary>
    /// Returns the inbound sequence number of the logon so callers can correlate it, or 0 when
    /// nothing was sent. Tripping the watchdog first makes the link read as down until the base
    /// answers. The PIN is remembered so LOGON_CONFIRM can pass it on.
    /// </summary>
    public int SendLogonRequest(int driverNumber, int driverPIN, ResendPriority resendPriority)
    {
        TripBaseConnectivityWatchdog();

        // If there is a logoff packet already in the queue that hasn't been accepted, then we should
        // remove it, otherwise we could end up logging straight off again.
        // Since only one logoff packet should ever be in the queue, 
        RemoveResendMessage(MessageType.LOGOFF);

        var payload = PacketFactory.Instance.PreparePacket(new LogonRequest()
        {
            DriverNumber = driverNumber,
            DriverPIN = driverPIN,
            AssetId = AppState.StorageSecure.AssetId,
            LanguageString = AppState.Language.Culture.ToString(),
            DriverShiftGuidString = AppState.Storage.DriverShiftId.ToString(),
        });

        // Stored before sending, so a confirm that arrives right after the send still finds it.
        SessionPINs[driverNumber] = driverPIN;

        return SendInboundPacket(MessageType.LOGON, payload.ToByte(), resendPriority);
    }

    /// <summary>
    /// A press within 1200 ms of the last accepted one is dropped without feedback. Otherwise a
    /// standard-priority HOLD_REQUEST goes out; its acknowledgement zeroes HoldTimeRemaining if the
    /// vehicle is already on hold.
    /// </summary>
    public void SendOnHoldRequest(bool holdOn)
    {
        // Don't allow OnHold requests more frequently than 1.2 seconds to allow the driver to spam the button before the dialog hides.
        var now = DateTime.UtcNow;

        if ((now - _LastOnHoldRequestUtc).TotalMilliseconds > 1200) // Last OnHold response message was 860ms after button was pressed.
        {
            _LastOnHoldRequestUtc = now;

            var payload = PacketFactory.Instance.CreatePacket<HoldRequest>();
            payload.HoldOn = holdOn;

            SendInboundPacket(MessageType.HOLD_REQUEST, payload.ToByte(), ResendPriority.Standard);
        }
    }

    /// <summary>
    /// Auxiliary types are suppressed entirely under DoNotSendAuxillaryReports. A report is flagged
    /// PersistToDataBase when it is auxiliary, when the countdown runs out, or during a real alarm,
    /// and each flagged report reloads the countdown from the on-job or vacant setting. Status
    /// reports are sent with no resend priority, so they are never queued for retry.
    /// </summary>
    public void SendStatusReport(MessageType messageType = MessageType.STATUS_REPORT)
    {
        // Don't sent auxillary reports when loadbalancing requested
        var isAuxillaryReport = false;

        if (messageType is MessageType.STOLEN_REPORT or MessageType.STUCK_IN_PLOT_REPORT or MessageType.DEVICE_ERROR_REPORT)
        {
            if (AppState.Vehicle.LoadManagementControlFlags.DoNotSendAuxillaryReports)
            {
                return;
            }

            isAuxillaryReport = true;
        }

        // Cater for status reporting being manually turned off completely on the base
        if (--PersistStatusReportCountDown <= 0)
        {
            isAuxillaryReport = true;
        }

        if (AppState.Vehicle.IsRealAlarmTriggered)
        {
            isAuxillaryReport = true;
        }

        if (isAuxillaryReport)
        {
            if (AppState.Jobs.IsOnJob)
            {
                PersistStatusReportCountDown = AppState.ConfigModules.VehicleSettings.TrackingSettings.SaveEveryXReportsWhileOnJob;
            }
            else
            {
                PersistStatusReportCountDown = AppState.ConfigModules.VehicleSettings.TrackingSettings.SaveEveryXReportsWhileVacant;
            }
        }

        var odometer = AppState.Location.OdometerMeters;
        // Meters since the last counted report, truncated and capped at 255 to fit the byte field:
        // 100.7 m gives 100, and 400 m gives 255.
        var distanceSinceLastReport_meters = (byte)Math.Min(odometer - _LastStatusReportOdometerReading, byte.MaxValue);

        // The stored reading only advances when at least one whole meter was reported, so
        // sub-meter movement accumulates. For example, 0.6 m now and another 0.6 m next time
        // reports 1 m on the second report.
        if (_LastStatusReportOdometerReading == 0 || distanceSinceLastReport_meters > 0)
        {
            _LastStatusReportOdometerReading = odometer;
        }

        // Converts m/s to km/h: 12.5 m/s * 3.6 = 45. The maximum is then zeroed so the next report
        // covers only the next interval.
        var maxSpeedSinceLastReportKph = (byte)(MaxSpeedSinceLastStatusReport_MetersPerSecond * 3.6);
        MaxSpeedSinceLastStatusReport_MetersPerSecond = 0;

        var utcNow = DateTime.UtcNow;
        var payload = PacketFactory.Instance.PreparePacket(new StatusReport()
        {
            ClockHour = utcNow.Hour,
            ClockMinute = utcNow.Minute,
            ClockSecond = utcNow.Second,
            MaxSpeedSinceLastReport_kph = maxSpeedSinceLastReportKph,
            DistanceSinceLastReport_km = distanceSinceLastReport_meters,
            PersistToDataBase = isAuxillaryReport
        });

        // int.MinValue marks that no job has been dispatched. Otherwise the last dispatched job's
        // index and status ride along with a count of 1.
        if (AppState.Jobs.LastDispatchedJob.JobIndex > int.MinValue)
        {
            payload.JobCount = 1;
            payload.JobIndex = AppState.Jobs.LastDispatchedJob.JobIndex;
            payload.JobStatus = AppState.Jobs.LastDispatchedJob.JobStatus;
        }

        // Sent with no priority, so it gets sequence 0, is never retried and does not arm the
        // app-layer watchdog.
        SendInboundPacket(messageType, payload.ToByte(), ResendPriority.None);

        // Can't change the StatusTimerInterval on these "unsolicited" Status Reports - it breaks the existing StatusTimerInterval logic!!!
        if (messageType != MessageType.STATUS_REPORT)
        {
            SetStatusTimerInterval();
        }
    }

    /// <summary>
    /// Empties the reassembly buffer that the CONFIG_SET handler fills, so the answer to this
    /// request is assembled from scratch. With no module requested, every known module version is
    /// listed; otherwise only the matching one, so an unknown module yields an empty request. The
    /// compression-code module is skipped when asked.
    /// </summary>
    public void SendConfigRequest(VehicleModuleType requestedModuleType = VehicleModuleType.Undefined, bool excludeCompressionCodes = false)
    {
        ConfigBuffer.Reset();

        var payload = PacketFactory.Instance.CreatePacket<ConfigRequest>();

        foreach (var pair in AppState.ConfigModules.ModuleVersions)
        {
            if (excludeCompressionCodes && pair.Key == VehicleModuleType.CompressionCodeFile)
            {
                continue;
            }

            if (requestedModuleType == VehicleModuleType.Undefined || pair.Key == requestedModuleType)
            {
                payload.AddConfigRequest(new VehicleConfig
                {
                    ConfigType = pair.Key,
                    VersionNumber = pair.Value.VersionNumber
                });
            }
        }

        SendInboundPacket(MessageType.CONFIG_REQUEST, payload.ToByte(), ResendPriority.None);

        string analyticsMsg =
            requestedModuleType == VehicleModuleType.Undefined
            ? "Sending base all the current module version"
            : $"Requesting updates on {requestedModuleType.ToString()}";

        AppState.AppAnalytics.Report(MessageType.CONFIG_REQUEST, analyticsMsg);
    }

    /// <summary>
    /// Reports the stored version of a single module. Module types that are not in ModuleVersions
    /// send nothing.
    /// </summary>
    public void SendModuleVersion(VehicleModuleType moduleType)
    {
        if (AppState.ConfigModules.ModuleVersions.ContainsKey(moduleType))
        {
            var moduleVersionData = AppState.ConfigModules.ModuleVersions[moduleType];

            var payload = PacketFactory.Instance.CreatePacket<ConfigRequest>();

            payload.AddConfigRequest(new VehicleConfig
            {
                ConfigType = moduleType,
                VersionNumber = moduleVersionData.VersionNumber
            });

            SendInboundPacket(MessageType.CONFIG_REQUEST, payload.ToByte(), ResendPriority.None);
        }
    }

    /// <summary>
    /// Drops any queued LOGON first, mirroring SendLogonRequest dropping LOGOFF, so a retry of the
    /// opposite request cannot undo this one. Shift distances become whole kilometres by
    /// truncation, so 2599 m gives 2. It is sent as important, so it retries up to three times the
    /// standard count.
    /// </summary>
    public void SendLogoffRequest(string reason = "")
    {
        RemoveResendMessage(MessageType.LOGON);

        var payload = PacketFactory.Instance.PreparePacket(new LogoffRequest()
        {
            Jobs = AppState.Jobs.CurrentShiftCompletedJobs.Count,

            RankPlots = 0,
            AreaPlots = 0,

            PmrTransmissions = 73,
            PmrRetries = 6,

            GprsTransmissions = 54,
            GprsRetries = 3,

            KmsAvailablePlotted = (int)(AppState.Location.ShiftAvailablePlottedMeters / 1000),
            KmsNotAvailable = (int)(AppState.Location.ShiftNotAvailableMeters / 1000),
            KmsOnWayToJob = (int)(AppState.Location.ShiftOnWayToJobMeters / 1000),
            KmsTravelEngaged = (int)(AppState.Location.ShiftTravelEngagedMeters / 1000),

            PenaltyTimeRemaining_minutes = AppState.Vehicle.PenaltyTimeRemaining_minutes,

            Reason = reason
        });
        SendInboundPacket(MessageType.LOGOFF, payload.ToByte(), ResendPriority.Important);
    }

    /// <summary>
    /// Answers a JOB_PACKET with the offer status and the distance to pickup. It is sent standard,
    /// with its own sequence number and retries.
    /// </summary>
    public void SendJobMessageAcknowledge(int sequenceNumber, int jobIndex, JobStatusType jobStatus, int distanceFromJobMeters)
    {
        var payload = PacketFactory.Instance.PreparePacket(new JobMessageAcknowledge
        {
            JobIndex = jobIndex,
            JobStatus = jobStatus,
            DistanceFromJobMeters = distanceFromJobMeters
        });
        SendInboundPacket(MessageType.JOB_MSG_ACKNOWLEDGE, payload.ToByte(), ResendPriority.Standard);
    }

    /// <summary>
    /// The ETA is set only when supplied and not DateTime's default; otherwise the packet keeps its
    /// own default. The job index goes in as the inbound packet's response id.
    /// </summary>
    public void SendJobAccept(int jobIndex, int distanceFromJobMeters, DistanceCalculationMethod distanceCalculationMethod, DateTime? Eta_Utc = null)
    {
        var payload = PacketFactory.Instance.CreatePacket<JobAccept>();

        payload.IndexNumber = jobIndex;
        payload.DistanceFromJobMeters = distanceFromJobMeters;
        if (Eta_Utc.HasValue && Eta_Utc != default(DateTime))
        {
            payload.ETAUTCDateTime = Eta_Utc.Value;
        }
        payload.DistanceCalculationMethod = (byte)distanceCalculationMethod;
        SendInboundPacket(MessageType.JOB_ACCEPT, payload.ToByte(), ResendPriority.Important, jobIndex);
    }

    /// <summary>
    /// Important priority, with the job index as response id.
    /// </summary>
    public void SendJobReject(int jobIndex, int distanceFromJobMeters, DistanceCalculationMethod distanceCalculationMethod, bool isAutomaticReject)
    {
        var payload = PacketFactory.Instance.CreatePacket<JobReject>();

        payload.IndexNumber = jobIndex;
        payload.DistanceFromJobMeters = distanceFromJobMeters;
        payload.IsAutomaticReject = isAutomaticReject;
        payload.DistanceCalculationMethod = (byte)distanceCalculationMethod;
        SendInboundPacket(MessageType.JOB_REJECT, payload.ToByte(), ResendPriority.Important, jobIndex);
    }

    /// <summary>
    /// Important priority, with the job index as response id. TryValidateRequestedPinJob also sends
    /// this when a bridge rejects a job.
    /// </summary>
    public void SendJobNotSuitableRequest(int jobIndex, JobNotSuitableRequest.NotSuitableReasonType notSuitableReason)
    {
        var payload = PacketFactory.Instance.CreatePacket<JobNotSuitableRequest>();
        payload.JobIndex = jobIndex;
        payload.NotSuitableReason = notSuitableReason;

        SendInboundPacket(MessageType.NOT_SUITABLE, payload.ToByte(), ResendPriority.Important, jobIndex);
    }

    /// <summary>
    /// Sends the chosen response, then saves a local copy to the sent-to-base folder. The copy is
    /// prefixed with the local time and a blank line.
    /// </summary>
    public void SendInteractiveMessageResponse(MessagePacket.MessageResponse messageResponse)
    {
        var payload = PacketFactory.Instance.CreatePacket<InteractiveMessageRequest>();
        payload.MessageID = messageResponse.MessageID;
        payload.ResponseID = messageResponse.ResponseID;
        SendInboundPacket(MessageType.INTERACTIVE_MSG_RESPONSE, payload.ToByte(), ResendPriority.Standard, messageResponse.MessageID);

        var messageText = DateTime.Now.ToString("d-MMM HH:mm") + "\n\n" + $"{messageResponse.ResponseText}";
        var messageData = new MessageData("", messageText, true)
        {
            IsFromVehicle = true,
            MessageFolder = AppState.Language.Message_to_base
        };
        AppState.Messages.SaveSentMessage(messageData);
    }

    /// <summary>
    /// Same send-then-save pattern as SendInteractiveMessageResponse. The saved text is the node's
    /// message text followed by any extra data, and an analytics event records the send.
    /// </summary>
    public void SendVehicleInitiatedMessage(VIMNode message, string? messageData = null)
    {
        var messageID = message.NodeID;
        var messageTitle = message.MessageText;
        var payload = PacketFactory.Instance.CreatePacket<VehicleInitiatedMessage>();
        payload.MessageID = messageID;
        payload.MessageData = messageData;

        SendInboundPacket(MessageType.VEHICLE_INITIATED_MESSAGE, payload.ToByte(), ResendPriority.Standard, messageID);

        var messageText = DateTime.Now.ToString("d-MMM HH:mm") + "\n\n" + $"{messageTitle} {messageData}";
        AppState.AppAnalytics.Report(AppAnalyticsEvent.SendMessage, DateTime.Now, messageTitle);

        var messageContent = new MessageData("", messageText, true)
        {
            IsFromVehicle = true,
            MessageFolder = AppState.Language.Message_to_base
        };

        AppState.Messages.SaveSentMessage(messageContent);
    }

    /// <summary>
    /// A cancel is a query with the reason in queryId, job 0 and cancelVoiceRequest set. It always
    /// goes out and clears the outstanding-query flag.
    /// </summary>
    public void SendCancelQuery(int reason = 0)
    {
        SendQuery(reason, 0, 0, 0, true);
    }

    /// <summary>
    /// Only one voice query may be outstanding: a new one is dropped while HasOutstandingQuery is
    /// set, and otherwise sets it. The flag is cleared by a cancel here, by GOTO_VOICE with call
    /// details, by GOTO_DATA and by RESET_VACANT. iOS advertises the default audio channel and
    /// other platforms VoIP. A sent-message copy is saved only when the id resolves to a configured
    /// reason.
    /// </summary>
    public void SendQuery(int queryId, int jobIndex, int timeWaiting = 0, int jobLegIndex = 0, bool cancelVoiceRequest = false, bool highPriority = false)
    {
        var isRequestRequired = true;
        if (!cancelVoiceRequest)
        {
            if (AppState.Vehicle.HasOutstandingQuery)
            {
                isRequestRequired = false;
            }
            else
            {
                AppState.Vehicle.HasOutstandingQuery = true;
            }
        }
        else
        {
            AppState.Vehicle.HasOutstandingQuery = false;
        }

        if (isRequestRequired)
        {
            var payload = PacketFactory.Instance.PreparePacket(new QueryRequest
            {
                VoiceRequest_Reason = queryId,
                JobIndex = jobIndex,
                CancelVoiceRequest = cancelVoiceRequest,
                HighPriority = highPriority,
                JobLegIndex = jobLegIndex,
                TimeWaiting = timeWaiting,
                SupportedAudioChannel = GlobalState.IsiOS ? SupportedAudioChannelType.Default : SupportedAudioChannelType.Voip,
            });

            SendInboundPacket(MessageType.REQUEST_VOICE, payload.ToByte(), ResendPriority.Standard);
            AppState.AppAnalytics.Report(AppAnalyticsEvent.TripIssues, queryId, jobIndex, jobLegIndex, timeWaiting, highPriority, cancelVoiceRequest);

            if (AppState.ConfigModules.QuerySettings.TryGetQueryReason(queryId, out var reason))
            {
                var messageText = DateTime.Now.ToString("d-MMM HH:mm") + "\n\n" + $"{reason.MessageText}";


                var messageContent = new MessageData("", messageText, true)
                {
                    IsFromVehicle = true,
                    MessageFolder = AppState.Language.Query
                };

                AppState.Messages.SaveSentMessage(messageContent);

            }
        }
    }

    /// <summary>
    /// Marks a real alarm before sending, so status-interval logic and the receive handlers see it.
    /// Critical priority gives int.MaxValue retries, so the packet is resent every interval until
    /// acknowledged. Without a logged-on user, the audio channel is forced to the default. The
    /// payload is kept for continuation requests.
    /// </summary>
    public void SendAlarmRequest(bool isAlarmContinue, bool isExternalTrigger)
    {
        AppState.Vehicle.IsRealAlarmTriggered = true;

        var payload = PacketFactory.Instance.PreparePacket(new AlarmRequest());
        payload.IsAlarmContinue = isAlarmContinue;
        payload.IsExternalTrigger = isExternalTrigger;

        if (!AppState.HasUserLoggedOn)
        {
            payload.SupportedAudioChannel = SupportedAudioChannelType.Default;
        }

        _LatestAlarmRequest = payload;

        SendInboundPacket(MessageType.STATUS_GPS_ALARM, payload.ToByte(), ResendPriority.Critical);
    }

    /// <summary>
    /// Sent once with no retries and never queued. The job index travels as the response id.
    /// </summary>
    public void SendManualCoverRequest(int jobIndex)
    {
        var payload = PacketFactory.Instance.CreatePacket<GPSManCoverRequest>();
        payload.JobIndex = jobIndex;

        SendInboundPacket(MessageType.GPS_MANCOVER_RESPONSE, payload.ToByte(), ResendPriority.None, jobIndex);
    }

    /// <summary>
    /// Standard priority, with the booking number taken from the job index and that index as
    /// response id.
    /// </summary>
    public void SendAdvanceBookingRequest(int jobIndex)
    {
        var payload = PacketFactory.Instance.CreatePacket<AdvanceBookingRequest>();
        payload.BookingNumber = jobIndex;

        SendInboundPacket(MessageType.ADVANCE_BOOKING_REQUEST, payload.ToByte(), ResendPriority.Standard, jobIndex);
    }

    /// <summary>
    /// Standard priority. The estimate argument is not placed in the packet here.
    /// </summary>
    public void SendAutoCoverRequest(int jobIndex, int estimatedTimeToPickup_s = 0)
    {
        var payload = PacketFactory.Instance.CreatePacket<GPSAutoCoverRequest>();
        payload.JobIndex = jobIndex;

        SendInboundPacket(MessageType.GPS_AUTOCOVER_RESPONSE, payload.ToByte(), ResendPriority.Standard, jobIndex);
    }

    /// <summary>
    /// Sent once with no retries, for the job index named in the request.
    /// </summary>
    public void SendFastestFingerFirstRequest(int jobIndex)
    {
        var payload = PacketFactory.Instance.CreatePacket<GPSDispatchRingRequest>();
        payload.JobIndex = jobIndex;

        SendInboundPacket(MessageType.GPS_DISPATCH_RING_REQUEST, payload.ToByte(), ResendPriority.None, jobIndex);
    }

    /// <summary>
    /// Logged and sent once without retries. The answer arrives as GPS_MULTI_STATISTICS or its
    /// extended variant.
    /// </summary>
    public void SendStatisticsRequest(int areaNumber, StatisticsRequestFlag statRequestFlag)
    {
        var payload = PacketFactory.Instance.CreatePacket<StatisticsRequest>();
        payload.Flags = statRequestFlag;
        payload.AreaNumber = areaNumber;

        Logger.LogInformation(EventName, $"Statistic request for area: {areaNumber}");

        SendInboundPacket(MessageType.STATISTICS_REQUEST, payload.ToByte(), ResendPriority.None);
    }

    /// <summary>
    /// The caller builds the whole payload; this only sends it with standard retries. The answer
    /// arrives as CARD_SWIPE_RESPONSE.
    /// </summary>
    public void SendCardSwipeValidateRequest(CardSwipeValidate payload)
    {
        SendInboundPacket(MessageType.CARD_SWIPE_VALIDATE, payload.ToByte(), ResendPriority.Standard);
    }

    /// <summary>
    /// Distances are odometer differences truncated to whole meters: one since the last meter-off,
    /// one since the job was received. The meter device's start time is preferred over the app's
    /// meter-on time, and either is converted to UTC. It is sent as important with the job index as
    /// response id; the acknowledgement hands that id to HandleMeterOnResponse.
    /// </summary>
    public void SendMeterOnDispatch(JobData jobData)
    {
        var payload = PacketFactory.Instance.PreparePacket(new MeterOnRequest
        {
            IndexNumber = jobData.JobIndex,
            StreetHailReference = 0,
            DistanceSinceLastMeterOff_Meters = (int)(AppState.Location.OdometerMeters - AppState.Jobs.OdometerLastMeterOff_Meters),
            MaxSpeedSinceLastMeterOff_KilometersPerHour = (int)AppState.Jobs.MaxSpeedSinceLastMeterOff_KilometersPerHour,
            DistanceToPickup_Meters = (int)(AppState.Location.OdometerMeters - jobData.JobReceivedOdometerMeters),
            TimeToPickup_Seconds = jobData.TimeToPickup_Seconds,
            MeterOffWaitTime_Seconds = jobData.WaitTimeWithMeterOff_Seconds,
            TariffNumber = jobData.TariffNumber,
            IsDriverFixedPriceJob = jobData.IsDriverFixedPrice,
            IsLostOrNoMeterOn = jobData.IsLostOrNoMeterOn,
            IsSoftMeterJob = jobData.MeterStartMethod == MeterStartType.InApp,
            MeterOnDateTime = (jobData.MeterStartedDateTime ?? jobData.MeterOnDateTime).ToUniversalTime(),
            SoftmeterTariffId = jobData.TariffId
        });
        SendInboundPacket(MessageType.JOB_METER_ON, payload.ToByte(), ResendPriority.Important, (int)jobData.JobIndex);
    }



    /// <summary>
    /// -1 is the sentinel for keeping the value TripAlert's constructor gave the field; any other
    /// value overwrites it.
    /// </summary>
    public void SendTripAlert(JobData jobData, TripAlert.TripAlertReason reason, short seconds = -1, short distanceMeters = -1)
    {
        var payload = new TripAlert((short)jobData.JobIndex, reason);

        if (seconds != -1)
        {
            payload.timeSeconds = seconds;
        }

        if (distanceMeters != -1)
        {
            payload.distanceMeters = distanceMeters;
        }
        SendInboundPacket(MessageType.TRIP_ALERT, payload.ToByte(), ResendPriority.Important, (int)jobData.JobIndex);
    }

    /// <summary>
    /// Street hails are not sent at all under DoNotSendStreetHailEvents. Index 0 plus the hail
    /// reference identify the trip instead of a job, and the pickup fields are zero. No response id
    /// is passed, so the acknowledgement calls HandleMeterOnResponse with 0.
    /// </summary>
    public void SendMeterOnStreetHail(JobData streetHail)
    {
        if (AppState.Vehicle.LoadManagementControlFlags.DoNotSendStreetHailEvents)
        {
            return;
        }

        var payload = PacketFactory.Instance.PreparePacket(new MeterOnRequest
        {
            IndexNumber = 0,
            StreetHailReference = streetHail.StreetHailRef,
            DistanceSinceLastMeterOff_Meters = (int)(AppState.Location.OdometerMeters - AppState.Jobs.OdometerLastMeterOff_Meters),
            MaxSpeedSinceLastMeterOff_KilometersPerHour = (int)AppState.Jobs.MaxSpeedSinceLastMeterOff_KilometersPerHour,
            DistanceToPickup_Meters = 0,
            TimeToPickup_Seconds = 0,
            MeterOffWaitTime_Seconds = 0,
            TariffNumber = streetHail.TariffNumber,
            IsDriverFixedPriceJob = streetHail.IsDriverFixedPrice,
            IsLostOrNoMeterOn = streetHail.IsLostOrNoMeterOn,
            IsSoftMeterJob = streetHail.MeterStartMethod == MeterStartType.InApp,
            MeterOnDateTime = (streetHail.MeterStartedDateTime ?? streetHail.MeterOnDateTime).ToUniversalTime(),
            SoftmeterTariffId = streetHail.TariffId
        });

        SendInboundPacket(MessageType.JOB_METER_ON, payload.ToByte(), ResendPriority.Important);
    }

    /// <summary>
    /// A null job sends nothing, and street hails are suppressed under the same load-management
    /// flag as meter-on. Any exception while building or sending passes the job index to
    /// MoveOfflineJobToCompleted and is logged, not rethrown.
    /// </summary>
    public void SendMeterOffRequest(JobData? jobData)
    {
        if (jobData != null)
        {
            if (jobData.IsStreetHail && AppState.Vehicle.LoadManagementControlFlags.DoNotSendStreetHailEvents)
            {
                return;
            }

            try
            {
                var cardSwipes = jobData.GetPaymentCardSwipes();

                // Multi-hire jobs report the actual fare, and others the normal fare. The
                // max-extras offset is the number of seconds from meter-on to when extras peaked,
                // or 0 if that moment is not later: meter on at 10:00:00 with the peak at 10:05:30
                // gives 330.
                var payload = PacketFactory.Instance.PreparePacket(new MeterOffRequest
                {
                    IndexNumber = jobData.JobIndex,
                    DurationOfJobSeconds = jobData.JobDurationSeconds,
                    DistanceOfJobMeters = (int)jobData.JobDistanceMeters,
                    CardSwipes = cardSwipes,
                    MaxTravelSpeed = (int)AppState.Jobs.MaxSpeedSinceLastMeterOn_KilometersPerHour,
                    WaitingTimeMeterOn = jobData.WaitTimeWithMeterOn_Seconds,
                    Fare = jobData.IsMultiHire ? jobData.ActualFareCents : jobData.FareCents,
                    Extras = jobData.ExtrasCents,
                    Tolls = jobData.TollCents,
                    Tips = jobData.TipTotalCents,
                    Discount = jobData.DiscountCents,
                    Promotion = jobData.PromotionCents,
                    CreditCardProcessingFee = jobData.CardFeesTotalCents,
                    TariffNumber = jobData.TariffNumber,
                    SoftmeterTariffId = jobData.TariffId,
                    ItemisedLevies = jobData.ItemisedLevies,
                    ItemisedExtras = jobData.ItemisedExtras,
                    ItemisedTolls = jobData.ItemisedTolls,
                    MaximumExtrasCents = (int)jobData.MaximumExtrasCents,
                    MaximumExtrasTimeSinceMeterOnSecs = jobData.MaximumExtrasDateTime > jobData.MeterOnDateTime
                        ? (int)((jobData.MaximumExtrasDateTime - jobData.MeterOnDateTime).TotalSeconds)
                        : 0,
                    Flagfall = jobData.FlagFallCents,
                    PromotionCode = jobData.HasPromotionCode ? jobData.PromotionCode : "",
                    PromotionCodeUserEmail = jobData.PromotionCodeUserEmail,
                    Levies = jobData.LeviesCents,
                    MeterOffDateTime = (jobData.MeterClearedDateTime ?? jobData.MeterOffDateTime).ToUniversalTime(),
                    MeterTripID = jobData.MeterTripID,
                    IsLostOrNoMeterOff = jobData.IsLostOrNoMeterOff,
                    IsNoShowCharge = jobData.IsNoShowMeterFareCharge,
                    BaseAssignedAccountHasBeenRemoved = jobData.BaseAssignedAccountHasBeenRemoved,
                    IsMultiHireJob = jobData.IsMultiHire
                });

                // A POC template is appended with the multi-hire actual fare, or 0 for other jobs.
                // The flag tells the base a PRICE_ON_COMPLETION packet follows.
                if (jobData.HasPOCTemplate)
                {
                    payload.AddPriceOnCompletion(jobData.POCTemplate, jobData.IsMultiHire ? jobData.ActualFare : 0);
                    payload.POCMessageToFollow = true;
                }

                SendInboundPacket(MessageType.JOB_METER_OFF, payload.ToByte(), ResendPriority.Important, (int)jobData.JobIndex);
            }
            catch (Exception ex)
            {
                AppState.Jobs.MoveOfflineJobToCompleted(jobData.JobIndex);
                Logger.LogException(EventName, "SendMeterOffRequest", ex);
            }
        }
    }

    /// <summary>
    /// Sends the loaded POC template module version, or 0 if none is loaded. Convert.ToInt64 throws
    /// on a non-numeric job number; the catch then moves the job to completed, as
    /// SendMeterOffRequest does.
    /// </summary>
    public void SendPriceOnCompletion(JobData jobData)
    {
        try
        {
            var moduleVersion = 0;

            if (AppState.ConfigModules.ModuleVersions.TryGetValue(VehicleModuleType.POCTemplates, out var config))
            {
                moduleVersion = (int)config.VersionNumber;
            }

            var payload = PacketFactory.Instance.PreparePacket(new PriceOnCompletion()
            {
                JobIndex = jobData.JobIndex,
                BookingID = Convert.ToInt64(jobData.JobPacket.JobNumber),
                ModuleVersion = moduleVersion,
                TemplateState = jobData.POCTemplateStateXml
            });

            SendInboundPacket(MessageType.PRICE_ON_COMPLETION, payload.ToByte(), ResendPriority.Important, (int)jobData.JobIndex);
        }
        catch (Exception ex)
        {
            AppState.Jobs.MoveOfflineJobToCompleted(jobData.JobIndex);
            Logger.LogException(EventName, "SendPriceOnCompletionRequest", ex);
        }
    }
    public void SendMeterTripDetails(JobData jobData)
    {
        var meterTripDetailsJson = JsonConvert.SerializeObject(jobData.MeterTripDetails);

        Encoding.UTF8.GetBytes(meterTripDetailsJson);
    }

    /// <summary>
    /// Each call-out kind goes out only if the leg enables it and the caller's flags include it. If
    /// none survive, nothing is sent and the leg is not marked. The distance is clamped to
    /// int.MaxValue before truncation.
    /// </summary>
    public void SendOnApproachRequest(int jobIndex, double metersToLeg, JobLocation jobLocation, CallOutType callOutType)
    {
        var payload = PacketFactory.Instance.PreparePacket(new OnApproachRequest
        {
            JobIndex = jobIndex,
            MetersToLeg = (int)Math.Min(metersToLeg, int.MaxValue),
            LegIndex = jobLocation.JobLegIndex,
            CCO = jobLocation.CCO && Convert.ToBoolean(callOutType & CallOutType.CCO),
            COA = jobLocation.COA && Convert.ToBoolean(callOutType & CallOutType.COA),
            MOA = jobLocation.MOA && Convert.ToBoolean(callOutType & CallOutType.MOA)
        });

        if (payload.MOA || payload.COA || payload.CCO)
        {
            jobLocation.OnApproachMessageSent = true;

            SendInboundPacket(MessageType.ON_APPROACH, payload.ToByte(), ResendPriority.Standard);
        }
    }

    /// <summary>
    /// Sends a version info packet as PacketFactory creates it, once and without retries.
    /// </summary>
    public void SendVersionInfo()
    {
        var payload = PacketFactory.Instance.CreatePacket<VersionInfoRequest>();
        SendInboundPacket(MessageType.VERSION_INFO, payload.ToByte(), ResendPriority.None);
    }

    /// <summary>
    /// Reports a change in the payment-terminal link as an event notification, sent once without
    /// retries.
    /// </summary>
    public void SendPaymentTerminalConnectionEvent(bool isConnected)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = EventNotification.EventType.PaymentTerminalConnection;
        payload.NotificationAction = isConnected ? EventNotification.ActionType.Connected : EventNotification.ActionType.Disconnected;
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.None);
    }

    /// <summary>
    /// Same as the payment-terminal event, but for the meter link.
    /// </summary>
    public void SendMeterConnectionEvent(bool isConnected)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = EventNotification.EventType.MeterConnection;
        payload.NotificationAction = isConnected ? EventNotification.ActionType.Connected : EventNotification.ActionType.Disconnected;
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.None);
    }

    /// <summary>
    /// ObjectID packs the service-area file version into the high 16 bits and the area, as unsigned
    /// 16 bits, into the low bits. Version 5 with area 12 gives 5 * 65536 + 12 = 327692, and area
    /// -1 becomes 65535. Versions of 65536 or more lose their upper bits in the shift, and the int
    /// cast makes versions from 32768 upward negative.
    /// </summary>
    public void SendServiceAreaTrigger(short areaNumber, EventNotification.ActionType actionType)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = EventNotification.EventType.ServiceAreaTrigger;
        payload.NotificationAction = actionType;
        var serviceAreaConfig = AppState.ConfigModules.ModuleVersions[VehicleModuleType.ServiceAreaFile];
        var configVersion = (uint)(serviceAreaConfig?.VersionNumber ?? 0);
        payload.ObjectID = (int)(configVersion << 16 | (ushort)areaNumber);
        payload.SequenceNumber = _nextServiceAreaTriggerSequenceNumber++;
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.Standard);
    }

    /// <summary>
    /// Uses the same ObjectID packing and file version as SendServiceAreaTrigger, with its own
    /// rolling counter. A structured log entry also records the hex dump of the serialized payload.
    /// </summary>
    public void SendSensorDynamicsTrigger(short areaNumber, EventNotification.ActionType actionType)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = EventNotification.EventType.SensorDynamicsTrigger;
        payload.NotificationAction = actionType;
        var serviceAreaConfig = AppState.ConfigModules.ModuleVersions[VehicleModuleType.ServiceAreaFile];
        var configVersion = (uint)(serviceAreaConfig?.VersionNumber ?? 0);
        payload.ObjectID = (int)(configVersion << 16 | (ushort)areaNumber);
        payload.SequenceNumber = _nextSensorDynamicsTriggerSequenceNumber++;
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.Standard);

        Logger.LogInformation("SensorDynamics", $"{actionType} area # {areaNumber}", new Dictionary<string, object?>
        {
            ["Data"] = new Dictionary<string, object?>
            {
                ["action"] = Enum.GetName(actionType) ?? string.Empty,
                ["areaNumber"] = areaNumber,
                ["objectId"] = areaNumber,
                ["SequenceNumber"] = payload.ObjectID,
                ["Payload"] = Logger.BytesToHex(payload.ToByte()).Replace("-", " ")
            }
        });
    }

    /// <summary>
    /// A zero job index or booking id leaves that field unset; the notification helpers below
    /// follow the same rule.
    /// </summary>
    public void SendRCCISecurityCodeValidationFailureNotification(ushort jobIndex, ulong jobNumber)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = EventNotification.EventType.RCCISecurityCodeValidation;
        payload.NotificationAction = EventNotification.ActionType.Failed;
        if (jobIndex != 0)
        {
            payload.JobIndex = jobIndex;
        }
        if (jobNumber != 0)
        {
            payload.BookingID = jobNumber;
        }
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.Standard);
    }

    /// <summary>
    /// The error description is attached only when non-empty. A zero index or booking id is
    /// skipped, as above.
    /// </summary>
    public void SendCreditCardAuthorizationFailureNotification(ushort jobIndex, ulong jobNumber, string errorDescription)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = EventNotification.EventType.CreditCardTransaction;
        payload.NotificationAction = EventNotification.ActionType.Failed;
        if (jobIndex != 0)
        {
            payload.JobIndex = jobIndex;
        }
        if (jobNumber != 0)
        {
            payload.BookingID = jobNumber;
        }
        if (!string.IsNullOrEmpty(errorDescription))
        {
            payload.Description = errorDescription;
        }
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.Standard);
    }

    /// <summary>
    /// The caller picks the action type; the description is attached only when non-empty.
    /// </summary>
    public void SendCreditCardTransactionReversalNotification(ushort jobIndex, ulong jobNumber, EventNotification.ActionType actionType, string description)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = EventNotification.EventType.CreditCardTransactionReversal;
        payload.NotificationAction = actionType;
        if (jobIndex != 0)
        {
            payload.JobIndex = jobIndex;
        }
        if (jobNumber != 0)
        {
            payload.BookingID = jobNumber;
        }
        if (!string.IsNullOrEmpty(description))
        {
            payload.Description = description;
        }
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.Standard);
    }

    /// <summary>
    /// Bare event and action pair with standard retries. The helpers below add an object id, call
    /// details or text.
    /// </summary>
    public void SendEventNotification(EventNotification.EventType eventType, EventNotification.ActionType actionType)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = eventType;
        payload.NotificationAction = actionType;
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.Standard);
    }

    public void SendEventNotificationWithObjectID(EventNotification.EventType eventType, EventNotification.ActionType actionType, int objectID)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = eventType;
        payload.NotificationAction = actionType;
        payload.ObjectID = objectID;
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.Standard);
    }

    /// <summary>
    /// The call duration travels in ObjectID. The leg index is always written, even when it is 0.
    /// </summary>
    public void SendEventNotificationDirectCustomerCall(EventNotification.EventType eventType, EventNotification.ActionType actionType, int durationSeconds, ushort jobIndex, ulong jobNumber, byte jobLeg)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = eventType;
        payload.NotificationAction = actionType;
        payload.ObjectID = durationSeconds;
        if (jobIndex != 0)
        {
            payload.JobIndex = jobIndex;
        }
        if (jobNumber != 0)
        {
            payload.BookingID = jobNumber;
        }
        payload.JobLegIndex = jobLeg;
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.Standard);
    }

    public void SendEventNotificationWithMessage(EventNotification.EventType eventType, EventNotification.ActionType actionType, string message)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = eventType;
        payload.NotificationAction = actionType;
        if (!string.IsNullOrEmpty(message))
        {
            payload.Description = message;
        }
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.Standard);
    }

    /// <summary>
    /// Shortcut that sends a failed payment-terminal event carrying the given text.
    /// </summary>
    public void SendPaymentTerminalErrorNotification(string message)
    {
        SendEventNotificationWithMessage(EventNotification.EventType.PaymentTerminalEvent, EventNotification.ActionType.Failed, message);
    }

    /// <summary>
    /// ObjectID, ObjectID2 and ObjectID3 carry the old, new and total extras in cents, and the
    /// extras type goes in Description.
    /// </summary>
    public void SendMeterExtrasChangedNotification(ushort jobIndex, ulong jobNumber, string extrasType, int oldExtrasCents, int newExtrasCents, int newTotalExtrasCents)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = EventNotification.EventType.MeterExtras;
        payload.NotificationAction = EventNotification.ActionType.Changed;
        if (jobIndex != 0)
        {
            payload.JobIndex = jobIndex;
        }
        if (jobNumber != 0)
        {
            payload.BookingID = jobNumber;
        }
        if (!string.IsNullOrEmpty(extrasType))
        {
            payload.Description = extrasType;
        }
        payload.ObjectID = oldExtrasCents;
        payload.ObjectID2 = newExtrasCents;
        payload.ObjectID3 = newTotalExtrasCents;
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.Standard);
    }

    public void SendMeterWaitingTimeNotification(ushort jobIndex, ulong jobNumber, bool isWaitingTimeOn)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = EventNotification.EventType.MeterWaitingTime;
        payload.NotificationAction = isWaitingTimeOn ? EventNotification.ActionType.On : EventNotification.ActionType.Off;
        if (jobIndex != 0)
        {
            payload.JobIndex = jobIndex;
        }
        if (jobNumber != 0)
        {
            payload.BookingID = jobNumber;
        }
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.Standard);
    }

    /// <summary>
    /// Billing off is reported as PauseOn, and billing on as On.
    /// </summary>
    public void SendSoftMeterBillingStateChangeNotification(ushort jobIndex, ulong jobNumber, bool isBillingOff)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = EventNotification.EventType.SoftmeterCharge;
        payload.NotificationAction = isBillingOff ? EventNotification.ActionType.PauseOn : EventNotification.ActionType.On;
        if (jobIndex != 0)
        {
            payload.JobIndex = jobIndex;
        }
        if (jobNumber != 0)
        {
            payload.BookingID = jobNumber;
        }
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.Standard);
    }

    /// <summary>
    /// The timestamp travels as text in Description, in the round-trip format, which keeps the
    /// DateTime kind marker.
    /// </summary>
    public void SendMeterStateChangeNotification(ushort jobIndex, ulong jobNumber, EventNotification.ActionType actionType, DateTime timeStampUtc)
    {
        var payload = PacketFactory.Instance.CreatePacket<EventNotification>();
        payload.NotificationEvent = EventNotification.EventType.Meter;
        payload.NotificationAction = actionType;
        if (jobIndex != 0)
        {
            payload.JobIndex = jobIndex;
        }
        if (jobNumber != 0)
        {
            payload.BookingID = jobNumber;
        }
        payload.Description = timeStampUtc.ToString("O");
        SendInboundPacket(MessageType.EVENT_NOTIFICATION, payload.ToByte(), ResendPriority.Standard);
    }

    /// <summary>
    /// The same request type carries either a full destination record or, in the next method, only
    /// a local-destination radius in meters.
    /// </summary>
    public void SendDriverDestinationRequest(DriverDestinationRecord driverDestinationRecord)
    {
        var payload = PacketFactory.Instance.CreatePacket<SetDriverDestinationRequest>();
        payload.Record = driverDestinationRecord;
        SendInboundPacket(MessageType.SET_DRIVER_DESTINATION_REQUEST, payload.ToByte(), ResendPriority.Standard);
    }

    public void SendLocalDestinationRequest(int distance_m)
    {
        var payload = PacketFactory.Instance.CreatePacket<SetDriverDestinationRequest>();
        payload.LocalDestinationDistance = distance_m;
        SendInboundPacket(MessageType.SET_DRIVER_DESTINATION_REQUEST, payload.ToByte(), ResendPriority.Standard);
    }

    /// <summary>
    /// Has no payload and is sent as important.
    /// </summary>
    public void SendClearLocalOrDriverDestinationRequest()
    {
        SendInboundPacket(MessageType.CLEAR_DRIVER_DESTINATION_REQUEST, null, ResendPriority.Important);
    }

    /// <summary>
    /// Unless told to skip checks, requires dispatch work to be permitted, the area to be plottable
    /// and the vehicle to hold plot privilege there. Otherwise nothing is sent and the replot clock
    /// is untouched. A sent plot restarts that clock, which IsRePlotPresentlyAllowed reads.
    /// </summary>
    public void SendPlotRequest(
        short areaNumber,
        bool isRankPlot,
        PlotRequest.SpecialPlotTypes specialPlotType,
        bool isPriorityPlot = false,
        bool ignoreValidityChecks = false)
    {
        if (ignoreValidityChecks
            || (AppState.Vehicle.IsDispatchWorkPermitted
                && AppState.ConfigModules.AreaSettings.IsPlottableArea(areaNumber)
                && AppState.Vehicle.IsPlotPrivilegeForAreaAffirmative(areaNumber)))
        {
            var payload = PacketFactory.Instance.PreparePacket(new PlotRequest()
            {
                AreaNumber = areaNumber,
                RankPlot = isRankPlot,
                PriorityPlot = isPriorityPlot,
                SpecialPlotType = specialPlotType,
            });

            _LastSentPlotRequest = payload;
            _LastSentPlotRequestTime_UTC = DateTime.UtcNow;
            RemoveResendMessage(MessageType.PLOT_RANK_AREA_DISTRICT);
            SendInboundPacket(MessageType.PLOT_RANK_AREA_DISTRICT, payload.ToByte(), ResendPriority.None);

            // ReplotAllowedChanged fires at once and again after the replot window plus one
            // second; a 3-minute window gives 181000 ms. With a 0-minute window, neither fires.
            if (AppState.ConfigModules.VehicleSettings.PlotSettings.AreaReplotTime_min > 0)
            {
                Task.Run(async () =>
                {
                    ReplotAllowedChanged?.Invoke(this, IsRePlotPresentlyAllowed);

                    // Wait the AreaReplotTime_min interval, which depends on the last Plot sent time, plus allow a bit over a second
                    // for such a change to propagate into a Statistic update
                    await Task.Delay(1000 + AppState.ConfigModules.VehicleSettings.PlotSettings.AreaReplotTime_min * 60 * 1000);

                    // and just poke it again incase the timer above is clamped to a minimum of 1 second, whilst
                    // the UpdateReceived event is skipped as it happened too quickly and was ignored in the VM.

                    ReplotAllowedChanged?.Invoke(this, IsRePlotPresentlyAllowed);
                });
            }
        }
    }

    /// <summary>
    /// Needs a current plot and the vehicle not on hold. ForwardPlot deplots the forward plot's
    /// area when one exists, otherwise the current plot's area. The acknowledgement clears the plot
    /// via ResetWorkAvailability.
    /// </summary>
    public void SendDeplotRequest(DeplotType deplotType)
    {
        if (AppState.Vehicle.TryGetCurrentPlot(out var plot) && !AppState.Vehicle.IsOnHold)
        {
            var areaNumber = plot.AreaRankNumber;

            if (deplotType == DeplotType.ForwardPlot && AppState.Vehicle.TryGetForwardPlot(out var forwardPlot))
            {
                areaNumber = forwardPlot.AreaRankNumber;
            }

            var payload = PacketFactory.Instance.CreatePacket<DeplotRequest>();
            payload.AreaNumber = areaNumber;
            payload.DeplotRequestType = deplotType;

            SendInboundPacket(MessageType.DEPLOT, payload.ToByte(), ResendPriority.Standard);
        }
    }

    /// <summary>
    /// Records the bid time, offset by the delay, then sends once without retries.
    /// </summary>
    public void SendGpsRingResponse(GPSRingResponse payload, int millisecondsDelay = 0)
    {
        AppState.Jobs.SetLastGpsRingBidTime_Utc(millisecondsDelay);
        SendInboundPacket(MessageType.GPS_RING_RESPONSE, payload.ToByte(), ResendPriority.None);
    }

    /// <summary>
    /// The send time feeds the 60-second and NoActivity_PingInterval throttles in
    /// CheckBaseConnectivityAsync. PING_REQUEST is one of the types that arm the app-layer
    /// watchdog.
    /// </summary>
    public void SendPingRequest()
    {
        SendInboundPacket(MessageType.PING_REQUEST, null, ResendPriority.None);
        _LastPingSent_Utc = DateTime.UtcNow;
    }

    /// <summary>
    /// A PING_REQUEST from the base is answered with a payload-less SCHEDULE_INFO.
    /// </summary>
    public void SendPingResponse()
    {
        SendInboundPacket(MessageType.SCHEDULE_INFO, null, ResendPriority.None);
    }

    /// <summary>
    /// Waits for the optional delay first. Each meter, payment and peripheral field is set only
    /// when it has data, so empty arrays and blank strings leave the packet defaults.
    /// Payment-terminal identity comes from storage, and only while a terminal is connected. The
    /// app version text gets the platform and form-factor words appended.
    /// </summary>
    public async Task SendDeviceInfoReportAsync(int delay_s = 0)
    {
        if (delay_s > 0)
        {
            await Task.Delay(TimeSpan.FromSeconds(delay_s));
        }

        var payload = PacketFactory.Instance.CreatePacket<DeviceInfoReport>();

        if (AppState.NativeSystem.DeviceID != null)
        {
            payload.HardwareID = AppState.NativeSystem.DeviceID + " " + AppState.NativeSystem.DeviceIDSource;
        }

        payload.AppVersion = AppState.NativeSystem.AppVersion + (GlobalState.IsiOS ? " ios" : " android") + (GlobalState.IsPhone ? " phone" : " tablet");
        payload.DeviceModel = AppState.NativeSystem.DeviceModel;
        payload.DeviceOSVersion = AppState.NativeSystem.OSVersionText;
        payload.DeviceOSBuildNumber = AppState.NativeSystem.OSBuildNumber;

        var meterTariffTableVersions = AppState.Devices.GetMeterModels();
        if (meterTariffTableVersions.Length > 0)
        {
            payload.MeterModel = meterTariffTableVersions;
        }

        var meterSerialNumbers = AppState.Devices.GetMeterSerialNumbers();
        if (meterSerialNumbers.Length > 0)
        {
            payload.MeterSerialNumber = meterSerialNumbers;
        }

        var meterFirmwareVersions = AppState.Devices.GetMeterFirmwareVersions();
        if (meterFirmwareVersions.Length > 0)
        {
            payload.MeterFirmwareVersion = meterFirmwareVersions;
        }

        var meterTariffTablesVersions = AppState.Devices.GetMeterTariffTableVersions();
        if (meterTariffTablesVersions.Length > 0)
        {
            payload.MeterTariffTableVersion = meterTariffTablesVersions;
        }

        if (AppState.Devices.IFBoxLoadedFirmwareVersion.Length > 0)
        {
            payload.IFBoxLoadedTFirmwareVersion = AppState.Devices.IFBoxLoadedFirmwareVersion;
        }

        var meterConnections = AppState.Devices.GetMeterConnections();
        if (meterConnections.Length > 0)
        {
            payload.MeterConnection = meterConnections;
        }

        var meterSettings = AppState.Devices.GetMeterSettings();

        if (meterSettings.Length > 0)
        {
            payload.MeterSettings = meterSettings;
        }

        if (AppState.Devices.IsPaymentTerminalConnected || AppState.Devices.IsSemiIntegratedPaymentTerminalConnected)
        {
            if (!string.IsNullOrWhiteSpace(AppState.Storage.PaymentSerialNumber))
            {
                payload.PaymentTerminalSerialNumber = AppState.Storage.PaymentSerialNumber;
            }

            if (!string.IsNullOrWhiteSpace(AppState.Storage.PaymentTerminalModel))
            {
                payload.PaymentTerminalModel = AppState.Storage.PaymentTerminalModel;
            }

            if (!string.IsNullOrWhiteSpace(AppState.Storage.PaymentTerminalFirmwareVersion))
            {
                payload.PaymentTerminalFirmwareVersion = AppState.Storage.PaymentTerminalFirmwareVersion;
            }
        }

        var paymentTerminalConnections = AppState.Devices.GetPaymentTerminalConnections();
        if (paymentTerminalConnections.Length > 0)
        {
            payload.PaymentTerminalConnection = paymentTerminalConnections;
        }

        if (AppState.NativeSystem.NetworkCarrierName != null) { payload.SIMCard1NetworkProvider = AppState.NativeSystem.NetworkCarrierName; }
        if (AppState.NativeSystem.SimIssuerName != null) { payload.SIMCard1SIMIssuer = AppState.NativeSystem.SimIssuerName; }
        if (AppState.NativeSystem.SimSerialNumber != null) { payload.SIMCard1ICCID = AppState.NativeSystem.SimSerialNumber; }

        var printerConnections = AppState.Devices.GetPrinterConnections();
        if (printerConnections.Length > 0)
        {
            payload.PrinterConnection = printerConnections;
        }

        var gpioConnections = AppState.Devices.GetGPIOConnections();
        if (gpioConnections.Length > 0)
        {
            payload.GPIOConnection = gpioConnections;
        }

        SendInboundPacket(MessageType.DEVICE_INFO_REPORT, payload.ToByte(), ResendPriority.None);
    }

    /// <summary>
    /// long.MinValue is passed through unchanged when the caller has no byte counts.
    /// AvailableMemoryPercentage receives the used share: total 4000 and available 1000 give 3000 *
    /// 100 / 4000 = 75. The heap entry is added only when the device reports a non-zero total,
    /// which also keeps the division away from zero.
    /// </summary>
    public void SendRuntimeInfo(long nextGRxBytes = long.MinValue, long nextGTxBytes = long.MinValue)
    {
        var payload = PacketFactory.Instance.CreatePacket<RuntimeStats>();
        payload.UTCTime = DateTime.UtcNow;
        payload.UpTimeMilliseconds = (ulong)AppState.UpTime.TotalMilliseconds;
        payload.NextGRxBytes = nextGRxBytes;
        payload.NextGTxBytes = nextGTxBytes;

        List<MemoryHeapInfo> memoryHeaps = [];
        if (AppState.NativeSystem.TryGetDeviceInfo(out var deviceInfoService))
        {
            var (availableMemory, totalMemory) = deviceInfoService.GetMemory();
            if (totalMemory > 0)
            {
                memoryHeaps.Add(new MemoryHeapInfo
                {
                    Name = "APP",
                    AvailableMemoryPercentage = (byte)((totalMemory - availableMemory) * 100 / totalMemory)
                });

                payload.MemoryHeaps = memoryHeaps;
            }
        }

        SendInboundPacket(MessageType.RUNTIME_STATS, payload.ToByte(), ResendPriority.Standard);
    }

    /// <summary>
    /// Takes the pricing-file version from the loaded module, or 0 when the entry is null. The
    /// trigger id and gantry name come from the event.
    /// </summary>
    public void SendTollEvent(TollEvent tollEvent, ushort jobIndex)
    {
        var payload = PacketFactory.Instance.CreatePacket<TollEventReport>();
        payload.IsEnabled = tollEvent.IsEnabled;
        payload.JobIndex = jobIndex;
        payload.ExtraPriceCents = tollEvent.ExtraPriceCents;
        var tollPricingConfig = AppState.ConfigModules.ModuleVersions[VehicleModuleType.TollPricingFile];
        payload.TollPricingFileVersion = (ushort?)tollPricingConfig?.VersionNumber ?? 0;
        payload.TotalPriceCents = tollEvent.TotalPriceCents;
        payload.TimeStamp = tollEvent.TimeStamp;
        payload.TriggerId = tollEvent.TollTrigger.ID;
        payload.GantryName = tollEvent.TollGantry.Name;
        SendInboundPacket(MessageType.TOLL_EVENT, payload.ToByte(), ResendPriority.Standard);
    }

    /// <summary>
    /// Overload for tolls without a pricing file: version and trigger are 0, and the time stamp is
    /// local now.
    /// </summary>
    public void SendTollEvent(bool isEnabled, string tollName, ushort extraPriceCents, ushort totalPriceCents, ushort jobIndex)
    {
        var payload = PacketFactory.Instance.CreatePacket<TollEventReport>();
        payload.IsEnabled = isEnabled;
        payload.JobIndex = jobIndex;
        payload.ExtraPriceCents = extraPriceCents;
        payload.TollPricingFileVersion = 0;
        payload.TotalPriceCents = totalPriceCents;
        payload.TimeStamp = DateTime.Now;
        payload.TriggerId = 0;
        payload.GantryName = tollName;
        SendInboundPacket(MessageType.TOLL_EVENT, payload.ToByte(), ResendPriority.Standard);
    }

    public void SendLocationEvent(JobData? jobData, JobLocation? jobLeg, LocationEventType locationEventType, uint param = 0)
    {
        // Sometimes the active job/leg is not available for whatever reason.
        // This can happen if the timing of an event is a little out, most commonly when asynchronous activities are involved.
        // Simply skipping this location event avoid such exceptions.

        if (jobData == null || jobLeg == null)
        {
            return;
        }

        // LegIndex is sent one higher than JobLegIndex, so leg 0 goes out as 1.
        var payload = new LocationEvent();
        payload.EventType = locationEventType;
        payload.IndexNumber = jobData.JobIndex;
        payload.LegIndex = jobLeg.JobLegIndex + 1;
        Logger.LogInformation("BELBENIA", $"Send location event {locationEventType}, leg: {jobLeg.JobLegIndex}");

        // Arrive and Perform events carry the job distance in whole meters and the total fare.
        // BELBENIA bookings add next-leg tariff fields when they are non-zero, plus the ids of the
        // selected extras.
        if (locationEventType == LocationEventType.Arrive || locationEventType == LocationEventType.Perform)
        {
            payload.DistanceTravelled = (int)jobData.JobDistanceMeters;
            payload.Fare = jobData.TotalCents;

            // BELBENIA booking
            if (jobData.IsBELBENIABooking)
            {
                if (jobLeg.NextLegTariffNumber != 0)
                {
                    payload.NextLegTariff = (byte)jobLeg.NextLegTariffNumber;
                }
                if (jobLeg.NextLegTariffId != 0)
                {
                    payload.NextLegTariffId = (int)jobLeg.NextLegTariffId;
                }

                if (jobLeg.BELBENIASelectedExtras.Count > 0)
                {
                    payload.SelectedExtras = jobLeg.BELBENIASelectedExtras.Select(mpe => (uint)mpe.ExtraId).ToArray();
                }
            }
        }

        // A passenger breakdown is attached only for Perform on a pickup leg, or on any BELBENIA
        // leg, that has passengers. Selected types are copied. For BELBENIA, count and totals are
        // per-passenger cents times riders, so 250 * 3 = 750; they are skipped when riders is -1.
        // Paid fare is always copied.
        if (locationEventType == LocationEventType.Perform)
        {
            if (jobLeg.IsPickup || jobData.IsBELBENIABooking)
            {
                if (jobLeg.LocationEventPassengers != null && jobLeg.LocationEventPassengers.Count() > 0)
                {
                    var locationEventPassengers = new LocationEventPassengerInfo[jobLeg.LocationEventPassengers.Count];
                    for (var i = 0; i < jobLeg.LocationEventPassengers.Count; i++)
                    {
                        locationEventPassengers[i] = new();
                        var passengerInfo = jobLeg.LocationEventPassengers[i];
                        if (passengerInfo.PassengerType?.CurrentItem != null)
                        {
                            locationEventPassengers[i].PassengerType = passengerInfo.PassengerType.CurrentItem.ID;
                        }

                        if (passengerInfo.FareType?.CurrentItem != null)
                        {
                            locationEventPassengers[i].FareType = passengerInfo.FareType.CurrentItem.ID;
                        }

                        if (jobData.IsBELBENIABooking)
                        {
                            Logger.LogInformation("BELBENIA", $"h: isBelbeniaBooking passengettype[{i}]");
                            if (passengerInfo.MobilityType?.CurrentItem != null)
                            {
                                locationEventPassengers[i].MobilityType = passengerInfo.MobilityType.CurrentItem.ID;
                            }

                            if (passengerInfo.RidersAsInt != -1)
                            {
                                locationEventPassengers[i].Count = (uint)passengerInfo.RidersAsInt;
                                locationEventPassengers[i].CalculatedFare = (uint)(passengerInfo.FarePerPassenger_cents * passengerInfo.RidersAsInt);
                                locationEventPassengers[i].CalculatedDeductible = (uint)(passengerInfo.DeductiblePerPassenger_cents * passengerInfo.RidersAsInt);
                                Logger.LogInformation("BELBENIA", $"i: count:{locationEventPassengers[i].Count}, calcfarE: {locationEventPassengers[i].CalculatedFare}, calcDeduc:{locationEventPassengers[i].CalculatedDeductible}, reportedfare: {payload.DistanceTravelled}, reportedDistance: {payload.DistanceTravelled}");
                            }

                            locationEventPassengers[i].PaidFare = (uint)passengerInfo.TotaReceived_cents;
                        }
                        else
                        {
                            Logger.LogInformation("BELBENIA", "h: notBelbenia ?");
                        }
                    }
                    payload.Passengers = locationEventPassengers;
                }
            }
        }

        // Message events carry the low byte of param, so 300 becomes 44.
        if (locationEventType == LocationEventType.Message)
        {
            payload.MessageID = (byte)param;
        }

        SendInboundPacket(MessageType.LOCATION_EVENT, payload.ToByte(), ResendPriority.Important);
    }

    /// <summary>
    /// The response id is the job index, which the acknowledgement hands to
    /// HandleJobInfoUpdateAcknowledgement.
    /// </summary>
    public void SendJobInfoUpdate(JobInfoUpdate payload)
    {
        SendInboundPacket(MessageType.JOB_INFO_UPDATE, payload.ToByte(), ResendPriority.Standard, (int)payload.JobIndex);
    }

    /// <summary>
    /// The three supervisor calls share one request type and are told apart by which flag is set.
    /// All are sent as important.
    /// </summary>
    public void MobileSupervisorRequestCarStatus(string carNumber)
    {
        var payload = PacketFactory.Instance.CreatePacket<MobileSupervisorRequest>();
        payload.CarNumber = carNumber;
        payload.IsCarDetailsRequest = true;

        SendInboundPacket(MessageType.MOBILE_SUPERVISOR_REQUEST, payload.ToByte(), ResendPriority.Important);
    }

    public void MobileSupervisorRequestAreaStatus(short areaNumber)
    {
        var payload = PacketFactory.Instance.CreatePacket<MobileSupervisorRequest>();
        payload.AreaNumber = areaNumber;
        payload.IsAreaDetailsRequest = true;

        SendInboundPacket(MessageType.MOBILE_SUPERVISOR_REQUEST, payload.ToByte(), ResendPriority.Important);
    }

    public void MobileSupervisorMessageCar(string carNumber, int messageID)
    {
        var payload = PacketFactory.Instance.CreatePacket<MobileSupervisorRequest>();
        payload.CarNumber = carNumber;
        payload.MessageId = (ushort)messageID;
        payload.IsMessageCar = true;

        SendInboundPacket(MessageType.MOBILE_SUPERVISOR_REQUEST, payload.ToByte(), ResendPriority.Important);
    }

    /// <summary>
    /// Keeps only meter-on, meter-off and price-on-completion packets in the resend table. Keys are
    /// collected into a list first and removed afterwards.
    /// </summary>
    public void DeleteNonJobPersistedMessages()
    {
        // Keep only the job meter and price on completion messages
        var messageKeys = _InboundPacketsAwaitingAcknowledgement
            .Where(x => x.Value.MessageType != MessageType.JOB_METER_ON && x.Value.MessageType != MessageType.JOB_METER_OFF && x.Value.MessageType != MessageType.PRICE_ON_COMPLETION)
            .Select(x => x.Key)
            .ToList();

        foreach (var key in messageKeys)
        {
            _InboundPacketsAwaitingAcknowledgement.TryRemove(key);
        }
    }

    /// <summary>
    /// Drops every queued packet; none of them will be resent or reported as failed.
    /// </summary>
    public void DeleteAllPersistedMessages()
    {
        _InboundPacketsAwaitingAcknowledgement.Clear();
    }

    public void SendCrashDump(string text)
    {
    }

    #region Internal

    /// <summary>
    /// Feeds bytes through the normal receive path as if the socket had delivered them, including
    /// acks, decryption and handlers.
    /// </summary>
    public void InsertUdpData(byte[] insertBytes)
    {
        UdpSocket_DataReceived(this, insertBytes);
    }

    /// <summary>
    /// Inside the semaphore, when keys are unsynced and a web session token exists: generates a key
    /// pair, registers it through UpdateKeysAsync, commits it only on success, then encrypts the
    /// session token. Any exception is logged and leaves the keys unsynced. Returns the sync state
    /// after the attempt; the send path only encrypts when it is true.
    /// </summary>
    ValueTask<bool> CheckSessionKeysAsync()
    {
        return _NewKeysSemaphore.ExecuteAsync(async () =>
        {
            if (!_AreEncryptionKeysSynced && AppState.CommsWeb.IsMobileSessionTokenSet)
            {
                try
                {

                    var (IV, Key) = GenerateNewAESKeys();

                    var updateKeysRequest = new UpdateKeysRequestData
                    {
                        SessionDataIVBase64 = Convert.ToBase64String(IV),
                        SessionDataKeyBase64 = Convert.ToBase64String(Key)
                    };

                    // This update MSG will have the session encrypted AFTER it has been sent.
                    var result = await AppState.CommsWeb.UpdateKeysAsync(updateKeysRequest);

                    if (result == ErrorCode.Success && TryCommitAESKeys(Key, IV))
                    {
                        // Update the session and encrypt now.
                        AppState.CommsWeb.EncryptMobileSessionToken();
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogException(EventName, "Error on check session keys", ex);
                }
            }
            return _AreEncryptionKeysSynced;
        });
    }

    /// <summary>
    /// Reconnects using the endpoint saved in secure storage.
    /// </summary>
    public async Task<bool> TryConnectUdpSocketAsync()
    {
        return await TryConnectUdpSocketAsync(AppState.StorageSecure.DispatchServerUri, AppState.StorageSecure.DispatchServerPort);
    }

    /// <summary>
    /// An empty address or port 0 fails without resolving or touching the socket.
    /// </summary>
    public async Task<bool> TryConnectUdpSocketAsync(string udpAddress, ushort udpPort)
    {
        return !string.IsNullOrWhiteSpace(udpAddress) && udpPort > 0
            && TryGetUdpSocket(out var udpSocket)
            && await udpSocket.TryConnect(udpAddress, udpPort);
    }

    /// <summary>
    /// Judges connectivity from both watchdog latencies, key sync and OS internet state. Logged on,
    /// both layers must be within the logged-on tolerance; logged off, only the GPRS layer is
    /// timed. A change re-tests offline mode when relevant and raises BaseConnectivityChanged. Then
    /// it escalates: auto off-duty and reconnects when GPRS is down, pings when only the app layer
    /// is silent, offline-credential logon retries, idle pings, and a logged-off offline-mode test.
    /// </summary>
    async Task CheckBaseConnectivityAsync()
    {
        try
        {
            var utcNow = DateTime.UtcNow;

            bool isGprsLayerConnected;
            bool isAppLayerConnected;

            if (AppState.Vehicle.IsLoggedOn)
            {
                isGprsLayerConnected = GprsLayerLatency < AppState.CityFleetSettings.NoBaseConnectivityTolerance_LoggedOn;
                isAppLayerConnected = AppLayerLatency < AppState.CityFleetSettings.NoBaseConnectivityTolerance_LoggedOn && !IsAwaitingEncryptionKeySynchonization;
            }
            else
            {
                isGprsLayerConnected = GprsLayerLatency < AppState.CityFleetSettings.NoBaseConnectivityTolerance_LoggedOff;
                isAppLayerConnected = !IsAwaitingEncryptionKeySynchonization;
            }

            var isBaseConnected = isGprsLayerConnected && isAppLayerConnected && AppState.HasInternetConnection;

            if (IsConnectedToBase != isBaseConnected)
            {
                IsConnectedToBase = isBaseConnected;

                if (ConnectionStatus == ConnectionStatus.DisconnectedOfflineMode)
                {
                    // Only tests the offline mode requirements if reporting offline mode
                    // Otherwise this test is redundant
                    await TestOfflineModeRequirementsAsync();
                }

                BaseConnectivityChanged?.Invoke(this, ConnectionStatus);

                AppState.AppAnalytics.Report(AppAnalyticsEvent.PeripheralConnectivity);
                // Restarts the refresh interval, so no reconnect is attempted right after a state
                // change.
                _LastSocketReset_Utc = utcNow;
            }

            if (!isGprsLayerConnected)
            {
                // Longest outage tier: beyond the auto-off-duty tolerance, plot and GPS
                // availability are cleared on every check until acks resume.
                if (GprsLayerLatency > AppState.CityFleetSettings.NoBaseConnectivityTolerance_AutoOffDuty)
                {
                    AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, "Base Comms Lost - auto off duty");
                }

                // Reconnects at most once per refresh interval. The stamp moves before the await,
                // so an overlapping check sees it and does not reconnect again.
                if (utcNow - _LastSocketReset_Utc > AppState.CityFleetSettings.NoBaseConnectivity_SocketRefreshInterval)
                {
                    _LastSocketReset_Utc = utcNow;

                    await TryConnectUdpSocketAsync();
                }
            }
            else if (!isAppLayerConnected)
            {
                // GPRS acks are arriving but the app layer is silent: ping at most once a minute
                // to draw a reply.
                if ((utcNow - _LastPingSent_Utc).TotalSeconds > 60)
                {
                    SendPingRequest();
                }
            }

            if (AppState.Vehicle.BaseLogonStatus == VehicleState.BaseLogonStatuses.AwaitingLogonConfirm)
            {
                if (!AppState.Vehicle.UseWebAPILogin)
                {
                    // The assumption is that this is a disconnect from the workshop assigned base
                    if ((DateTime.UtcNow - _LastLogonAttemptWithOfflineCredentials).TotalMinutes > 2)
                    {
                        _LastLogonAttemptWithOfflineCredentials = DateTime.UtcNow;

                        // Retries the logon with the stored driver number and PIN, passing true as
                        // the last argument.
                        await AppState.Vehicle.InitiateLogonAsync(AppState.Vehicle.DriverNumber, AppState.Vehicle.DriverPIN, true);
                    }
                }
            }
            else if (AppState.Vehicle.IsLoggedOn
                && (utcNow - _LastAppLayerPacketReceived_Utc) > AppState.CityFleetSettings.NoBaseConnectivityTolerance_LoggedOn
                && (utcNow - _LastPingSent_Utc) > AppState.CityFleetSettings.NoActivity_PingInterval)
            {
                // Logged on, with no application packet within tolerance and no ping within
                // NoActivity_PingInterval: probe the base.
                SendPingRequest();
            }

            // Only perform this test when not connected
            var performTest = ConnectionStatus == ConnectionStatus.DisconnectedLoggedOff;
            if (performTest)
            {
                performTest = await TestOfflineModeRequirementsAsync();
            }

            // A passed logged-off test has just set _MeetsOfflineModeRequirements, so the event
            // carries DisconnectedOfflineMode. Later checks then skip the test because the status
            // is no longer DisconnectedLoggedOff.
            if (performTest)
            {
                BaseConnectivityChanged?.Invoke(this, ConnectionStatus);
                AppState.AppAnalytics.Report(AppAnalyticsEvent.PeripheralConnectivity);
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Error on check base connectivity", ex);
        }
        // Reported on every call, including after a logged exception.
        AppState.AppAnalytics.Report(AppAnalyticsEvent.PeripheralConnectivity);
    }

    /// <summary>
    /// Uses the configured flag when the logon settings hold valid data, otherwise the cached copy.
    /// When internet is still required, a ping confirms reachability. The result is stored for
    /// ConnectionStatus and returned.
    /// </summary>
    public async Task<bool> TestOfflineModeRequirementsAsync()
    {
        var meetsOfflineModeRequirements = AppState.ConfigModules.VehicleSettings.DriverLogonSettings.HasValidData
            ? AppState.ConfigModules.VehicleSettings.DriverLogonSettings.OfflineModeDoesNotRequireInternet
            : AppState.Storage.CachedOfflineModeDoesNotRequireInternet;

        if (!meetsOfflineModeRequirements)
        {
            meetsOfflineModeRequirements = await CheckInternetConnectionAsync();
        }

        return _MeetsOfflineModeRequirements = meetsOfflineModeRequirements;
    }

    /// <summary>
    /// Short-circuits: no OS internet, or no network manager, returns false without pinging. The
    /// host comes from an environment variable, with a built-in fallback.
    /// </summary>
    async Task<bool> CheckInternetConnectionAsync()
    {
        return AppState.HasInternetConnection
            && TryGetNetworkManager(out var networkManager)
            && await networkManager.Ping(Environment.GetEnvironmentVariable("OFFLINE_MODE_PING_HOST") ?? "driverapp.dispatch.example");
    }

    /// <summary>
    /// Reuses a connected socket, otherwise reconnects to the saved endpoint before sending.
    /// Successful sends log their byte count.
    /// </summary>
    async Task<bool> SendUdpDataAsync(byte[] data)
    {
        bool succeeded = TryGetUdpSocket(out var udpSocket) && udpSocket.Connected;
        if (!succeeded)
        {
            succeeded = await TryConnectUdpSocketAsync();
        }
        succeeded = succeeded && udpSocket != null ? await udpSocket.SendUdpData(data) : false;

        if (succeeded)
        {
            Logger.LogUdpToBase(data.Length);
        }

        return succeeded;
    }

    /// <summary>
    /// Maps priority to a retry budget and sequence number. Standard uses BaseRetryCount, Important
    /// three times that, and Critical int.MaxValue. None uses 0 retries with sequence 0, so the
    /// packet is never queued. Returns the sequence number used.
    /// </summary>
    int SendInboundPacket(MessageType messageType, byte[]? payload, ResendPriority resendPriority = ResendPriority.None, int responseID = 0)
    {
        int maxTransmissionRetries;
        int inboundSequenceNumber;

        switch (resendPriority)
        {
            case ResendPriority.Standard:

                maxTransmissionRetries = _MaximumStandardTransmissionRetries;
                inboundSequenceNumber = GenerateInboundSequenceNumber();
                break;

            case ResendPriority.Important:

                maxTransmissionRetries = _MaximumImportantTransmissionRetries;
                inboundSequenceNumber = GenerateInboundSequenceNumber();
                break;

            case ResendPriority.Critical:

                maxTransmissionRetries = int.MaxValue;
                inboundSequenceNumber = GenerateInboundSequenceNumber();
                break;

            case ResendPriority.None:
            default:

                maxTransmissionRetries = 0;
                inboundSequenceNumber = 0;
                break;
        }

        return SendInboundPacket(messageType, payload, inboundSequenceNumber, maxTransmissionRetries, responseID);
    }

    /// <summary>
    /// In assetless logon mode nothing is sent until logged on, and 0 is returned. The packet is
    /// queued before the send starts, so its entry exists before any reply can arrive; the send
    /// itself is not awaited.
    /// </summary>
    int SendInboundPacket(MessageType messageType, byte[]? payload, int inboundSequenceNumber, int maxTransmissionRetries, int responseID)
    {
        if (AppState.Vehicle.IsAssetlessLogonEnabled && !AppState.Vehicle.IsLoggedOn)
        {
            return 0;
        }

        var inboundPacket = CreateInboundPacket(messageType, payload, inboundSequenceNumber, maxTransmissionRetries, responseID);

        if (inboundSequenceNumber > 0)
        {
            // Assigning by key replaces whatever packet still held this number. Because numbers
            // cycle through 15 values, the packet issued fifteen numbered sends earlier is evicted
            // if it is still waiting.
            _InboundPacketsAwaitingAcknowledgement[inboundSequenceNumber] = inboundPacket;
        }

        TrySendGprsPacketAsync(inboundPacket);

        // CONFIG_REQUEST has its own analytics report in SendConfigRequest.
        if (messageType != MessageType.CONFIG_REQUEST)
        {
            // Dont report a config request as such
            AppState.AppAnalytics.Report(messageType);
        }

        return inboundSequenceNumber;
    }

    /// <summary>
    /// Frames the packet with SOH2, adding the SECURE bit and encrypting the serialized packet when
    /// encryption applies; VALIDATE_VEHICLE always goes in clear. If keys cannot be synced, nothing
    /// is sent and false is returned. The attempt time is updated anyway, so the resend timer waits
    /// a full interval. Exceptions are logged and count as failure.
    /// </summary>
    async Task<bool> TrySendGprsPacketAsync(InboundPacket inboundPacket, ushort gprsSequenceNumber = 0)
    {
        var succeeded = false;
        var utcNow = DateTime.UtcNow;
        var startOfHeader = GPRSPacket.StartOfHeader.SOH2;

        // Arms each watchdog only while it is idle at MaxValue. The first unanswered send sets the
        // time and later sends leave it, so latency counts from the oldest unanswered send.
        // startOfHeader is captured, so a SECURE bit set before the call is included.
        async Task<bool> testedSendUpdDataAsync(byte[] payload)
        {
            var gprsPacket = new GPRSPacket(startOfHeader, gprsSequenceNumber, AppState.Vehicle.VehicleID, payload);

            var isSuccess = await SendUdpDataAsync(gprsPacket.ToBytes());

            if (_GprsLayerWatchdogSet_Utc > utcNow)
            {
                _GprsLayerWatchdogSet_Utc = utcNow;
            }

            if ((V2BMessagesRequringResponse.Contains(inboundPacket.MessageType) || inboundPacket.HasSequenceNumber)
                && _AppLayerWatchdogSet_Utc > utcNow)
            {
                _AppLayerWatchdogSet_Utc = utcNow;
            }

            return isSuccess;
        };

        try
        {
            inboundPacket.LastSendAttempt_UTC = utcNow;

            if (IsEncryptionEnabled && inboundPacket.MessageType != MessageType.VALIDATE_VEHICLE)
            {
                var keysMatch = await CheckSessionKeysAsync();

                if (keysMatch)
                {
                    startOfHeader |= GPRSPacket.StartOfHeader.SECURE;

                    succeeded = await testedSendUpdDataAsync(_AESCypher.Encrypt(inboundPacket.ToByte()));
                }
            }
            else
            {
                succeeded = await testedSendUpdDataAsync(inboundPacket.ToByte());
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Error on send GPRS packet", ex);
        }

        Logger.LogUdpDataPacket(inboundPacket, succeeded);

        return succeeded;
    }

    /// <summary>
    /// Acks echo the received GPRS sequence number; the keep-alive timer passes 0. The number is
    /// logged as at least two hex digits.
    /// </summary>
    async Task<bool> SendGprsAckPacketAsync(ushort gprsSequenceNumber)
    {
        Logger.LogInformation("BaseComms", $"> [{gprsSequenceNumber:X2}] GPRS Ack");

        var gprsPacket = GPRSPacket.CreateAckPacket(gprsSequenceNumber);
        var gprsPacketBytes = gprsPacket.ToBytes();

        return await SendUdpDataAsync(gprsPacketBytes);
    }

    /// <summary>
    /// Cycles 1..15 and never returns 0: previous 0 gives 1, 7 gives 8, and 15 gives 15 % 15 + 1 =
    /// 1. Zero is left for unsequenced packets.
    /// </summary>
    int GenerateInboundSequenceNumber()
    {
        lock (_SequenceNumberLock)
        {
            return _PreviousInboundSequenceNumber = _PreviousInboundSequenceNumber % 15 + 1;
        }
    }

    /// <summary>
    /// Interlocked keeps concurrent callers from getting the same value. The cast keeps the low 16
    /// bits, so 65536 maps to 0.
    /// </summary>
    ushort GenerateGprsSequenceNumber() => (ushort)Interlocked.Increment(ref _PreviousGprsSequenceNumber);

    /// <summary>
    /// Stamps the packet with the current vehicle status, area and position. Test-alarm mode strips
    /// INTEST_ALARM from the status. The vehicle id is the current one when known or when sending
    /// LOGON; otherwise it is the last recorded id in secure storage.
    /// </summary>
    InboundPacket CreateInboundPacket(MessageType messageType, byte[]? payload, int inboundPacketSequenceNumber, int maxTransmissionRetries, int responseID)
    {
        var vehicleStatusFlags = AppState.Vehicle.VehicleStatus;

        // When the app is in alarm test mode, be sure to clear this flag.
        if (AppState.Vehicle.IsInTestAlarmMode)
        {
            vehicleStatusFlags &= ~VehicleStatusFlag.INTEST_ALARM;
        }

        return PacketFactory.Instance.PreparePacket(new InboundPacket(payload)
        {
            RetryNumber = 0,
            SequenceNumber = inboundPacketSequenceNumber,
            MaxTransmissionRetries = maxTransmissionRetries,
            MessageType = messageType,
            VehicleId = (AppState.Vehicle.VehicleID > 0 || messageType == MessageType.LOGON) ? AppState.Vehicle.VehicleID : AppState.StorageSecure.LastRecordedVehicleId,
            AreaNumber = AppState.Location.Current.AreaNumber,
            VehicleStatus = (int)vehicleStatusFlags,
            Mif = AppState.Location.Current.Mif,
            ResponseId = responseID
        });
    }

    /// <summary>
    /// Fire-and-forget: the socket callback returns at once, and HandleOutboundDataPacketAsync logs
    /// its own failures.
    /// </summary>
    void UdpSocket_DataReceived(object? sender, byte[] dataPacket)
    {
        _ = HandleOutboundDataPacketAsync(dataPacket);
    }

    /// <summary>
    /// Parses the GPRS frame, acks it when asked, and stops at ack frames after idling the GPRS
    /// watchdog. Secure payloads are decrypted only with synced keys, otherwise dropped. A parsed
    /// packet idles the app watchdog, passes the fleet filter, completes any queued packet with its
    /// number, then goes to HandleOutboundPacketAsync. A decryption error unsyncs the keys and
    /// renegotiates. Connectivity is re-checked at the end, except after the early returns.
    /// </summary>
    async Task HandleOutboundDataPacketAsync(byte[] dataPacket)
    {
        try
        {
            Logger.LogUdpFromBase(dataPacket.Length);

            var gprsPacket = new GPRSPacket();
            if (!gprsPacket.TryParse(dataPacket))
            {
                Logger.LogWarning(EventName, "Error parsing GPRS packet", new Dictionary<string, object?>
                {
                    ["Data"] = Encoding.UTF8.GetString(dataPacket)
                });

                return;
            }

            if (gprsPacket.RequiresAck)
            {
                // Technically this is not a proper ack as it can only ack the gprs sequence number, not the application layer sequence number.
                // In future, to completely avoid any resending from the app layer due to lost acks at the GPRS layer, the app would need to
                // implement its own resend logic, so that the payload being resent only gets resent by the app layer, and this GPRS resending is
                // redundant.  Having said that, as is, the resending of GPRS packets that don't get gprs acks (due to signal loss) is still quite
                // advantageous in that it will make most resends quicker than is possible at the app layer.

                SendGprsAckPacketAsync(gprsPacket.GprsSequenceNumber);
            }

            if (gprsPacket.IsAckPacket)
            {
                _LastGprsLayerAckReceived_Utc = DateTime.UtcNow;
                // MaxValue means idle; the next send arms it again.
                _GprsLayerWatchdogSet_Utc = DateTime.MaxValue;

                return;

            }

            var payload = gprsPacket.IsSecure
                ? (_AreEncryptionKeysSynced
                    ? _AESCypher.Decrypt(gprsPacket.Payload)
                    : null)
                : gprsPacket.Payload;

            if (payload != null)
            {
                var outboundPacket = PacketFactory.Instance.CreatePacket<OutboundPacket>();

                if (outboundPacket != null && outboundPacket.TryParse(payload))
                {
                    _LastAppLayerPacketReceived_Utc = DateTime.UtcNow;
                    _AppLayerWatchdogSet_Utc = DateTime.MaxValue;

                    // Directed packets always pass. Broadcasts pass when any fleet bit overlaps:
                    // pattern 0b0110 against vehicle pattern 0b0010 gives 0b0010, which is
                    // non-zero.
                    if (!outboundPacket.IsBroadcast || Convert.ToBoolean(outboundPacket.FleetPattern & AppState.Vehicle.FleetPattern))
                    {
                        // A mismatched vehicle id is only logged, and the packet is still
                        // processed. The values 0 and ushort.MaxValue are not compared.
                        if (outboundPacket.VehicleId > 0
                            && outboundPacket.VehicleId != ushort.MaxValue
                            && AppState.Vehicle.VehicleID > 0
                            && AppState.Vehicle.VehicleID != outboundPacket.VehicleId)
                        {
                            Logger.LogWarning("VehicleIdChange", $"Working VehicleId {AppState.Vehicle.VehicleID} != OutboundPacket.VehicleId {outboundPacket.VehicleId} on MessageType {outboundPacket.MessageType}");
                        }

                        // This message must be an acknowledgement for a packet we know about.
                        // Don't handle the "packet" as its contents is bogus in this case, don't respond to it, and remove it from the resend buffer if necessary
                        if (outboundPacket.SequenceNumber > 0
                            && _InboundPacketsAwaitingAcknowledgement.TryRemove(outboundPacket.SequenceNumber, out var acknowledgedPacket))
                        {
                            PacketDelivered?.Invoke(this, acknowledgedPacket);

                            switch (acknowledgedPacket.MessageType)
                            {
                                case MessageType.STREET_HAIL_ACK:
                                    // This is now done when hail job received
                                    break;
                                case MessageType.NOT_SUITABLE:
                                    break;
                                case MessageType.DEPLOT:
                                    AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotOnly, "Deplot Message Delivered At Base");
                                    break;
                                // These response ids are the values the sender passed, such as the
                                // job index from SendMeterOnDispatch, and are handed back to the
                                // job store.
                                case MessageType.JOB_METER_ON:
                                    var meterOnTempGuid = acknowledgedPacket.ResponseId;
                                    AppState.Jobs.HandleMeterOnResponse(meterOnTempGuid);
                                    break;
                                case MessageType.JOB_METER_OFF:
                                    var meterOffTempGuid = acknowledgedPacket.ResponseId;
                                    AppState.Jobs.HandleMeterOffResponse(meterOffTempGuid);
                                    break;
                                case MessageType.PRICE_ON_COMPLETION:
                                    var pocTempGuid = acknowledgedPacket.ResponseId;
                                    AppState.Jobs.HandlePriceOnCompletionResponse(pocTempGuid);
                                    break;
                                case MessageType.JOB_INFO_UPDATE:
                                    var id = acknowledgedPacket.ResponseId;
                                    AppState.Jobs.HandleJobInfoUpdateAcknowledgement(id);
                                    break;
                                case MessageType.HOLD_REQUEST:
                                    if (AppState.Vehicle.IsOnHold)
                                    {
                                        AppState.Vehicle.HoldTimeRemaining = 0;
                                    }
                                    break;
                            }
                        }

                        // Runs for every accepted packet, whether or not it just completed a
                        // queued one.
                        await HandleOutboundPacketAsync(outboundPacket);
                    }
                }
            }
        }
        catch (System.Security.Cryptography.CryptographicException cexc)
        {
            Logger.LogException(EventName, "Socket_MessageReceived: CryptographicException", cexc);

            _AreEncryptionKeysSynced = false;
            await CheckSessionKeysAsync();
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Error on handle outbound data packet", ex);
        }

        CheckBaseConnectivityAsync();
    }

    /// <summary>
    /// Dispatches on message type; each case parses its own payload type and updates AppState.
    /// Unknown types are logged. Exceptions from a case are logged here. A few cases return early,
    /// which skips the packet log and analytics at the end.
    /// </summary>
    public async Task HandleOutboundPacketAsync(OutboundPacket outboundPacket)
    {
        try
        {
            switch (outboundPacket.MessageType)
            {
                // Types that need no work beyond the shared logging below; acknowledgements were
                // already matched by sequence number.
                case MessageType.NA:
                case MessageType.ACK:
                case MessageType.JOB_METER_OFF:
                case MessageType.GPS_STATISTICS_MESSAGE:
                case MessageType.SCHEDULE_INFO:
                    break;

                case MessageType.LOGON_CONFIRM:
                    {
                        var payload = PacketFactory.Instance.CreatePacket<LogonResponse>();

                        payload.Parse(outboundPacket.Payload);

                        // Only a confirm for this device's asset id, while a logon is awaited, is
                        // acted on. Any other confirm falls through to the ping.
                        if (payload.SerialNumber == AppState.StorageSecure.AssetId
                            && AppState.Vehicle.BaseLogonStatus == VehicleState.BaseLogonStatuses.AwaitingLogonConfirm)
                        {
                            if (payload.IsLogonSuccessful)
                            {
                                // This returns 0 (the default value) if the driver number doesn't exist
                                SessionPINs.TryGetValue(payload.DriverNumber, out var driverPIN);
                                await AppState.Vehicle.HandleBaseLogonConfirmAsync(payload.ToWebLoginResponse(), DateTime.UtcNow, driverPIN);
                            }
                            else
                            {
                                string loginError;

                                var resultTxt = Enum.IsDefined(typeof(LogonResponse.LogonResponseType), (int)payload.Result)
                                    ? Language.CamelStringLookup(payload.Result.ToString())
                                    : string.Empty;

                                // Other shows the base text alone. Defined results put the
                                // looked-up text before it, and an undefined code gives an empty
                                // lookup.
                                loginError = payload.Result == LogonResponse.LogonResponseType.Other ? payload.LogonMessage : $"{resultTxt}\n\n{payload.LogonMessage}";

                                try
                                {
                                    Logger.LogWarning("LogOnConfirm", "Logon not successful", new Dictionary<string, object?>
                                    {
                                        ["Result"] = (payload.LogonMessage != null ? $"{payload.LogonMessage}, " : "") + resultTxt,
                                        ["Error"] = loginError
                                    });
                                }
                                catch (Exception ex)
                                {
                                    Logger.LogException(EventName, "Error on logon_confirm", ex);
                                }

                                await AppState.Vehicle.HandleBaseLogonDeclineAsync(loginError);
                            }
                        }

                        // Sent after every confirm, successful or not, which arms the app watchdog
                        // again.
                        SendPingRequest();
                    }
                    break;

                case MessageType.LOGOFF_CONFIRM:
                    SetStatusTimerInterval();
                    break;

                case MessageType.LOAD_BALANCING:
                    {
                        var loadManagement = PacketFactory.Instance.CreatePacket<LoadManagement>();
                        loadManagement.Parse(outboundPacket.Payload);
                        AppState.Vehicle.UpdateLoadManagementRules(loadManagement);
                    }
                    break;

                case MessageType.DEVICE_INFO_REQUEST:
                    // Answers a DEVICE_INFO_REQUEST at once, with no delay.
                    await SendDeviceInfoReportAsync();
                    break;

                case MessageType.GPS_ALARM_CONFIRM:
                    // Confirmation details are stored only while a real alarm is active. The
                    // cancel case below is always applied and flagged as a cancel.
                    if (AppState.Vehicle.IsRealAlarmTriggered)
                    {
                        var alarmConfirm = PacketFactory.Instance.CreatePacket<AlarmMessage>();
                        alarmConfirm.Parse(outboundPacket.Payload);
                        AppState.Vehicle.ActiveAlarmDetails = alarmConfirm;
                    }
                    break;

                case MessageType.GPS_ALARM_CANCEL:
                    var alarmCancel = PacketFactory.Instance.CreatePacket<AlarmMessage>();
                    alarmCancel.Parse(outboundPacket.Payload);
                    alarmCancel.IsCancel = true;
                    AppState.Vehicle.ActiveAlarmDetails = alarmCancel;
                    break;

                case MessageType.HOLD_RESPONSE:
                    if (AppState.Vehicle.IsOnHold || AppState.Vehicle.IsRealAlarmTriggered)
                    {
                        // Ignore onhold and offhold responses when already on or off hold, or when in alarm.
                        break;
                    }

                    var holdResponse = PacketFactory.Instance.CreatePacket<HoldResponse>();
                    holdResponse.Parse(outboundPacket.Payload);

                    // IsOnHold is read again after the hold time is set, and that second reading
                    // picks the branch.
                    AppState.Vehicle.HoldTimeRemaining = holdResponse.HoldTime;

                    if (AppState.Vehicle.IsOnHold)
                    {
                        AppState.Vehicle.CancelPlotConfirmation();
                        AppState.Vehicle.ToggleOnHoldTimer(true);
                    }
                    else
                    {
                        AppState.Vehicle.CheckPlotConfirmation();
                        AppState.Vehicle.ToggleOnHoldTimer(false);

                        AppState.Messages.EnqueueGenericMessage(AppState.Language.Not_allowed_to_go_On_Hold_currently);
                    }
                    break;

                case MessageType.CONFIG_SET:

                    var config = PacketFactory.Instance.CreatePacket<ConfigResponse>();
                    config.Parse(outboundPacket.Payload);

                    // A packet numbered beyond the announced total is rejected with a warning. The
                    // return leaves the whole handler, skipping the shared logging.
                    if (config.PacketNumber > config.TotalPacketCount)
                    {
                        AppState.AppAnalytics.ReportWarning(MessageType.CONFIG_SET, "Config Packet Number > Total Packet Count");
                        return;
                    }
                    else
                    {
                        // Packets accumulate per module type in ConfigBuffer. A packet carrying
                        // version 0 leaves the stored version alone, while progress is still
                        // reported.
                        if (!ConfigBuffer.CongfigSets.TryGetValue(config.ModuleType, out var configSet))
                        {
                            configSet = new();
                            ConfigBuffer.CongfigSets[config.ModuleType] = configSet;
                        }

                        configSet.AddConfigPacket(config);

                        uint? versionNumberUpdate = default;
                        if (config.VersionNumber > 0)
                        {
                            versionNumberUpdate = config.VersionNumber;

                            AppState.AppAnalytics.Report(MessageType.CONFIG_SET, $"Receiving {config.ModuleType} packet(s) from base");
                        }

                        AppState.ConfigModules.UpdateModuleVersion(config.ModuleType, versionNumberUpdate, configSet.PacketCount, config.TotalPacketCount);

                        // Saved only when every packet is in and assembly succeeds: 3 of 3
                        // received triggers assembly, while 2 of 3 waits.
                        if (configSet.PacketCount == config.TotalPacketCount
                            && configSet.AssembleConfigPackets())
                        {
                            AppState.ConfigModules.SaveConfigSet(configSet);

                            AppState.AppAnalytics.Report(MessageType.CONFIG_SET, $"{config.ModuleType} updated to v{configSet.VersionNumber}");
                        }
                    }
                    break;

                case MessageType.GPS_MULTI_STATISTICS:
                case MessageType.GPS_MULTI_STATISTICS_EX:

                    var statsUpdated = false;
                    try
                    {
                        var payload = PacketFactory.Instance.CreatePacket<GPSMultiStatisticsResponse>();
                        // The extended message type switches the parser into its extended layout.
                        payload.Parse(outboundPacket.Payload, outboundPacket.MessageType == MessageType.GPS_MULTI_STATISTICS_EX);

                        // Each fleet's stats update its prospect interval and area statistics.
                        // Hot-zone payloads also replace that fleet's hot-zone area list and later
                        // raise the hot-zone event.
                        foreach (var pair in payload.FleetAreaStatsCollection.Values)
                        {
                            AppState.Vehicle.SetProspectInterval(pair.FleetSequenceNumber, pair.ProspectInterval);
                            AppState.Vehicle.FleetAreaStatistics.SetFleetAreaStats(pair);

                            var statsText = string.Concat(pair.AreaStatsCollection.Values);
                            Logger.LogInformation("Stats", $"Received statistic for fleetseq: {pair.FleetSequenceNumber} {statsText}");

                            if (payload.IsHotZones)
                            {
                                AppState.Vehicle.FleetHotZoneList[pair.FleetSequenceNumber] = pair.AreaStatsCollection.Values.Select(x => x.AreaNumber).ToArray();
                                statsUpdated = true;
                            }
                        }

                        // Static local function; it reads AppState directly, so it captures
                        // nothing.
                        static bool isVehicleIdMatch(PlottedCar x) => x.VehicleID == AppState.Vehicle.VehicleID;

                        if (AppState.Vehicle.IsPlotted && AppState.Vehicle.FleetAreaStatistics.TryGetAreaStats(
                                AppState.Vehicle.PrimaryFleetSequenceNumber,
                                AppState.Vehicle.CurrentPlotAreaRankNumber,
                                out var areaStat))
                        {
                            // FindIndex returns -1 when this vehicle is not listed, so pos is 0
                            // and no update fires; index 2 gives position 3.
                            var pos = areaStat.PlottedCars.FindIndex(isVehicleIdMatch) + 1;

                            if (pos > 0)
                            {
                                AppState.Vehicle.UpdatePlotPosition(AppState.Vehicle.CurrentPlotAreaRankNumber, pos, updateSpot: true);

                                CarsInFrontUpdateReceived?.Invoke(this, new EventArgs());
                            }
                        }

                        StatisticsUpdateReceived?.Invoke(this, new EventArgs());

                        if (statsUpdated)
                        {
                            HotzoneStatisticsUpdateReceived?.Invoke(this, new EventArgs());
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(EventName, "Error on handle outbound packet", ex);
                    }
                    break;

                case MessageType.PLOT_RESPONSE:
                    {
                        var plotResponse = PacketFactory.Instance.CreatePacket<PlotResponse>();
                        plotResponse.Parse(outboundPacket.Payload);

                        AppState.Vehicle.SetProspectInterval(plotResponse.FleetSequenceNumber, plotResponse.ProspectInterval);

                        // Set the plot response only if the vehicle is not yet plotted or the plotted area matches the area we're talking about

                        var shouldUpdatePlot = AppState.Vehicle.PlotPositionTimeSet_UTC == default
                            || AppState.Vehicle.CurrentPlotAreaRankNumber == plotResponse.AreaNumber;

                        // An invalid plot only prepares a message, defaulting to the last
                        // requested area number or the word for area. Forward-plot failures also
                        // clear the forward plot.
                        if (plotResponse.InvalidPlot)
                        {
                            if (plotResponse.InvalidPlotReason == InvalidPlotReason.ForwardPlotNotAvailable)
                            {
                                AppState.Vehicle.ClearForwardPlot();

                                if (!plotResponse.IsCustomTextMessagePresent)
                                {
                                    plotResponse.CustomTextMessage = string.Format(AppState.Language.Unable_to_forward_plot_into, _LastSentPlotRequest?.AreaNumber.ToString() ?? AppState.Language.Area);
                                }
                            }
                            else if (!plotResponse.IsCustomTextMessagePresent)
                            {
                                plotResponse.CustomTextMessage = string.Format(AppState.Language.Unable_to_plot_into, _LastSentPlotRequest?.AreaNumber.ToString() ?? AppState.Language.Area);
                            }
                        }
                        else if (plotResponse.AreaNumber <= 0)
                        {
                            // A valid response with area 0 or below means no plot, so the plot is
                            // cleared.
                            AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotOnly, "Plot Response with area number <= 0");
                        }
                        else if (AppState.Vehicle.IsDispatchWorkPermitted)
                        {
                            var plotData = new PlotData(plotResponse);

                            // It's imperative that the this statement occurs before the SetCurrentPlot() to ensure that the PlotData.IsWithinPlottingDistance flag isn't spoofed
                            // In addition, the validity of the fix should be re-evaluate directly before use.
                            if (plotData.PlotType == PlotData.PlotTypeEnum.SoonToClear
                                || plotData.PlotType == PlotData.PlotTypeEnum.UnrestrictiveForwardPlot
                                || (plotData.PlotType == PlotData.PlotTypeEnum.Standard && plotData.IsWithinPlottingDistance(AppState.Location.Current.MifXY)))
                            {
                                AppState.Vehicle.IsWideOfStandardPlot = false;
                            }

                            // The plot itself is only replaced under the rule above, but
                            // statistics and cars in front are applied either way.
                            if (shouldUpdatePlot)
                            {
                                AppState.Vehicle.SetCurrentPlot(plotData);
                            }

                            if (plotResponse.HasStatistics)
                            {
                                AppState.Vehicle.FleetAreaStatistics.UpdateStats(plotResponse.FleetSequenceNumber, plotResponse.AreaNumber, plotResponse.Statistics);

                                StatisticsUpdateReceived?.Invoke(this, new EventArgs());
                            }

                            if (plotResponse.HasCarsInFront)
                            {
                                AppState.Vehicle.FleetAreaStatistics.UpdateCarsInFront(plotResponse);

                                CarsInFrontUpdateReceived?.Invoke(this, new EventArgs());
                            }
                        }

                        if (plotResponse.GoToRank)
                        {
                            AppState.Messages.EnqueueGenericMessage(AppState.Language.Please_Taxi_To_The_Main_Rank);
                        }

                        if (plotResponse.GoToFeeder)
                        {
                            AppState.Messages.EnqueueGenericMessage(AppState.Language.Please_Taxi_To_The_Feeder_Rank);
                        }

                        if (plotResponse.IsCustomTextMessagePresent)
                        {
                            AppState.Messages.EnqueueGenericMessage(plotResponse.CustomTextMessage);
                        }

                        // The reward message is shown only once while a message with the same
                        // title is still active.
                        if (_LastSentPlotRequest?.SpecialPlotType == PlotRequest.SpecialPlotTypes.ShortJobRewardPlot
                            && plotResponse.PriorityPlot)
                        {
                            var message = string.Format(AppState.Language.Received_Short_Job_Reward_In_Area_Rank, plotResponse.AreaOrRank, plotResponse.AreaNumber.ToString());

                            if (!AppState.Messages.HasActiveMessageTitle(message))
                            {
                                AppState.Messages.EnqueueGenericMessage(message);
                            }
                        }

                        // Only update DriverPoints if successful
                        if (plotResponse.HasDriverPoints)
                        {
                            AppState.Vehicle.DriverPoints = plotResponse.DriverPoints;
                        }
                    }
                    break;

                case MessageType.MESSAGE_PACKET:
                    AppState.Messages.EnqueueBaseMessage(outboundPacket.Payload);
                    break;

                case MessageType.PING_REQUEST:
                    SendPingResponse();
                    break;

                case MessageType.SET_DRIVER_POINTS:
                    {
                        SetDriverPoints dp = new SetDriverPoints();
                        dp.Parse(outboundPacket.Payload);
                        AppState.Vehicle.DriverPoints = dp.DriverPoints;
                    }
                    break;

                case MessageType.STREET_HAIL_ACK:
                    AppState.Jobs.HandleStreetHailAckResponse(outboundPacket.Payload);
                    break;

                case MessageType.JOB_UPDATE:
                    AppState.Jobs.HandleJobUpdate(outboundPacket.Payload);
                    break;

                case MessageType.JOB_PACKET:
                    {
                        // Parsed relative to the current plot area.
                        var job = new JobData(outboundPacket.Payload, AppState.Vehicle.CurrentPlotAreaRankNumber);

                        // A pin-requested job that fails bridge validation is dropped without
                        // acknowledgement. The return also skips the shared logging.
                        if (AppState.Vehicle.IsWaitingPinRequestedJob && !TryValidateRequestedPinJob(job))
                        {
                            return;
                        }

                        var status = AppState.Jobs.TryEnqueueJobOffer(job);

                        // Distance to the first pickup is truncated to whole meters for the
                        // acknowledgement.
                        var distanceFromJobMeters = (int)AppState.Location.GetDistanceMeters(job.FirstPickupLocation.LocationMIF);
                        SendJobMessageAcknowledge(outboundPacket.SequenceNumber, job.JobIndex, status, distanceFromJobMeters);
                    }
                    break;

                case MessageType.JOB_PACKET_MODIFY:
                    AppState.Jobs.TryUpdateOnboardJob(outboundPacket.Payload);
                    break;

                case MessageType.JOB_DEALLOCATE:

                    var response = PacketFactory.Instance.CreatePacket<JobDeallocateResponse>();
                    response.Parse(outboundPacket.Payload);

                    (var succeeded, var jobDeallocatedToMeter) = await AppState.Jobs.TryDeallocateJobAsync(response.IndexNumber, JobStatusType.Unknown);

                    // If the meter is still running after deallocation and the current job is not
                    // picked up, the trip continues as a street hail started the same way as the
                    // deallocated job.
                    if (succeeded && AppState.Jobs.IsMeterOn && !(AppState.Jobs.TryGetCurrentJob(out var pickedUpJob) && pickedUpJob.IsPickedUp))
                    {
                        AppState.Jobs.CreateStreetHail(jobDeallocatedToMeter.MeterStartMethod);
                    }
                    break;

                case MessageType.RESET_VACANT:

                    var resetVacantResponse = PacketFactory.Instance.CreatePacket<ResetVacantResponse>();
                    resetVacantResponse.Parse(outboundPacket.Payload);

                    // Recalled wins over cancelled; neither flag gives NoJob.
                    var jobStatus =
                        resetVacantResponse.JobRecalled
                            ? JobStatusType.Recalled
                            : (resetVacantResponse.JobCancelled ? JobStatusType.Cancelled : JobStatusType.NoJob);

                    // An outstanding query on the job being reset is hung up; the query flag is
                    // cleared either way.
                    if (AppState.Vehicle.HasOutstandingQuery && AppState.NativeSystem.TryGetVoipClient(out var voipClient)
                        && AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.JobIndex == resetVacantResponse.JobIndex)
                    {
                        voipClient.Hangup("RESET_VACANT");
                    }

                    AppState.Vehicle.HasOutstandingQuery = false;

                    (succeeded, var jobDeallocated) = await AppState.Jobs.TryDeallocateJobAsync(resetVacantResponse.JobIndex, jobStatus);

                    if (succeeded && AppState.Jobs.IsMeterOn)
                    {
                        if (!(AppState.Jobs.TryGetCurrentJob(out var currentJob_) && currentJob_.IsPickedUp))
                        {
                            AppState.Jobs.CreateStreetHail(jobDeallocated.MeterStartMethod);
                        }
                    }

                    // Clear plot straight away, will be reset soon after again.
                    if (resetVacantResponse.GPSAvailable)
                    {
                        AppState.Vehicle.TryGoGPSWorkAvailable("RESET_VACANT request");
                    }
                    else
                    {
                        AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, "RESET_VACANT request");
                    }

                    // The penalty expiry is absolute: 120 penalty seconds give now plus two
                    // minutes.
                    AppState.Vehicle.PenaltyExpiry_Utc = DateTime.UtcNow.AddSeconds(resetVacantResponse.PenaltyTimeSeconds);

                    // Set back-dates the vacant clock, so 300 seconds makes the vehicle vacant
                    // since five minutes ago. Reinstate restores the previous stamp, and any other
                    // type leaves it unchanged.
                    switch (resetVacantResponse.VacantTimeType_)
                    {
                        case ResetVacantResponse.VacantTimeType.Set:
                            AppState.Vehicle.VacantTimeSet_Utc = DateTime.UtcNow.AddSeconds(-resetVacantResponse.VacantTimeSeconds);
                            break;

                        case ResetVacantResponse.VacantTimeType.ReinstatePreviousVacantTimePlusInterim:
                            AppState.Vehicle.VacantTimeSet_Utc = AppState.Vehicle.PreviousVacantTimeSet_Utc;
                            break;
                    }

                    var instruction = resetVacantResponse.Instruction;
                    if (!string.IsNullOrWhiteSpace(instruction))
                    {
                        AppState.Messages.EnqueueGenericMessage(
                            AppState.Language.Message,
                            instruction,
                            isUserConfirmationRequired: true);
                    }

                    // Only update DriverPoints if successful
                    if (resetVacantResponse.HasDriverPoints)
                    {
                        AppState.Vehicle.DriverPoints = resetVacantResponse.DriverPoints;
                    }

                    AppState.PageNav.TryBringAppToForeground();
                    break;

                // A ring is answered only if every filter passes: load management and job-request
                // permission, location permission, job conditions, roster, driver points when
                // enabled, destination, ring distance, and not crossing a fence. Any failure
                // breaks out without a reply.
                case MessageType.GPS_RING:

                    // Check if permission per loadbalancing to allow the response
                    if (AppState.Vehicle.LoadManagementControlFlags.DisableGPSRingResponse || !AppState.Jobs.CanAutoRequestJobs)
                    {
                        break;
                    }

                    if (!AppState.Location.Current.IsGpsRingResponsePermitted)
                    {
                        break;
                    }


                    // Check if the ring matches our criteria
                    GPSRing gpsRing;
                    {
                        gpsRing = PacketFactory.Instance.CreatePacket<GPSRing>();
                        gpsRing.Parse(outboundPacket.Payload);
                    }

                    // Meets our configuration
                    if (!AppState.Vehicle.MeetsConditions(gpsRing.JobConditions))
                    {
                        break;
                    }

                    // Roster - needs better check later on for the time also.
                    if (!gpsRing.RosterApplies)
                    {
                        break;
                    }

                    // Meets our driver points
                    if (AppState.ConfigModules.VehicleSettings.DriverLogonSettings.DriverPointsEnabled
                        && gpsRing.DriverPointsPresent
                        && AppState.Vehicle.DriverPoints < gpsRing.DriverPointsRequired)
                    {
                        break;
                    }

                    // Meets our destination setting
                    if (!AppState.Vehicle.MeetsDriverDestinationRequirements(gpsRing))
                    {
                        break;
                    }

                    // Within ring range
                    var rangeMeters = AppState.Location.GetDistanceMeters(gpsRing.Mif);
                    if (rangeMeters <= gpsRing.RingSizeMeters)
                    {
                        // Test prohibited region
                        if (!AppState.ConfigModules.FenceFile.IntesectsFence(AppState.Location.Current.MifXY, gpsRing.Mif.ToPointI()))
                        {
                            // Distance in 50 m units, rounded half away from zero: 125 m gives 3,
                            // and 120 m gives 2.
                            var distanceFromJob50Meters = (int)Math.Round(rangeMeters / 50, MidpointRounding.AwayFromZero);

                            var payload = PacketFactory.Instance.PreparePacket(new GPSRingResponse()
                            {
                                JobIndex = gpsRing.JobIndex,
                                VehicleID = AppState.Vehicle.VehicleID,
                                VacantTime = AppState.Vehicle.VacantTimeMinutes,
                                PlottedTime = AppState.Vehicle.PlottedTimeMinutes,
                                DistanceFromJob50Meters = distanceFromJob50Meters,

                                DriverPoints = AppState.Vehicle.DriverPoints > short.MinValue ? AppState.Vehicle.DriverPoints : (short)0,
                                PriorityPayBack1 = false,
                                PriorityPayBack2 = false,
                                PriorityPayBack3 = false,
                                SrcCommsInterfaceID = 0,
                            });

                            // Calculate the travel time/distance to pickup (if requested)
                            if (gpsRing.CalculateRoute
                                && (int)gpsRing.Mif.Accuracy <= AppState.ConfigModules.VehicleSettings.NavigationSettings.LocationAccuracyThreshold)
                            {
                                // The route is fetched only when the ring asks for it and the ring
                                // position's accuracy is within the navigation threshold.
                                var destinationDistResult = await GMapV2Direction.GetDirectionsAsync(
                                    AppState.Location.Current.GpsLocation.LatLong,
                                    gpsRing.Mif.ToLatLon(),
                                    AppState.CityFleetSettings.UseAdvancedNavigationRouteCalulation);

                                if (destinationDistResult.IsValid)
                                {
                                    payload.TravelDistanceMeters = destinationDistResult.Distance_m;

                                    // Round to the nearest minute, with any excess taking a further minute from the vehicle's favour
                                    var justTime = destinationDistResult.Time_s / 60;
                                    // Examples: 150 s splits into 2 and 30, giving 3 minutes; 125
                                    // s splits into 2 and 5, giving 2; 40 s gives 0 whole minutes,
                                    // so 1.
                                    var excess = destinationDistResult.Time_s % 60;

                                    // Don't round if time is less than 1 minute ! Always give the vehicle more than zero minutes. And if excess then give one whole minute.
                                    payload.TravelTimeMinutes = (justTime == 0 || excess >= 30 ? justTime + 1 : justTime);
                                }
                            }

                            SendGpsRingResponse(payload);
                        }
                    }
                    break;

                case MessageType.GPS_COV_RING:
                    // Cover rings are handled only when logged on; the city id is set before
                    // parsing.
                    if (AppState.Vehicle.IsLoggedOn)
                    {
                        var coverJobReponse = PacketFactory.Instance.CreatePacket<CoverJobResponse>();
                        coverJobReponse.CityId = AppState.Vehicle.CityId;

                        coverJobReponse.Parse(outboundPacket.Payload);

                        AppState.Jobs.UpdateCoverJob(coverJobReponse);
                    }

                    break;

                case MessageType.GPS_COVER_NOTAV:

                    var coverJobNotAv = PacketFactory.Instance.CreatePacket<CoverNotAvResponse>();
                    coverJobNotAv.Parse(outboundPacket.Payload);

                    // A dispatch-ring loss notice raises the lost event only when another vehicle
                    // won. Any other notice removes the cover job.
                    if (coverJobNotAv.DispatchRingLoser)
                    {
                        if (coverJobNotAv.WinningVehicleID != AppState.Vehicle.VehicleID)
                        {
                            MainViewModel.InvokeDispatchRingLost(true);
                        }
                    }
                    else
                    {
                        AppState.Jobs.RemoveCoverJob(coverJobNotAv);
                    }

                    break;

                case MessageType.ADVANCE_BOOKING:

                    // Parsed only when logged on, and applied only when advance booking is
                    // enabled.
                    if (AppState.Vehicle.IsLoggedOn)
                    {
                        var advanceBookingResponse = PacketFactory.Instance.CreatePacket<AdvanceBookingResponse>();
                        advanceBookingResponse.Parse(outboundPacket.Payload);

                        if (AppState.Vehicle.IsAdvanceBookingEnabled)
                        {
                            AppState.Jobs.UpdateAdvanceBooking(advanceBookingResponse);
                        }
                    }

                    break;

                case MessageType.ADVANCE_BOOKING_NOTAV:

                    var advanceBookingNotAvailableResponse = PacketFactory.Instance.CreatePacket<AdvanceBookingNotAvResponse>();

                    advanceBookingNotAvailableResponse.Parse(outboundPacket.Payload);

                    if (AppState.Vehicle.IsAdvanceBookingEnabled)
                    {
                        AppState.Jobs.RemoveAdvanceBooking(advanceBookingNotAvailableResponse);
                    }
                    break;

                case MessageType.GPS_DISPATCH_RING:

                    // Dispatch-ring offers are ignored when the job store cannot take one.
                    if (!AppState.Jobs.CanRequestDispatchRingJob)
                    {
                        break;
                    }

                    var dispatchRingResponse = PacketFactory.Instance.CreatePacket<DispatchRingResponse>();
                    dispatchRingResponse.CityId = AppState.Vehicle.CityId;
                    dispatchRingResponse.Parse(outboundPacket.Payload);
                    AppState.Jobs.SetDispatchRing(dispatchRingResponse);

                    break;

                case MessageType.INHIBIT:
                    var inhibitResponse = PacketFactory.Instance.CreatePacket<InhibitResponse>();
                    inhibitResponse.Parse(outboundPacket.Payload);

                    var inhibitType = inhibitResponse.GetInhibitType();

                    string? msg;
                    // Inhibit off clears the state, showing the base text or a default. A timed
                    // inhibit still in the future sets the end time and shows the base text, or a
                    // local-time fallback that includes the date only when it is not today. A
                    // timed inhibit already past shows nothing and changes nothing. An untimed
                    // inhibit sets the state without an end time.
                    if (inhibitType == InhibitTypes.InhibitOff)
                    {
                        msg = !string.IsNullOrWhiteSpace(inhibitResponse.MessageToDriver)
                            ? inhibitResponse.MessageToDriver
                            : AppState.Language.Your_Inhibit_has_been_removed;

                        AppState.Vehicle.SetInhibitState(inhibitType, null);
                    }
                    else if (inhibitResponse.InhibitEndTime_UTC > DateTime.MinValue)
                    {
                        if (inhibitResponse.InhibitEndTime_UTC > DateTime.UtcNow)
                        {
                            msg = inhibitResponse.MessageToDriver;

                            if (string.IsNullOrWhiteSpace(msg))
                            {
                                var inhibitLocalTime = inhibitResponse.InhibitEndTime_UTC.ToLocalTime();
                                var dateString = inhibitLocalTime.Date == DateTime.Now.Date
                                    ? inhibitLocalTime.ToString("HH:mm")
                                    : inhibitLocalTime.ToString("d MMM - HH:mm");

                                msg = $"You have been inhibited until {dateString}";
                            }

                            AppState.Vehicle.SetInhibitState(inhibitType, inhibitResponse.InhibitEndTime_UTC);
                        }
                        else
                        {
                            // Inhibit has expired, including client show message
                            msg = null;
                        }
                    }
                    else
                    {
                        msg = !string.IsNullOrWhiteSpace(inhibitResponse.MessageToDriver)
                            ? inhibitResponse.MessageToDriver
                            : AppState.Language.You_have_been_inhibited_Please_contact_a_manager;

                        AppState.Vehicle.SetInhibitState(inhibitType, null);
                    }

                    if (msg != null)
                    {
                        AppState.Messages.EnqueueGenericMessage("", msg, false, true, 30);
                    }

                    break;

                case MessageType.GOTO_VOICE:

                    GotoVoice(outboundPacket.Payload);
                    break;

                case MessageType.GOTO_DATA:

                    // Hangs up an active non-alarm VoIP call before returning to data, and
                    // re-checks plot confirmation. The query flag is cleared regardless.
                    if (AppState.NativeSystem.TryGetVoipClient(out var syncVoipClient)
                        && !syncVoipClient.CurrentState.InAlarm
                        && !syncVoipClient.IsFree)
                    {
                        syncVoipClient.Hangup("GOTO_DATA");
                        AppState.Vehicle.CheckPlotConfirmation();
                    }

                    AppState.Vehicle.HasOutstandingQuery = false;

                    break;

                case MessageType.CARD_SWIPE_RESPONSE:

                    var cardResponse = PacketFactory.Instance.CreatePacket<CardSwipeResponse>();
                    cardResponse.Parse(outboundPacket.Payload);

                    // Applies only to a known job that is not complete. Errors go to the UI event
                    // when the driver typed the account, or to a notification that removes a
                    // pending account. Required fields are forwarded to the UI. A clean response
                    // records sign-on-glass needs and any promotion, sets the pending account, and
                    // persists the job.
                    if (AppState.Jobs.TryGetJob((int)cardResponse.JobIndex, false, out var swipeJob) && !swipeJob.IsComplete)
                    {
                        var details = new AccountPaymentDetails(cardResponse);

                        if (details.Errors.Length > 0)
                        {
                            if (swipeJob.IsDriverAddedAccountNumberPresent)
                            {
                                CardSwipeErrorsUpdated?.Invoke(this, details.Errors);

                                swipeJob.DriverAddedAccountNumber = null;
                            }
                            else if (swipeJob.IsAccountPending)
                            {
                                AppState.Messages.DisplayImmediateNotification(AppState.Language.Account_Validation_Failure, string.Join(", ", details.Errors), -1, PriorityMessageType.Cross);

                                swipeJob.RemovePendingAccount();
                            }
                        }
                        else if (details.RequiredFields.Length > 0)
                        {
                            CardSwipeRequiredFieldsUpdated?.Invoke(null, details.RequiredFields);
                        }
                        else
                        {
                            swipeJob.JobPacket.IsSignOnGlassPresent = cardResponse.SignOnGlassRequired;
                            if (cardResponse.SignOnGlassRequired)
                            {
                                swipeJob.JobPacket.SignOnGlassUploadURI = cardResponse.SignOnGlassSignatureUploadURL;
                            }

                            if (cardResponse.IsDiscountOrPromotionPresent)
                            {
                                swipeJob.AddPromotion(cardResponse.BookingPromotion, string.Empty, string.Empty);
                            }

                            swipeJob.SetPendingAccount(details, cardResponse.SwipeSequenceNumber, cardResponse.POCTemplateId, cardResponse.IsDiscountOrPromotionPresent, cardResponse.AccountCardType);

                            AppState.Jobs.PersistJob((int)swipeJob.JobIndex);
                        }
                    }
                    break;

                case MessageType.ROSTER:
                    // Applies the roster, then stores the raw bytes for later use.
                    ApplyRoster(outboundPacket.Payload);

                    AppState.Storage.DriverRoster = outboundPacket.Payload;
                    break;

                case MessageType.JOB_INFO_UPDATE:
                    var jobInfoUpdate = PacketFactory.Instance.CreatePacket<JobInfoUpdate>();
                    jobInfoUpdate.Parse(outboundPacket.Payload);
                    AppState.Jobs.UpdateJobInformation(jobInfoUpdate);
                    break;

                case MessageType.CRASH_DUMP:
                    // Builds a status dump and passes it to SendCrashDump.
                    string text = Logger.CreateStatusDump();
                    SendCrashDump(text);
                    break;

                case MessageType.DRIVER_DESTINATION_RESPONSE:

                    var driverDestinationResponse = PacketFactory.Instance.CreatePacket<SetDriverDestinationResponse>();
                    driverDestinationResponse.Parse(outboundPacket.Payload);

                    AppState.Vehicle.ProcessDriverDestinationResponse(driverDestinationResponse);

                    break;

                case MessageType.VALIDATE_VEHICLE_RESPONSE:
                    {
                        _LastValidateVehicleResponseSequenceNumber = outboundPacket.SequenceNumber;

                        var payload = PacketFactory.Instance.CreatePacket<ValidateVehicleResponse>();

                        payload.Parse(outboundPacket.Payload);

                        if (payload.IsAssetKnown)
                        {
                            AppState.Storage.ValidateVehicleResponse = outboundPacket.Payload;

                            AppState.Vehicle.SetValidateVehicleResponse(payload);

                            // The default candidate holds DateTime.MinValue, so a response
                            // numbered 0 before any candidate was set never passes the 60-second
                            // test. A matching response at 45 s persists the endpoint; one at 75 s
                            // does not.
                            if (outboundPacket.SequenceNumber == _CandidateSocketEndpoint.SequenceNumber)
                            {
                                var timeDiff = DateTime.UtcNow - _CandidateSocketEndpoint.DateTime_UTC;
                                if (timeDiff.TotalSeconds < 60)
                                {
                                    AppState.StorageSecure.DispatchServerUri = _CandidateSocketEndpoint.Address;
                                    AppState.StorageSecure.DispatchServerPort = _CandidateSocketEndpoint.Port;
                                }
                            }
                        }

                        // Raised for known and unknown assets alike, carrying which of the two it
                        // was.
                        ValidateVehicleResponseReceived?.Invoke(this, payload.IsAssetKnown);
                    }
                    break;

                default:

                    Logger.LogWarning(EventName, $"Socket_MessageReceived: packet not handled: {outboundPacket.MessageType}");
                    break;
            }

            // Logging and analytics failures are swallowed so they cannot affect the packet that
            // was just handled.
            try
            {
                Logger.LogUdpDataPacket(outboundPacket);
                AppState.AppAnalytics.Report(outboundPacket.MessageType);
            }
            catch { /* Don't crash, api failure */ }
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, "Error on handle outbound packet", ex);
        }
    }

    /// <summary>
    /// An on-hold answer only marks a query as outstanding. With VoIP details and a client, the
    /// query flag is cleared, plot confirmation cancelled and volume restored. For a customer call
    /// with stored details, that number and job data are used, the stored details cleared, and the
    /// call counted on the matching leg. Dialling then uses the configured maximum call duration.
    /// </summary>
    void GotoVoice(byte[] data)
    {
        var response = PacketFactory.Instance.CreatePacket<GoToVoiceRequest>();

        response.Parse(data);

        if (response.IsOnHold)
        {
            AppState.Vehicle.HasOutstandingQuery = true;

            return;
        }

        if (response.HasVoipDetails && AppState.NativeSystem.TryGetVoipClient(out var voipClient))
        {
            AppState.Vehicle.HasOutstandingQuery = false;
            AppState.Vehicle.CancelPlotConfirmation();
            voipClient.SetSpeakerVolume(AppState.Vehicle.LastSetQuerySpeakerVolumePercentage);

            var phoneNumber = response.PhoneNumber;
            ushort jobIndex = 0;
            ulong jobNumber = 0;
            byte jobLegIndex = 0;
            var name = "";
            var address = "";

            if (response.Reason == GoToVoiceRequest.ReasonType.CustomerCall
                && !string.IsNullOrWhiteSpace(AppState.Vehicle.OutstandingCustomerCallDetails.NumberToCall))
            {
                phoneNumber = AppState.Vehicle.OutstandingCustomerCallDetails.NumberToCall;
                jobIndex = AppState.Vehicle.OutstandingCustomerCallDetails.JobIndex;
                jobNumber = AppState.Vehicle.OutstandingCustomerCallDetails.JobNumber;
                jobLegIndex = AppState.Vehicle.OutstandingCustomerCallDetails.JobLegIndex;
                name = AppState.Vehicle.OutstandingCustomerCallDetails.CustomerName;
                address = AppState.Vehicle.OutstandingCustomerCallDetails.Address;
                AppState.Vehicle.ClearCustomerCallDetails();

                if (AppState.Jobs.TryGetCurrentJob(out var currentJob))
                {
                    var jobLeg = currentJob.JobPacket.JobLocations
                        .FirstOrDefault(x => x.JobLegIndex == jobLegIndex);

                    if (jobLeg != null)
                    {
                        jobLeg.TotalDirectCustomerCallsAlreadyMade++;

                        // The value can't be persisted from this reference of jobLeg, only from the view model accessible instance.
                        AppState.Jobs.PersistOnboardJobs();
                    }
                }
            }

            voipClient.Call(
                response.VoIPDomain,
                response.VoIPUser,
                response.VoIPPassword,
                phoneNumber,
                false,
                false,
                true,
                response.VoIPAuthUser,
                response.Reason == GoToVoiceRequest.ReasonType.CustomerCall,
                response.ReasonDescription,
                AppState.ConfigModules.VehicleSettings.JobSettings.DirectCustomerCallMaximumDurationSeconds,
                new CallJobDetails
                {
                    JobIndex = jobIndex,
                    JobNumber = jobNumber,
                    JobLegIndex = jobLegIndex,
                    Name = name,
                    Address = address,
                });
        }
    }

    /// <summary>
    /// Parses bytes into an outbound packet without touching watchdogs, acks or the resend table;
    /// ack frames and unparsable frames yield false. Secure payloads are decrypted with the current
    /// cypher whether or not the keys are marked synced.
    /// </summary>
    public bool DataPacketToOutboundPacket(byte[] dataPacket, [NotNullWhen(true)] out OutboundPacket? outboundPacket)
    {
        bool isSuccess;
        var gprsPacket = new GPRSPacket();
        if (gprsPacket.TryParse(dataPacket) && !gprsPacket.IsAckPacket)
        {
            var decrytpedBytes = gprsPacket.IsSecure ? _AESCypher.Decrypt(gprsPacket.Payload) : gprsPacket.Payload;
            outboundPacket = PacketFactory.Instance.CreatePacket<OutboundPacket>();
            isSuccess = outboundPacket.TryParse(decrytpedBytes);
        }
        else
        {
            outboundPacket = null;
            isSuccess = false;
        }

        return isSuccess;
    }
    #endregion Internal

    #region Timers

    /// <summary>
    /// Scales the standard period by the load-management flag. For 30 s: 30000 ms by default, 60000
    /// for Slow, 120000 for VerySlow, and Int32.MaxValue for DoNotSend.
    /// </summary>
    private int GetLoadBalancingPeriod_ms(int startingPeriod_s)
    {
        int newPeriod_ms;
        switch (AppState.Vehicle.LoadManagementControlFlags.StatusReportInterval)
        {
            case LMVehicleReportFlags.StatusReportIntervalType.Slow:
                newPeriod_ms = startingPeriod_s * 2000; break;
            case LMVehicleReportFlags.StatusReportIntervalType.VerySlow:
                newPeriod_ms = startingPeriod_s * 4000; break;
            case LMVehicleReportFlags.StatusReportIntervalType.DoNotSend:
                newPeriod_ms = Int32.MaxValue; break;
            default:
                newPeriod_ms = startingPeriod_s * 1000; break;
        }
        return newPeriod_ms;
    }

    /// <summary>
    /// Created in the constructor. StopTimers halts all six, and the public Start methods restart
    /// the two that are started on demand.
    /// </summary>
    readonly PCLTimer _StatusTimer;
    readonly PCLTimer _ResendTimer;
    readonly PCLTimer _ConfigUpdateTimer;
    readonly PCLTimer _AlarmContinueTimer;
    readonly PCLTimer _OfflineCheckTimer;
    readonly PCLTimer _KeepSocketAliveTimer;

    /// <summary>
    /// First match wins: real alarm, app en-route tracking, then detail reporting on a job. Next
    /// comes the load-balanced standard period when logged on, offline, configured for standard
    /// tracking, or before any user logs on. Otherwise the period is 3 minutes while the ignition
    /// is on or the vehicle is moving, else 15 minutes. A setting of 0 skips its tier.
    /// </summary>
    public void SetStatusTimerInterval()
    {
        if (AppState.Vehicle.IsRealAlarmTriggered)
        {
            _StatusTimer.Period_ms = AlarmStatusTimerFrequency_seconds * 1000;
            return;
        }

        if (AppState.Jobs.TryGetCurrentJob(out var job)
            && job.JobPacket.IsAppEnRouteTrackingEnabled
            && AppState.ConfigModules.VehicleSettings.TrackingSettings.AppTrackingReportFrequency_seconds > 0)
        {
            _StatusTimer.Period_ms = AppState.ConfigModules.VehicleSettings.TrackingSettings.AppTrackingReportFrequency_seconds * 1000;
            return;
        }

        if (AppState.Jobs.IsOnJob && AppState.ConfigModules.VehicleSettings.TrackingSettings.DetailReportFrequency_seconds > 0)
        {
            _StatusTimer.Period_ms = AppState.ConfigModules.VehicleSettings.TrackingSettings.DetailReportFrequency_seconds * 1000;
            return;
        }

        if (AppState.Vehicle.IsLoggedOn
            || IsInOfflineMode
            || AppState.ConfigModules.VehicleSettings.TrackingSettings.UseStandardTrackingWhenLoggedOff
            || !AppState.HasUserLoggedOn)
        {
            _StatusTimer.Period_ms = GetLoadBalancingPeriod_ms(StandardStatusFrequency_seconds);
            return;
        }

        if (AppState.Vehicle.IsIgnitionOn || AppState.Location.IsConsideredToBeMoving)
        {
            _StatusTimer.Period_ms = 3 * 60 * 1000;
            return;
        }

        _StatusTimer.Period_ms = 15 * 60 * 1000;
    }

    /// <summary>
    /// async void, so this try/catch is the only error boundary. Skips while keys are pending or
    /// there is no internet. A packet under its retry limit is resent once the retry interval has
    /// passed since its last attempt. A packet at its limit is removed and reported through
    /// PacketFailed. Critical packets never reach their limit. ConcurrentDictionary allows removal
    /// during this enumeration.
    /// </summary>
    async void ResendTimer_Tick()
    {
        try
        {
            if (!IsAwaitingEncryptionKeySynchonization && AppState.HasInternetConnection)
            {
                foreach (var kvp in _InboundPacketsAwaitingAcknowledgement)
                {
                    var packet = kvp.Value;
                    if (packet.RetryNumber < packet.MaxTransmissionRetries)
                    {
                        // With a 15 s interval, a packet last tried 16 s ago is resent and its
                        // retry count goes up by one.
                        if ((DateTime.UtcNow - packet.LastSendAttempt_UTC).TotalSeconds > _TransmissionRetrySeconds)
                        {
                            packet.RetryNumber = packet.RetryNumber + 1;

                            await TrySendGprsPacketAsync(packet);
                        }
                    }
                    else
                    {
                        _InboundPacketsAwaitingAcknowledgement.TryRemove(kvp.Key);

                        PacketFailed?.Invoke(this, packet);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, nameof(ResendTimer_Tick), ex);
        }
    }

    /// <summary>
    /// Sends a continuation only while no earlier alarm packet is still queued, so retries and
    /// continuations never stack. The trigger source is carried over from the last alarm sent.
    /// </summary>
    void AlarmContinueTimer_Tick()
    {
        if (AppState.Vehicle.IsRealAlarmTriggered
            && !_InboundPacketsAwaitingAcknowledgement.Values.Any(x => x.MessageType == MessageType.STATUS_GPS_ALARM))
        {
            SendAlarmRequest(true, _LatestAlarmRequest.IsExternalTrigger);
        }
    }

    /// <summary>
    /// Sends only with internet, and only when load management allows status reports; before any
    /// user has logged on, the DoNotSend flag is ignored.
    /// </summary>
    void StatusTimer_Tick()
    {
        if (AppState.HasInternetConnection
            && (AppState.Vehicle.LoadManagementControlFlags.StatusReportInterval != LMVehicleReportFlags.StatusReportIntervalType.DoNotSend || !AppState.HasUserLoggedOn))
        {
            // Don't send status reports when operating in an offline environment as it puts useless info into the base systems
            SendStatusReport(MessageType.STATUS_REPORT);
        }
    }

    /// <summary>
    /// Removes every queued packet of the given type. Those packets will neither be resent nor
    /// reported as failed.
    /// </summary>
    void RemoveResendMessage(MessageType messageType)
    {
        foreach (var key in _InboundPacketsAwaitingAcknowledgement
            .Where(x => x.Value.MessageType == messageType)
            .Select(x => x.Key))
        {
            _InboundPacketsAwaitingAcknowledgement.TryRemove(key);
        }
    }

    /// <summary>
    /// Stops all six timers; nothing here restarts them.
    /// </summary>
    public void StopTimers()
    {
        _KeepSocketAliveTimer.Stop();
        _StatusTimer.Stop();
        _ResendTimer.Stop();
        _ConfigUpdateTimer.Stop();
        _AlarmContinueTimer.Stop();
        _OfflineCheckTimer.Stop();
    }

    #endregion Timers

    #region jobPinNumber

    /// <summary>
    /// A job can be rejected only when bridges are supported and one is connected. If the first
    /// bridge rejects the order, a not-suitable request with ExpectingAJob is sent when the bridge
    /// gave a reason, a warning is logged, and false is returned. Otherwise the job counts as
    /// matched: it is logged, the pending pin request is cleared, and true is returned.
    /// </summary>
    bool TryValidateRequestedPinJob(JobData jobData)
    {
        // When receive a job waiting to validate against requested pin number, and a bridge device is supported
        // Validate the job requested pin against bridged pin
        if (AppState.Devices.IsJobBridgeSupported)
        {
            if (AppState.Devices.ConnectedJobBridges.FirstOrDefault() is IJobBridge bridgeDevice
                && !bridgeDevice.ValidateReceivedJob(jobData.OrderNumber, AppState.Vehicle.RequestedJobPin, out var rejectReason))
            {
                // The job packet contains the order number, can't do anything with it because the bridge
                // is busy processing another job at this time. The best thing to do is to reject this job.
                // This should eventually time out and come back as a random, unbridged job.
                // Ideally the bridge device would do a pre-screen to keep the expecting state for longer.
                var msg = $"Job #{jobData.JobNumber} with order number {jobData.OrderNumber} does not match (or have) PIN {AppState.Vehicle.RequestedJobPin}";

                if (rejectReason != JobNotSuitableRequest.NotSuitableReasonType.None)
                {
                    AppState.CommsUdp.SendJobNotSuitableRequest(jobData.JobIndex, JobNotSuitableRequest.NotSuitableReasonType.ExpectingAJob);

                    msg = $"Job #{jobData.JobNumber} is rejected with reason {rejectReason} due to order number {jobData.OrderNumber} does not match (or have) PIN {AppState.Vehicle.RequestedJobPin}";
                }

                Logger.LogWarning("PinJob", msg, CreatePinJobLogData((int)jobData.JobNumber, jobData.JobIndex, jobData.OrderNumber, rejectReason, 406));

                return false;
            }
        }

        // Job PIN number matched
        Logger.LogInformation("PinJob", $"Job #{jobData.JobNumber} with order number {jobData.OrderNumber} match (or have) PIN {AppState.Vehicle.RequestedJobPin}",
            CreatePinJobLogData((int)jobData.JobNumber, jobData.JobIndex, jobData.OrderNumber, JobNotSuitableRequest.NotSuitableReasonType.None, 202));

        AppState.Vehicle.ClearPendingRequestPinJob();

        return true;
    }

    /// <summary>
    /// Nests job and PIN details under a Data key, matching the other structured log entries in
    /// this class.
    /// </summary>
    static Dictionary<string, object?> CreatePinJobLogData(int jobNumber, int jobIndex, string jobOrderNumber, JobNotSuitableRequest.NotSuitableReasonType reason, int result)
    {
        return new Dictionary<string, object?>
        {
            ["Data"] = new Dictionary<string, object?>
            {
                ["Module"] = "job",
                ["Result"] = result,
                ["JobNumber"] = jobNumber,
                ["JobIndex"] = jobIndex,
                ["JobOrderNumber"] = jobOrderNumber,
                ["RequestedJobPin"] = AppState.Vehicle.RequestedJobPin,
                ["RejectReason"] = reason
            }
        };
    }


    #endregion
}
