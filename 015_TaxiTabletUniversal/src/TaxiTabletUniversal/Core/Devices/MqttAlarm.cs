/*
 * Raises the driver alarm from MQTT messages and serves as its own transport. ConnectActionAsync
 * resolves an IMachineToMachineTT client, hooks its events and creates the client from the
 * configured server, port and topic. Connected and ConnectionLost events set IsVerified, which is
 * also what IsConnected reports. A received message triggers the alarm when both its topic and its
 * payload match the configured values. ApplyConfigurationParameters reads the settings and then
 * rebuilds the selectable address list.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices;

public class MqttAlarm : IODevice, ITxRx
{
    ////PRIVATE FIELDS
    private const string EventName = nameof(MqttAlarm);
    /// <summary>
    /// Non-null only between a successful connect and the next disconnect; ConnectActionAsync
    /// checks it so that a repeated connect does not create a second client.
    /// </summary>
    private IMachineToMachineTT _Mqtt = null!;

    ////OVERRIDES
    public override TransportLayerProtocolType TransportLayerProtocol =>
        TransportLayerProtocolType.MQTT;

    /// <summary>
    /// The device answers as its own ITxRx, because all traffic goes through the MQTT client rather
    /// than a serial transport.
    /// </summary>
    public override ITxRx TxRx => this;

    public override DeviceRole DeviceRoles => DeviceRole.DriverAlarm;

    public override string DeviceName => "MQTT Alarm";

    public IOConnectionHandler? ConnectionHandler { get; set; }

    public IOErrorHandler? ErrorHandler { get; set; }

    public IORxHandler? RxHandler { get; set; }

    //PSA Settings
    private string _Server = "";
    /// <summary>
    /// These defaults stay in place unless configuration supplies SERVER, PORT, TOPIC, PRESSED or
    /// RELEASED.
    /// </summary>
    private int _Port = 8000;
    private string _Topic = "ALARM/DURESS/STATE";
    private string _AlarmOn = "PRESSED";
    private string _AlarmOff = "RELEASED";

    ////CONSTRUCTOR
    public MqttAlarm()
        : base(false) { }

    protected override void Dispose(bool disposing)
    {
        Logger.LogInformation(EventName, "Dispose()");

        base.Dispose(disposing);
    }

    public override ValueTask ConnectActionAsync(ITxRx txRx, bool isManualAction)
    {
        // Connection only goes ahead when no client is held and the IoC container can supply one;
        // if resolution fails, the device stays unverified.
        if (
            _Mqtt == null
            && AppState.TryResolveIoCProvider<IMachineToMachineTT>(out _Mqtt!)
        )
        {
            Logger.LogInformation(EventName, "MQTT Connect Action ");
            _Mqtt.Connected += _client_Connected;
            _Mqtt.ConnectionLost += _client_ConnectionLost;
            // The asset id string is passed alongside the server, port and topic; the receive
            // handler is attached only after the client exists.
            _Mqtt.CreateClient(
                _Server,
                AppState.StorageSecure.AssetId.ToString(),
                _Port,
                _Topic
            );
            _Mqtt.ReceivedFromServer += MyMqtt_ReceivedFromServer;
        }

        return ValueTask.CompletedTask;
    }

    private void _client_Connected(object? sender, EventArgs e)
    {
        Logger.LogInformation(EventName, "Connected");
        IsVerified = true;
    }

    private void _client_ConnectionLost(object? sender, EventArgs e)
    {
        Logger.LogWarning(EventName, "Connection Lost");
        IsVerified = false;
    }

    private void MyMqtt_ReceivedFromServer(object? sender, (string topic, string? value) e)
    {
        Logger.LogInformation(EventName, $"MQTT Received: {e}");

        // string.Equals is ordinal and case-sensitive, so "pressed" does not match "PRESSED", and
        // a message on another topic is ignored whatever its payload.
        if ((string.Equals(e.topic, _Topic)) && (string.Equals(e.value, _AlarmOn)))
        {
            TriggerAlarm();
        }
    }

    public override ValueTask DisconnectActionAsync(bool isManualAction)
    {
        // Handlers are detached before shutdown so no event from the closing client reaches this
        // device; clearing the field lets the next connect resolve a fresh client.
        if (_Mqtt != null)
        {
            Logger.LogInformation(EventName, "MQTT Disconnect Action");
            _Mqtt.Connected -= _client_Connected;
            _Mqtt.ConnectionLost -= _client_ConnectionLost;
            _Mqtt.ReceivedFromServer -= MyMqtt_ReceivedFromServer;
            _Mqtt.ShutdownConnection();
            _Mqtt = null!;
        }
        IsVerified = false;

        return ValueTask.CompletedTask;
    }

    protected override void ApplyConfigurationParameters()
    {
        base.ApplyConfigurationParameters();

        // Keys are upper-cased and values are kept as given, so "port=1883" and "PORT=1883" are
        // treated alike.
        var searchDictionary = (from kvp in _ConfigurationParameters
                                select (kvp.Key.ToUpper(), kvp.Value));
        foreach (var (attrib, value) in searchDictionary)
        {
            switch (attrib)
            {
                case "SERVER":
                    _Server = value;
                    break;

                case "PORT":
                    // A port that does not parse leaves the previous value, 8000 by default.
                    if (int.TryParse(value, out var port_i))
                        _Port = port_i;
                    break;

                case "TOPIC":
                    _Topic = value;
                    break;

                case "PRESSED":
                    _AlarmOn = value;
                    break;

                case "RELEASED":
                    _AlarmOff = value;
                    break;

            }
        }

        // Started without awaiting, so the new address list appears after the configuration call
        // returns.
        _ = RefreshDeviceAddressesAsync();
    }

    public override string ToString()
    {
        StringBuilder ret = new("MqttAlarm Values:\r\n");

        ret.Append("\tServer=").Append(_Server).Append("\r\n");
        ret.Append("\tPort=").Append(_Port.ToString()).Append("\r\n");
        ret.Append("\tTopic=").Append(_Topic).Append("\r\n");
        ret.Append("\tAlarm On=").Append(_AlarmOn).Append("\r\n");
        ret.Append("\tAlarm Off=").Append(_AlarmOff).Append("\r\n");
        return ret.ToString();
    }

    public override async Task RefreshDeviceAddressesAsync()
    {
        // The list always begins with a blank entry, and the server entry is added only when a
        // server is configured.
        List<TransportLayerAddressData> bondedDeviceAddresses = new(1)
            { new TransportLayerAddressData() { Name = "", Address = "" } };
        if (!string.IsNullOrWhiteSpace(_Server))
        {
            bondedDeviceAddresses.Add(new MqttAddressData() { Name = _Server, Address = _Server });
        }

        BondedDeviceAddresses = bondedDeviceAddresses.ToImmutableList();

        if (!string.IsNullOrWhiteSpace(_Server))
        {
            // When a server is set, the entry whose Address matches it is selected after a 200 ms
            // delay; with no server, the current selection is left as it is.
            await Task.Delay(200);

            AppState.Storage.SavedDeviceAddresses.TryGetValue(DeviceType, out var savedDeviceAddress);

            foreach (var item in bondedDeviceAddresses)
            {
                if (string.Equals(item.Address, _Server))
                {
                    SelectedDeviceAddressData = item;
                }
            }
        }
    }

    public void TxBytes(byte[] data, byte channel = 0, WriteType writeType = WriteType.WithoutResponse)
    {
    }

    /// <summary>
    /// Follows the MQTT connection events instead of holding a separate connection flag.
    /// </summary>
    public override bool IsConnected => IsVerified;
}
