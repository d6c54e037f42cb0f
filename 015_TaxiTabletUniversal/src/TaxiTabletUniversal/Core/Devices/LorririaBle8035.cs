/*
 * Reads analog input frames from a Lorriria BLE IO card, turns them into vehicle state and drives
 * two of the card's outputs. ConnectActionAsync attaches the serial handlers. Each frame of at
 * least two bytes refreshes the heartbeat and is sent by channel to ignition, alarm, meter or
 * voltage handling. Alarm and meter readings go through change-only setters, which start the
 * debounce timer or call MeterAction. A 5 s watchdog clears IsVerified when frames stop, and
 * IsVerified gates the roof light and aux writes.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices;

public class LorririaBLE8035 : IODevice, IRoofLightControl
{
    private const string EventName = "LorririaBle8035";
    private ITxRx _TxRx;

    //IO Device Channels
    private const byte _IgnitionKey = 49; //Lorriria Port1 - Ignition+5 input '1'
    private const byte _AlarmKey = 50; //Lorriria Port2 - Roof light switch/Driver alarm  input '2'
    private const byte _MeterMonitorKey = 51; //Lorriria Port3 - Meter Control input #1 '3'
    private const byte _VoltageKey = 53; //Lorriria Port5 - Voltage
    private const byte _MeterControllerKey = 55; //Lorriria Port7
    private const byte _AuxControllerKey = 57;  //Lorriria Port9


    //IO Device Thresholds
    private const ushort _IgnitionThreshold = 450;
    private const ushort _MeterThreshold = 225;
    private const ushort _AlarmThreshold = 2175;
    
    //IO Device States
    private bool _IsMeterHighSet = false;

    //Watchdog Timer
    private readonly PCLTimer _WatchDogTimer;
    /// <summary>
    /// Seconds of silence allowed before the watchdog clears IsVerified; a reading exactly at 10 s
    /// does not trip it, because the test is strictly greater.
    /// </summary>
    private const double _WatchdogAlert_s = 10;

    //Alarm
    private bool _AlarmPushed = false;
    /// <summary>
    /// Created with TriggerAlarm as its callback, so a pressed alarm input raises the alarm only
    /// through this timer; its period is later replaced from VehicleSettings.
    /// </summary>
    private readonly PCLTimer _AlarmDebounceTimer;

    public override TransportLayerProtocolType TransportLayerProtocol => TransportLayerProtocolType.SingleChannelSerialPort;

    public override DeviceRole DeviceRoles => DeviceRole.InputOutputIOCard;

    public override string DeviceName => "LORRIRIA IO BLE Module (8035)";

    public override ITxRx TxRx => _TxRx;

    /// <summary>
    /// Acts only on a real change, so repeated pressed readings do not restart the debounce timer;
    /// a released reading stops it.
    /// </summary>
    bool AlarmPushed
    {
        set {
            if (_AlarmPushed != value)
            {
                _AlarmPushed = value;
                Logger.LogWarning("8035", $"8035: AlarmPushed = {_AlarmPushed}");
                if (value)
                    _AlarmDebounceTimer.Start(false, false);
                else
                    _AlarmDebounceTimer.Stop();
            }
        }
    }

    /// <summary>
    /// The field is assigned before MeterAction runs because MeterAction reads _IsMeterHighSet, not
    /// the value passed in.
    /// </summary>
    bool IsMeterHighSet
    {
        set
        {
            if (_IsMeterHighSet != value)
            {
                _IsMeterHighSet = value;
                Logger.LogInformation(EventName, $"8035: IsMeterHighSet = {_IsMeterHighSet}");
                MeterAction();
            }
        }
    }

    public virtual bool DriverToggleEnabled => true;

    ////PRIVATE FIELDS

    //Out put control messages
    private readonly byte[] _MeterOffMessage = new byte[1]
    { 0x00 };

    /// <summary>
    /// Outputs take a one-byte payload: 0x00 switches a channel off, and the on bytes differ
    /// between the meter channel (0x02) and the aux channel (0x04).
    /// </summary>
    private readonly byte[] _MeterOnMessage = new byte[1]
    { 0x02 };

    private readonly byte[] _AuxOffMessage = new byte[1]
    { 0x00 };

    private readonly byte[] _AuxOnMessage = new byte[1]
    { 0x04 };

    /// <summary>
    /// Both strings must be non-empty for CheckDisconnectedNotification to report anything; they
    /// are filled only from configuration.
    /// </summary>
    private string _disconnectedAlertTitleWhenMeterOff = string.Empty;
    private string _disconnectedAlertMessageWhenMeterOff = string.Empty;


    ////CONSTRUCTOR
    public LorririaBLE8035()
        : base(false)
    {
        // The starting debounce period is 2000 ms, until ConfigurationSettings_ConfigSetAdded
        // applies the configured value.
        _AlarmDebounceTimer = new PCLTimer(null, TriggerAlarm, 2000, 1);

        // Ticks every 5000 ms, so with the 10 s limit a silent card is noticed somewhere between
        // 10 and 15 s after its last frame.
        _WatchDogTimer = new PCLTimer(WatchdogTimer_Tick, 5000);
        AppState.Vehicle.LogonStatusChanged += Vehicle_LogonStatusChanged;
        AppState.ConfigModules.ConfigSetAdded += ConfigurationSettings_ConfigSetAdded;

        ResetLocalState();
        // Gives the watchdog a fresh baseline so it measures from construction rather than from
        // the default DateTime.
        LastHeartbeatReceived_UTC = DateTime.UtcNow;
        _WatchDogTimer.Start(true, false);
    }

    protected override void Dispose(bool disposing)
    {
        Logger.LogInformation(EventName, "Dispose()");

        // The AppState events are static sources; unsubscribing stops them from calling into a
        // disposed instance.
        base.Dispose(disposing);
        AppState.Vehicle.LogonStatusChanged -= Vehicle_LogonStatusChanged;
        AppState.ConfigModules.ConfigSetAdded -= ConfigurationSettings_ConfigSetAdded;
    }

    ////OVERRIDES
    public override ValueTask ConnectActionAsync(ITxRx txRx, bool isManualAction)
    {
        // A null transport leaves the device untouched and unverified.
        if (txRx != null)
        {
            Logger.LogInformation(EventName, "ConnectAction");
            txRx.ConnectionHandler = SerialIO_ConnectionHandler;
            txRx.RxHandler = SerialIO_RxHandler;
            _TxRx = txRx;
            ResetLocalState();
            LastHeartbeatReceived_UTC = DateTime.UtcNow;
            // IsVerified must be true before SetAux, because SetAux sends nothing while
            // unverified; this pushes the current logon state to the aux output at once.
            IsVerified = true;
            SetAux(AppState.Vehicle.IsLoggedOn);
        }

        return ValueTask.CompletedTask;
    }

    public override ValueTask DisconnectActionAsync(bool isManualAction)
    {
        Logger.LogWarning(EventName, "DisconnectAction");
        ResetLocalState();
        IsVerified = false;

        return ValueTask.CompletedTask;
    }

    ////EVENT HANDLERS
    protected void SerialIO_ConnectionHandler(ITxRx serialIO, bool isConnected)
    {
        // The isConnected flag is not used; the connection status is re-evaluated asynchronously
        // and not awaited.
        _ = CheckConnectionStatusAsync();
    }
    protected void SerialIO_RxHandler(ITxRx serialIO, byte[] data, byte channel)
    {
        // Frames shorter than two bytes are dropped entirely and do not count as a heartbeat,
        // while a frame on an unknown channel still does.
        if (data != null && data.Length >= 2)
        {
            IsVerified = true;
            LastHeartbeatReceived_UTC = DateTime.UtcNow;

            // Big-endian 16-bit reading: bytes 0x01, 0xC3 give 451, which is above 450, so
            // ignition is reported on.
            ushort value = (ushort)((data[0] << 8) + data[1]);

            switch (channel)
            {
                case _IgnitionKey:
                    AppState.Vehicle.IsIgnitionOn = value > _IgnitionThreshold;
                    break;
                
                case _AlarmKey:
                    // This comparison is inverted compared with the others: a reading below 2175
                    // counts as pressed, so 2174 starts the debounce and 2175 releases it.
                    AlarmPushed = value < _AlarmThreshold;
                    break;

                case _MeterMonitorKey:
                    IsMeterHighSet = value > _MeterThreshold;
                    break;

                case _VoltageKey:
                    // Example: a raw 2727 gives 2727 × 3.0 / 272.7 = 30.0.
                    AppState.Vehicle.Voltage = value * (3.0f / 272.7f); //ADC = 3v max @ 272.7

                    break;
                default:
                    break;
            }
        }
    }

    ////PUBLIC METHODS
    public override void SetConfigurationParameters(IEnumerable<string> configParameters)
    {
        base.SetConfigurationParameters(configParameters);

        //Apply sub-class specific configuration Parameters
        var configDictionary = configParameters?.Select(i => i.Split('='))?.ToDictionary(i => i.First().ToUpper(), i => i.Last());


        // Entries are split on '=': the key is the upper-cased first part and the value is the
        // last part, so "a=b=c" maps A to c, and an entry with no '=' maps to itself; ToDictionary
        // throws if two entries share an upper-cased key.
        if (configDictionary != null)
        {
            foreach (var configkvp in configDictionary)
            {
                switch (configkvp.Key)
                {
                    case "DISCONNECTEDALERTTITLEWHENMETEROFF":
                        _disconnectedAlertTitleWhenMeterOff = configkvp.Value;
                        break;

                    case "DISCONNECTEDALERTMESSAGEWHENMETEROFF":
                        // Only when the text holds a literal backslash-n: "Call\nbase" becomes two
                        // lines, and any other backslashes are then removed; text without that
                        // pair is kept as given.
                        _disconnectedAlertMessageWhenMeterOff = configkvp.Value.IndexOf("\\n") == -1 ? configkvp.Value : configkvp.Value.Replace("\\n", "\n").Replace("\\", "");

                        break;
                }
            }
        }
    }

    /// <summary>
    /// The roof light state is sent on the meter controller channel through SetOutput1, and only
    /// while the card is verified.
    /// </summary>
    public virtual void SetRoofLight(bool lightOn, int tariffNumber)
    {
        if (IsVerified)
        {
            SetOutput1(lightOn);
        }
    }

    /// <summary>
    /// isError is false in every return, so this only ever produces a notice, not an error.
    /// </summary>
    public override (bool shouldNotify, bool isError, string title, string message) CheckDisconnectedNotification()
    {
        if (!IsConfigured)
        {
            //If forced offline then jobs should be able to set offline
            return (false, false, "", "");
        }

        // Without both configured strings there is nothing to show, so no notification is raised
        // even when disconnected.
        if (string.IsNullOrEmpty(_disconnectedAlertTitleWhenMeterOff) || string.IsNullOrEmpty(_disconnectedAlertMessageWhenMeterOff))
        {
            return (false, false, "", "");
        }

        // Every call while disconnected returns shouldNotify true together with the configured
        // title and message.
        var shouldNotify = !IsConnected; // determined in base.CheckConnectionStatus
        var returnValue = (
            shouldNotify,
            false,
            _disconnectedAlertTitleWhenMeterOff,
            _disconnectedAlertMessageWhenMeterOff);

        return returnValue;
    }

    ////PRIVATE METHODS
    protected virtual void SetAux(bool isLoggedOn)
    {
        if (IsVerified)
        {
            SetOutput2(isLoggedOn);
        }
    }

    protected void SetOutput1(bool on)
    {
        if (on == true)
        {
            _TxRx?.TxBytes(_MeterOnMessage, _MeterControllerKey);
        }
        else
        {
            _TxRx?.TxBytes(_MeterOffMessage, _MeterControllerKey);
        }
    }

    protected void SetOutput2(bool on)
    {
        if (on == true)
        {
            _TxRx?.TxBytes(_AuxOnMessage, _AuxControllerKey);
        }
        else
        {
            _TxRx?.TxBytes(_AuxOffMessage, _AuxControllerKey);
        }
    }

    private void Vehicle_LogonStatusChanged(object? sender, (bool isLoggedOn, VehicleState.BaseLogonStatuses status, int tariff) e)
    {
        SetAux(e.isLoggedOn);
    }

    private void ConfigurationSettings_ConfigSetAdded(object? sender, VehicleModuleType vehicleModuleType)
    {
        if (vehicleModuleType == VehicleModuleType.VehicleSettings)
        {
            // AlarmDebounceTime_s is in seconds; for example, 3 s becomes a 3000 ms debounce
            // period.
            _AlarmDebounceTimer.Period_ms = AppState.ConfigModules.VehicleSettings.AlarmSettings.AlarmDebounceTime_s * 1000;
        }
    }

    private void StopTimers()
    {
        _AlarmDebounceTimer.Stop();
    }

    /// <summary>
    /// Writes the backing fields directly instead of using the setters, so a reset logs nothing,
    /// calls no MeterAction and starts no alarm timer.
    /// </summary>
    private void ResetLocalState()
    {
        _IsMeterHighSet = false;
        _AlarmPushed = false;
        
        StopTimers();
    }

    private void MeterAction()
    {
        var msg = $"{DateTime.Now:HH:mm:ss.fff}: 8035: MeterAction";
        Logger.LogInformation(EventName, msg);

        // A high meter input starts the meter as an external-meter start, and a low input only
        // tries to stop it.
        if (_IsMeterHighSet == true)
        {
            //left jack connected ( and -10V) => Meter On
            AppState.Jobs.SetMeterOn(MeterStartType.ExternalMeter);
        }
        else
        {
            //left jack not connected ( and -10V)
            AppState.Jobs.TrySetMeterOff();
        }
    }

    private void WatchdogTimer_Tick()
    {
        // Fires only while verified, so a tripped watchdog logs once and stays quiet until a new
        // frame sets IsVerified again.
        if (((DateTime.UtcNow - LastHeartbeatReceived_UTC).TotalSeconds > _WatchdogAlert_s) && IsVerified == true)
        {
            Logger.LogWarning("8035", "Watchdog tripped");
            IsVerified = false;
        }
    }
}
