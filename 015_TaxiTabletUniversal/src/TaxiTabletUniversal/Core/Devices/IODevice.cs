/*
 * Abstract base for devices reached over Bluetooth, USB, network peer-to-peer, MQTT or placeholder
 * addresses. The constructor starts a background initialization that waits for the platform
 * managers from the IoC container, points their connect and disconnect callbacks at this class's
 * handlers, and then builds the list of selectable addresses. TryConnectAsync picks a transport
 * from the kind of address it is given and asks that manager to start a connection; for Bluetooth,
 * USB and network the manager later calls back into a private handler, which passes the transport
 * channel to the subclass's ConnectActionAsync. IsConnected needs both an open socket and a
 * verified device, and _WasConnected records the last reported state so ConnectionStatusChanged
 * fires only on real changes. A one-slot semaphore stops the UI connect and disconnect commands
 * from overlapping and also feeds the Is*Allowed checks.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MvvmCross.Commands;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// A device that uses the stream over a bluetooth connection.
    /// </summary>
    /// <seealso cref="Device" />
    public abstract class IODevice : Device, IDisposable
    {
        /// <summary>
        /// Placeholder address values. TryConnectAsync compares deviceAddress.Address against these
        /// to choose USB, external or virtual handling instead of a real transport address, and
        /// RefreshDeviceAddressesAsync adds the USB one as a selectable entry.
        /// </summary>
        private const string USB_DUMMY_ADDRESS = "*USB*";
        protected const string EXTERNAL_DUMMY_ADDRESS = "*EXTERNAL*";
        protected const string VIRTUAL_DUMMY_ADDRESS = "*VIRTUAL*";

        /// <summary>
        /// Single-slot gate held by ConnectCommand and DisconnectCommand. Both take it with a zero
        /// timeout, so a second tap while one command is running is dropped rather than queued.
        /// While it is held, CurrentCount is 0, which also turns IsConnectAllowed,
        /// IsDisconnectAllowed and IsChangeAddressAllowed false.
        /// </summary>
        private readonly SemaphoreSlim _ConnectSemaphore = new SemaphoreSlim(1, 1);

        // Used for both bluetooth and n/w connections such as wifi p2p
        private IBluetoothDevice _BluetoothDevice = null;
        /// <summary>
        /// These managers stay null until InitializeAsync has resolved them, so every method that
        /// uses them checks for null first.
        /// </summary>
        private IUsbManager _UsbManager = null;
        private INetworkConnectionManager _NetworkConnectionManager = null;
        /// <summary>
        /// Created only when the constructor is passed useZ064. In that case Bluetooth connections
        /// pass through it before the subclass gets a channel.
        /// </summary>
        private CentrodyneZ064 _Z064 = null;

        /// <summary>
        /// Starts as an empty list rather than null, so bindings can read BondedDeviceAddresses
        /// before the first refresh completes.
        /// </summary>
        private ImmutableList<TransportLayerAddressData> _BondedDeviceAddresses = ImmutableList<TransportLayerAddressData>.Empty;

        private TransportLayerAddressData _SelectedDeviceAddressData;
        /// <summary>
        /// Clears IsAttemptingToConnect after 15 seconds when a direct (non-BLE-auto) connect never
        /// completes.
        /// </summary>
        private readonly PCLTimer _DirectConnectTimeoutTimer;
        private bool _IsAttemptingToConnect;
        /// <summary>
        /// Together with the socket state, this decides IsConnected.
        /// </summary>
        private bool _IsVerified;
        /// <summary>
        /// Null until CheckConnectionStatusAsync first runs. Because null differs from both true
        /// and false, the first check always counts as a change and raises ConnectionStatusChanged,
        /// even when the device is still disconnected.
        /// </summary>
        private bool? _WasConnected;

        /// <summary>
        /// Set by subclasses. The USB identifier is used to start USB connections and to match
        /// attach and detach events; the network address is used to match network attach events.
        /// </summary>
        protected UsbIdentifier _UsbIdentifier;
        protected NetworkAddressData _NetworkAddressData;

        /// <summary>
        /// Occurs when connection status changes.
        /// </summary>
        public event EventHandler<DeviceConnectionStateChangeInfo> ConnectionStatusChanged;

        /// <summary>
        /// Gets the child serial devices. This is a hook for devices to add child serial devices that can be queries using
        /// GetDevice(string deviceType)
        /// </summary>
        /// <value>
        /// The delegated serial devices.
        /// </value>
        public ConcurrentDictionary<string, IODevice> ChildSerialDevices { get; } = new ConcurrentDictionary<string, IODevice>();

        /// <summary>
        /// The most recent connection attempt start time stamp in UTC format
        /// This is set when we start connecting to a device but is also set
        /// when we connect but don't send a msg to a or get the verification
        /// back... for example when we Connect to the reader to send a
        /// transaction.
        /// </summary>
        public DateTime LastConnectionAttemptStarted_UTC { get; private set; }

        /// <summary>
        /// The time stamp in UTC format that we make the first connection
        /// attempt over bluetooth or wifi.
        /// </summary>
        public DateTime FirstConnectionAttempt_UTC { get; private set; } = DateTime.MaxValue;

        /// <summary>
        /// Set by SetConfigurationParameters from the "Is8034" key. When true,
        /// MinimumReconnectInterval_ms drops to 15 000 ms and Bluetooth connects in TryConnectAsync
        /// make up to four attempts.
        /// </summary>
        public bool UsesLorriria8034Adaptor { get; set; }

        /// <summary>
        /// Returns the minimum retry reconnect interval for a device
        /// By default a device can only perform a reconnect after
        /// 30 seconds since the first connection/reconnection
        /// </summary>
        public virtual int MinimumReconnectInterval_ms
        {
            get
            {
                // 30 000 ms by default and 15 000 ms with the LORRIRIA8034 adaptor.
                var retryIntervalMs = 30_000;

                if (UsesLorriria8034Adaptor)
                {
                    // The LORRIRIA8034 can be bit flakey - reducing
                    // the retry intervals on disconnects
                    retryIntervalMs = 15_000;
                }

                return retryIntervalMs;
            }
        }

        /// <summary>
        /// Starts InitializeAsync without awaiting it. The managers and the address list are
        /// therefore not ready when the constructor returns, and code that runs early must cope
        /// with null managers.
        /// </summary>
        public IODevice(
            bool useZ064 = false)
        {
            // The timer's first callback does nothing. The second runs after 15000 ms and sets
            // IsAttemptingToConnect to false, which stops the timer and raises
            // ConnectionStatusChanged.
            _DirectConnectTimeoutTimer = new PCLTimer(
                x => { },
                () => IsAttemptingToConnect = false,
                15000);

            _ = InitializeAsync(useZ064);
        }

        private async Task InitializeAsync(
            bool useZ064)
        {
            // Polls every 5 ms until the container can supply each provider, one after another:
            // Bluetooth, then USB, then network. The loops have no timeout, so an unregistered
            // provider leaves initialization waiting and later fields null.
            while (!AppState.TryResolveIoCProvider(out _BluetoothDevice))
            {
                await Task.Delay(5);
            }

            while (!AppState.TryResolveIoCProvider(out _UsbManager))
            {
                await Task.Delay(5);
            }

            while (!AppState.TryResolveIoCProvider(out _NetworkConnectionManager))
            {
                await Task.Delay(5);
            }

            // Only one Bluetooth ConnectAction is chosen, using the state at this moment. This
            // check runs before RefreshDeviceAddressesAsync below, so the network branch is taken
            // only if a NetworkAddressData selection already exists.
            if (useZ064)
            {
                _Z064 = new CentrodyneZ064();
                // Passes this device's parameters to the Z064. ConfigurationParameterString
                // rebuilds them as "key=value" entries joined with '|', and they are split back
                // into entries here.
                _Z064.SetConfigurationParameters(ConfigurationParameterString.Split('|'));
                _BluetoothDevice.ConnectAction = BluetoothZ064ConnectActionAsync;
            }
            else if (SelectedDeviceAddressData is NetworkAddressData)
            {
                _BluetoothDevice.ConnectAction = BluetoothNetworkAddressDataConnectActionAsync;
            }
            else
            {
                _BluetoothDevice.ConnectAction = BluetoothConnectActionAsync;
            }

            _BluetoothDevice.DisconnectAction = DisconnectActionAsync;
            // Bluetooth RSSI readings are forwarded to the BluetoothManager, if there is one,
            // tagged with the device address.
            _BluetoothDevice.UpdateRssiAction = (address, rssi) =>
            {
                AppState.BluetoothManager?.UpdateRssi(address, rssi);
            };

            _UsbManager.ConnectAction = UsbConnectActionAsync;
            _UsbManager.DisconnectAction = DisconnectActionAsync;
            // The attach and detach handlers act only when the event's identifier matches
            // _UsbIdentifier. Dispose removes these two subscriptions.
            _UsbManager.UsbDeviceAttached += UsbManager_UsbDeviceAttached;
            _UsbManager.UsbDeviceDetached += UsbManager_UsbDeviceDetached;
            _NetworkConnectionManager.ConnectActionAsync = NetworkConnectActionAsync;
            _NetworkConnectionManager.DisconnectActionAsync = DisconnectActionAsync;
            _NetworkConnectionManager.NetworkDeviceAttached += NetworkConnectionManager_NetworkDeviceAttached;

            // Set up list of device addresses.
            await RefreshDeviceAddressesAsync();
        }

        /// <summary>
        /// Called to set the configuration parameters for the device.
        ///
        /// Use this to parse whether this device is being used with
        /// an LORRIRIA-8034 bluetooth adaptor - in which case longer delays
        /// must be used before initiating connection.
        /// </summary>
        /// <param name="configParameters"></param>
        public override void SetConfigurationParameters(IEnumerable<string> configParameters)
        {
            // Original method does generic handling
            base.SetConfigurationParameters(configParameters);

            // Look for fleet specific parameters
            if (_ConfigurationParameters.TryGetValue("Is8034", out var result))
            {
                // A key with an empty value counts as enabled; otherwise the value must equal
                // "true" after trimming and lower-casing. For example, " True " gives true and "1"
                // gives false. If the key is absent, the flag keeps its current value.
                var usesAdaptor = string.IsNullOrEmpty(result) || result.Trim().ToLower() == "true";
                UsesLorriria8034Adaptor = usesAdaptor;
            }
        }

        /// <summary>
        /// Polls every 100 ms until InitializeAsync has resolved the network manager, then
        /// registers the service type. This lets subclasses call it before initialization has
        /// finished.
        /// </summary>
        protected async Task AddNetworkServiceTypeForDiscoveryAsync(string serviceType)
        {
            while (_NetworkConnectionManager is null)
            {
                await Task.Delay(100);
            }

            _NetworkConnectionManager.AddServiceTypeForDiscovery(serviceType);
        }

        /// <summary>
        /// Gets the connectable bluetooth device addresses.
        /// </summary>
        /// <value>
        /// The device addresses.
        /// </value>
        public ImmutableList<TransportLayerAddressData> BondedDeviceAddresses
        {
            get => _BondedDeviceAddresses;
            set
            {
                // The whole immutable list is replaced at once, so a reader sees either the old
                // list or the new one, never a partly built list.
                _BondedDeviceAddresses = value;
                RaisePropertyChanged(() => BondedDeviceAddresses);
            }
        }

        /// <summary>
        /// Gets or sets the selected device address.
        /// </summary>
        /// <value>
        /// The selected device address.
        /// </value>
        public TransportLayerAddressData SelectedDeviceAddressData
        {
            get => _SelectedDeviceAddressData;
            set
            {
                // Raises notifications for all properties, because AddressName, HasAddress and the
                // Is*Allowed checks all depend on the selection.
                _SelectedDeviceAddressData = value;
                RaiseAllPropertiesChanged();
            }
        }

        /// <inheritdoc/>
        public string AddressName => SelectedDeviceAddressData?.Name ?? "";

        /// <summary>
        /// False for the blank first entry that RefreshDeviceAddressesAsync puts at the top of the
        /// list.
        /// </summary>
        public bool HasAddress => !string.IsNullOrWhiteSpace(SelectedDeviceAddressData?.Address);

        public string ConfigurationParameterString
        {
            // For example, parameters A=1 and B=2 read back as "A=1|B=2". The setter splits on '|'
            // and hands the pieces to SetConfigurationParameters.
            get => string.Join("|", _ConfigurationParameters.Select(x => $"{x.Key}={x.Value}"));
            set => SetConfigurationParameters(value.Split('|'));
        }

        /// <inheritdoc/>
        public virtual bool IsSocketConnected => TxRx?.IsConnected ?? false;

        /// <summary>
        /// Gets a value indicating whether this instance is verified.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is verified; otherwise, <c>false</c>.
        /// </value>
        public bool IsVerified
        {
            get => _IsVerified;
            protected set
            {
                // Only an actual change does anything: it starts a status check without waiting
                // for it. If the device is then fully connected, FirstConnectionAttempt_UTC goes
                // back to MaxValue, so the next outage records a fresh first-attempt time.
                if (value != _IsVerified)
                {
                    _IsVerified = value;
                    _ = CheckConnectionStatusAsync();
                    if (IsConnected)
                    {
                        FirstConnectionAttempt_UTC = DateTime.MaxValue;
                    }
                }
            }
        }

        /// <summary>
        /// Set by TriggerAlarm so the device that raised the alarm can be identified.
        /// </summary>
        public bool ThisDeviceTriggeredTheAlarm { get; set; }

        public bool IsTestAlarmTriggered
        {
            get
            {
                return AppState.Vehicle.IsTestAlarmTriggered;
            }
        }

        /// <summary>
        /// Empty by default; subclasses may override it to expose their own details.
        /// </summary>
        public virtual System.Collections.Immutable.ImmutableDictionary<string, string> DeviceInformationList
        {
            get
            {
                return System.Collections.Immutable.ImmutableDictionary<string, string>.Empty;
            }
        }

        #region Device overrides
        /// <inheritdoc/>
        public abstract TransportLayerProtocolType TransportLayerProtocol { get; }

        /// <summary>
        /// Gets the transmit/receive channel of the device.
        /// </summary>
        public abstract ITxRx TxRx { get; }

        /// <summary>
        /// Called once a transport connection has been established.
        /// </summary>
        /// <param name="txRx">The transmit/receive channel.</param>
        /// <param name="isManualAction">Whether the user initiated the action.</param>
        public abstract ValueTask ConnectActionAsync(ITxRx txRx, bool isManualAction);

        /// <summary>
        /// Called when the transport connection is closed.
        /// </summary>
        /// <param name="isManualAction">Whether the user initiated the action.</param>
        public abstract ValueTask DisconnectActionAsync(bool isManualAction);

        /// <summary>
        /// Gets a value indicating whether the device reconnects automatically over BLE.
        /// </summary>
        public virtual bool BleAutoConnect => false;

        /// <inheritdoc/>
        public override bool IsIODevice => true;

        /// <inheritdoc/>
        public override bool IsConnected => IsSocketConnected && IsVerified;

        /// <inheritdoc/>
        public override bool IsDisconnected => !IsConnected && !IsAttemptingToConnect;

        /// <inheritdoc/>
        public override bool IsAttemptingToConnect
        {
            // The getter hides the flag once connected, so a connected device never reports that
            // it is attempting, even if the flag was not cleared.
            get => _IsAttemptingToConnect && !IsConnected;
            set
            {
                if (_IsAttemptingToConnect != value)
                {
                    // When BleAutoConnect is true the timer is never started, so the attempting
                    // state lasts until a connect handler or DisconnectAsync clears it.
                    if (!BleAutoConnect)
                    {
                        // This is required because some Bluetooth devices seem to take a long time to connect.
                        // For instance the Centrodyne Z064 can take some time.
                        if (value)
                        {
                            _DirectConnectTimeoutTimer.Start();
                        }
                        else
                        {
                            _DirectConnectTimeoutTimer.Stop();
                        }
                    }

                    // IsConnected is read once and used for both the old and new state. The event
                    // raised here therefore reports only the change in the attempting flag;
                    // connection changes are reported by CheckConnectionStatusAsync.
                    var isConnected = IsConnected;

                    var oldState = new DeviceConnectionState
                    {
                        IsConnected = isConnected,
                        IsAttemptingToConnect = _IsAttemptingToConnect
                    };

                    // The field is updated before notifications are raised, so listeners read the
                    // new value.
                    _IsAttemptingToConnect = value;

                    RaiseAllPropertiesChanged();

                    var newState = new DeviceConnectionState
                    {
                        IsConnected = isConnected,
                        IsAttemptingToConnect = _IsAttemptingToConnect
                    };

                    ConnectionStatusChanged?.Invoke(this, new DeviceConnectionStateChangeInfo { OldState = oldState, NewState = newState });
                }
            }
        }

        /// <inheritdoc/>
        public override bool IsConfigured => AppState.Storage.SavedDeviceAddresses.ContainsKey(DeviceType);

        /// <inheritdoc/>
        public override bool IsConnectAllowed => HasAddress && !IsSocketConnected && !IsAttemptingToConnect && _ConnectSemaphore.CurrentCount > 0;

        /// <inheritdoc/>
        public override bool IsDisconnectAllowed => _ConnectSemaphore.CurrentCount > 0 && !IsMeterDisconnectDisabled &&
            (GlobalState.IsAdmin || !AppState.CityFleetSettings.IsDevicesConnectionRestricted);

        /// <inheritdoc/>
        public override bool IsChangeAddressAllowed => _ConnectSemaphore.CurrentCount > 0 &&
            (GlobalState.IsAdmin || (!AppState.CityFleetSettings.IsDevicesConnectionRestricted && !HasAddress));

        /// <inheritdoc/>
        public bool IsBluetoothDevice
        {
            get
            {
                // USB, network peer-to-peer, MQTT and any value not listed here count as not
                // Bluetooth.
                switch (TransportLayerProtocol)
                {
                    case TransportLayerProtocolType.Bluetooth:
                    case TransportLayerProtocolType.BluetoothLE:
                    case TransportLayerProtocolType.NordicPrecise:
                    case TransportLayerProtocolType.NordicSmartMicrosFhv:
                    case TransportLayerProtocolType.FIT:
                    case TransportLayerProtocolType.WirelessSerial:
                        return true;
                    case TransportLayerProtocolType.USB:
                    case TransportLayerProtocolType.NetworkPeerToPeer:
                    case TransportLayerProtocolType.MQTT:
                    default:
                        return false;
                }
            }
        }

        /// <inheritdoc/>
        public bool IsConfiguredBluetoothDevice => IsBluetoothDevice && AppState.Storage.SavedDeviceAddresses.ContainsKey(DeviceType);

        /// <summary>
        /// Gets a value indicating whether the meter disconnect is disabled.
        /// </summary>
        private bool IsMeterDisconnectDisabled => IsMeter && AppState.Jobs.IsMeterOn && !GlobalState.IsAdmin;
        #endregion Device overrides

        /// <summary>
        /// Override this method to add pre-disconnect action behavior,
        /// e.g. showing an error alert message dialog
        /// before closing the device
        /// </summary>
        protected virtual void PreDisconnectAction()
        {
        }

        /// <summary>
        /// Triggers the alarm and raises an alarm Activated notification.
        /// </summary>
        protected void TriggerAlarm()
        {
            // The flag is set before the vehicle alarm fires, so this device is already marked as
            // the source when listeners react.
            ThisDeviceTriggeredTheAlarm = true;
            AppState.Vehicle.TriggerAlarm(true);
        }

        #region Device methods

        #region Connect/Disconnect actions
        /// <summary>
        /// The Z064 first takes the raw Bluetooth channel. The Z064 object itself is then passed to
        /// the subclass as its ITxRx, so the subclass talks through the Z064 rather than the
        /// Bluetooth stream.
        /// </summary>
        private async ValueTask BluetoothZ064ConnectActionAsync(
            bool isManualAction)
        {
            if (_Z064 is not null && _BluetoothDevice is not null)
            {
                await _Z064.ConnectActionAsync(_BluetoothDevice.BluetoothTxRx, isManualAction);

                // Now connect over GS2 to the actual meter
                await ConnectActionAsync(_Z064, isManualAction);

                // Cleared only after the subclass's connect work finishes, which also stops the
                // timeout timer. The status check that follows compares IsConnected with
                // _WasConnected.
                IsAttemptingToConnect = false;

                _ = CheckConnectionStatusAsync();
            }
            else
            {
                Logger.LogWarning(
                    nameof(AppState.Devices.IODevices),
                    "BluetoothZ064ConnectActionAsync: Z064 is NULL!");
            }
        }

        /// <summary>
        /// Registered as the Bluetooth ConnectAction, but it hands the subclass the network
        /// manager's channel, not the Bluetooth one.
        /// </summary>
        private async ValueTask BluetoothNetworkAddressDataConnectActionAsync(
            bool isManualAction)
        {
            if (_NetworkConnectionManager is not null)
            {
                await ConnectActionAsync(_NetworkConnectionManager.NetworkConnectionTxRx, isManualAction);

                IsAttemptingToConnect = false;

                _ = CheckConnectionStatusAsync();
            }
        }

        private async ValueTask BluetoothConnectActionAsync(
            bool isManualAction)
        {
            if (_BluetoothDevice is not null)
            {
                await ConnectActionAsync(_BluetoothDevice.BluetoothTxRx, isManualAction);

                IsAttemptingToConnect = false;

                _ = CheckConnectionStatusAsync();
            }
        }

        /// <summary>
        /// Same sequence as the other handlers, plus a request to bring the app to the foreground,
        /// which is not awaited.
        /// </summary>
        private async ValueTask UsbConnectActionAsync(
            bool isManualAction)
        {
            if (_UsbManager is not null)
            {
                await ConnectActionAsync(_UsbManager.UsbTxRx, isManualAction);

                IsAttemptingToConnect = false;

                _ = CheckConnectionStatusAsync();

                _ = AppState.PageNav.TryBringAppToForeground();
            }
        }

        private async ValueTask NetworkConnectActionAsync(
            bool isManualAction)
        {
            if (_NetworkConnectionManager is not null)
            {
                await ConnectActionAsync(_NetworkConnectionManager.NetworkConnectionTxRx, isManualAction);

                IsAttemptingToConnect = false;

                _ = CheckConnectionStatusAsync();
            }
        }

        private async ValueTask DeviceDisconnectActionAsync(
            bool isManualAction)
        {
            await DisconnectActionAsync(isManualAction);

            _ = CheckConnectionStatusAsync();
        }
        #endregion Connect/Disconnect actions

        /// <summary>
        /// Attempt connection as an asynchronous operation.
        /// </summary>
        /// <param name="deviceAddress">The device address.</param>
        /// <param name="saveChange">Check for saving last saved device setting.</param>
        /// <param name="isManualAction"></param>
        /// <returns>
        /// (bool success, string error code or null).
        /// </returns>
        public virtual async Task<(bool isSuccess, string errorMessage)> TryConnectAsync(
            TransportLayerAddressData deviceAddress,
            bool saveChange,
            bool isManualAction)
        {
            // First disconnect the device
            await DisconnectAsync(storeSavedAddressChange: false, isManualAction: false);

            // The disconnect above passes isManualAction false and keeps the saved address, so
            // every new attempt starts from closed transports. The 500 ms pause separates the
            // close from the reopen.
            await Task.Delay(500);

            // FirstConnectionAttempt_UTC is written only while it is still MaxValue, which is the
            // case after a verified connect or a stored disconnect. Repeated retries therefore
            // keep the earliest time.
            LastConnectionAttemptStarted_UTC = DateTime.UtcNow;
            IsAttemptingToConnect = true;
            if (FirstConnectionAttempt_UTC > DateTime.UtcNow)
            {
                FirstConnectionAttempt_UTC = DateTime.UtcNow;
            }

            (bool isSuccess, string errorMessage) connectionResult;
            try
            {
                // Placeholder addresses are checked before the address type, so a placeholder
                // address is handled this way whatever its type. External and virtual both call
                // the subclass with a null channel and report success straight away.
                if (deviceAddress.Address == USB_DUMMY_ADDRESS)
                {
                    // This only starts the USB connection. The subclass receives the channel
                    // later, when the manager calls UsbConnectActionAsync.
                    connectionResult = _UsbManager is not null
                       ? _UsbManager.TryInitiateConnection(_UsbIdentifier, isManualAction)
                       : (false, "USB Manager failed to resolve");
                }
                else if (deviceAddress.Address == EXTERNAL_DUMMY_ADDRESS)
                {
                    connectionResult = (true, string.Empty);

                    await ConnectActionAsync(null, isManualAction);
                }
                else if (deviceAddress.Address == VIRTUAL_DUMMY_ADDRESS)
                {
                    connectionResult = (true, string.Empty);

                    await ConnectActionAsync(null, isManualAction);
                }
                else if (deviceAddress is BluetoothAddressData)
                {
                    // Makes up to four attempts with 500 ms between them. For example, fail, fail,
                    // succeed means three calls and 1000 ms of waiting. If all four fail, the last
                    // error is returned. If the Bluetooth device was never resolved, each attempt
                    // fails at once with the same message.
                    if (UsesLorriria8034Adaptor)
                    {
                        // Step 1: Try to connect
                        // If it fails, it must be retried after a delay
                        // on the LORRIRIA8034
                        connectionResult = (false, string.Empty);
                        for (int retries = 0; retries < 4; retries++)
                        {
                            if (retries > 0)
                            {
                                await Task.Delay(500);
                                Logger.LogInformation(
                                    LogType.Log.ToString(),
                                    $"LORRIRIA8034: first connection failed. Retry attempt {retries}...",
                                    LogPriority.Low);
                            }

                            if (this._BluetoothDevice is not null)
                            {
                                connectionResult = await this._BluetoothDevice.TryInitializeConnectionAsync(
                                    deviceAddress.Address, TransportLayerProtocol, BleAutoConnect, isManualAction);
                            }
                            else
                            {
                                connectionResult = (false, "Bluetooth Device failed to resolve");
                            }

                            if (connectionResult.isSuccess)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // No 'hacky' cheat like the LORRIRIA8034
                        // adaptor requires.

                        connectionResult = this._BluetoothDevice is not null
                            ? await this._BluetoothDevice.TryInitializeConnectionAsync(
                            deviceAddress.Address, TransportLayerProtocol, BleAutoConnect, isManualAction)
                            : (false, "Bluetooth Device failed to resolve");
                    }
                }
                else if (deviceAddress is NetworkAddressData networkAddressData)
                {
                    // Starts a network connection; the subclass is called later through
                    // NetworkConnectActionAsync.
                    connectionResult = _NetworkConnectionManager is not null
                      ? _NetworkConnectionManager.TryInitiateConnection(networkAddressData, TransportLayerProtocolType.NetworkPeerToPeer, isManualAction)
                      : (false, "Network Connection Manager failed to resolve");
                }
                else if (deviceAddress is MqttAddressData)
                {
                    // MQTT has no transport here. The subclass is called with a null channel, and
                    // success is reported once it returns.
                    await ConnectActionAsync(null, isManualAction);

                    connectionResult = (true, errorMessage: "");
                }
                else
                {
                    connectionResult = (false, errorMessage: "Device type not found");
                }

                // The address is saved for DeviceType only after success and only when saveChange
                // is true, as it is from ConnectCommand.
                if (connectionResult.isSuccess && saveChange)
                {
                    AppState.Storage.AddSavedDeviceAddress(DeviceType, deviceAddress.Address);
                    AppState.Devices.SavePrebootDevices();

                }

                _ = CheckConnectionStatusAsync();
            }
            catch (Exception ex)
            {
                // Any exception, including one from the subclass's ConnectActionAsync, becomes a
                // failed result carrying the exception message. IsAttemptingToConnect is left as
                // it was set above.
                connectionResult = (false, ex.Message);

                Logger.LogException(
                    LogType.Log.ToString(),
                    "Error on connect to remote device",
                    ex);
            }

            // Finally refresh the device addresses because
            // we might still be connected but need to change
            // the 'selection in the GUI' or simply update
            // the RSSI for current device but with no connect
            // request
            _ = Task.Run(async () =>
            {
                // Runs on the thread pool 3 s later, independently of the result returned below.
                await Task.Delay(3000);

                await RefreshDeviceAddressesAsync();

                await RaiseAllPropertiesChanged();
            });

            return connectionResult;
        }

        /// <summary>
        /// Disconnect as an asynchronous operation.
        /// </summary>
        /// <param name="storeSavedAddressChange">Check for to add and store new device settings.</param>
        /// <param name="isManualAction">User has manually initiated the action??</param>
        public virtual async Task DisconnectAsync(
            bool storeSavedAddressChange,
            bool isManualAction)
        {
            // Runs before any transport is closed and outside the try block, so an exception from
            // an override reaches the caller.
            PreDisconnectAction();

            try
            {
                // All three transports are closed regardless of which one is in use.
                if (_UsbManager is not null)
                {
                    _UsbManager.Disconnect(isManualAction);
                }

                if (_NetworkConnectionManager is not null)
                {
                    _NetworkConnectionManager.Disconnect(isManualAction);
                }

                if (_BluetoothDevice is not null)
                {
                    await _BluetoothDevice.DisconnectAsync(isManualAction);
                }

                // Cleared after the transports are closed, which also stops the timeout timer.
                IsAttemptingToConnect = false;

                // Only a stored disconnect, such as one from DisconnectCommand, forgets the saved
                // address and resets the first-attempt time; the disconnect inside TryConnectAsync
                // keeps both.
                if (storeSavedAddressChange)
                {
                    FirstConnectionAttempt_UTC = DateTime.MaxValue;
                    AppState.Storage.RemoveSavedDeviceAddress(DeviceType);
                    AppState.Devices.SavePrebootDevices();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(
                    nameof(IODevice),
                    nameof(DisconnectAsync),
                    ex);
            }

            _ = CheckConnectionStatusAsync();
        }

        public virtual async Task RefreshDeviceAddressesAsync()
        {
            // The list order is: a blank entry, then network devices, then Bluetooth devices, then
            // the USB placeholder when USB host is supported.
            var bondedDeviceAddresses = new List<TransportLayerAddressData>
            {
                new TransportLayerAddressData() { Name = "", Address = ""}
            };

            if (_NetworkConnectionManager is not null)
            {
                bondedDeviceAddresses.AddRange(_NetworkConnectionManager.BondedDevices);
            }

            if (AppState.BluetoothManager is not null)
            {
                bondedDeviceAddresses.AddRange(AppState.BluetoothManager.BondedDevices);
            }

            if (_UsbManager is not null && _UsbManager.IsUSBHostSupported)
            {
                // The USB entry uses the Bluetooth address type, but TryConnectAsync matches its
                // placeholder address before checking the type, so it still takes the USB path.
                bondedDeviceAddresses.Add(new BluetoothAddressData("USB", USB_DUMMY_ADDRESS, 0));
            }

            BondedDeviceAddresses = bondedDeviceAddresses.ToImmutableList();

            // 200 ms after publishing the list, the saved address for DeviceType selects every
            // matching entry in turn, so the last match stays selected. With no saved address, or
            // no match, the selection is unchanged.
            await Task.Delay(200);

            if (AppState.Storage.SavedDeviceAddresses.TryGetValue(DeviceType, out var savedAddress))
            {
                foreach (var addressData in bondedDeviceAddresses.Where(addressData => addressData.Address == savedAddress))
                {
                    SelectedDeviceAddressData = addressData;
                }
            }
        }

        protected void UsbManager_UsbDeviceAttached(object sender, UsbIdentifier usbIdentifier)
        {
            // Reconnects automatically as a non-manual action when this device's USB identifier is
            // attached; the result is discarded.
            if (usbIdentifier == _UsbIdentifier && _UsbManager is not null)
            {
                _ = _UsbManager.TryInitiateConnection(_UsbIdentifier, isManualAction: false);
            }
        }

        protected void UsbManager_UsbDeviceDetached(object sender, UsbIdentifier usbIdentifier)
        {
            if (usbIdentifier == _UsbIdentifier && _UsbManager is not null)
            {
                _UsbManager.Disconnect(isManualAction: false);

                _ = CheckConnectionStatusAsync();
            }
        }

        protected void NetworkConnectionManager_NetworkDeviceAttached(object sender, NetworkAddressData networkAddressData)
        {
            // Reconnects automatically, as a non-manual action, when the attached network address
            // equals this device's _NetworkAddressData.
            if (networkAddressData == _NetworkAddressData && _NetworkConnectionManager is not null)
            {
                _ = _NetworkConnectionManager.TryInitiateConnection(_NetworkAddressData, TransportLayerProtocolType.NetworkPeerToPeer, isManualAction: false);
            }
        }

        protected async Task CheckConnectionStatusAsync()
        {
            // The old state uses the last reported connection, or false before any report,
            // together with the raw attempting field rather than the property.
            var oldState =
                new DeviceConnectionState
                {
                    IsConnected = _WasConnected ?? false,
                    IsAttemptingToConnect = _IsAttemptingToConnect
                };

            // The assignment inside the comparison stores the current IsConnected and compares it
            // with the previous value. For example, previous true and now false means true !=
            // false, so listeners are notified.
            if (_WasConnected != (_WasConnected = IsConnected))
            {
                await RaiseAllPropertiesChanged();

                var newState = new DeviceConnectionState
                {
                    IsConnected = IsConnected,
                    IsAttemptingToConnect = _IsAttemptingToConnect
                };

                ConnectionStatusChanged?.Invoke(this, new DeviceConnectionStateChangeInfo { OldState = oldState, NewState = newState });
            }
        }

        /// <summary>
        /// Lets subclasses raise the event with states they build themselves.
        /// </summary>
        protected void RaiseConnectionStatusChanged(DeviceConnectionState oldState, DeviceConnectionState newState)
        {
            ConnectionStatusChanged?.Invoke(this, new DeviceConnectionStateChangeInfo { OldState = oldState, NewState = newState });
        }
        #endregion Device methods

        #region IDisposable support
        bool IsDisposed = false;

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) below.
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(
            bool disposing)
        {
            // Dispose(false) does nothing, and only the first Dispose(true) releases anything.
            if (!IsDisposed && disposing)
            {
                if (_UsbManager is not null)
                {
                    _UsbManager.UsbDeviceAttached -= UsbManager_UsbDeviceAttached;
                    _UsbManager.UsbDeviceDetached -= UsbManager_UsbDeviceDetached;
                    // Its receiver still hears a later device's permission granted: a disposed device is not connected again.
                    _UsbManager.ConnectAction = null;
                }

                _Z064?.Dispose();
                _DirectConnectTimeoutTimer.Dispose();

                IsDisposed = true;
            }
        }
        #endregion IDisposable support

        #region Device commands
        /// <inheritdoc/>
        public override System.Windows.Input.ICommand ConnectCommand => new MvxAsyncCommand(async () =>
        {
            // A new command object is built each time this property is read. The blank entry has
            // an empty name, so it blocks connecting. WaitAsync(0) returns false at once if
            // another command holds the gate.
            var canProceed = !string.IsNullOrEmpty(SelectedDeviceAddressData?.Name);

            if (canProceed)
            {
                canProceed = await _ConnectSemaphore.WaitAsync(0);
            }

            if (canProceed)
            {
                try
                {
                    var (isSuccess, errorMessage) =
                        await TryConnectAsync(SelectedDeviceAddressData, saveChange: true, isManualAction: true);

                    if (!isSuccess)
                    {
                        // On failure, shows a notification with the error text returned by
                        // TryConnectAsync.
                        AppState.Messages.DisplayImmediateNotification(
                            string.Format(AppState.Language.Unable_to_connect, DeviceName),
                            errorMessage,
                            autoDismissSeconds: -1,
                            PriorityMessageType.None);
                    }
                }
                finally
                {
                    // Released in finally so an exception still frees the gate. Raising
                    // notifications afterwards lets the Is*Allowed checks update.
                    _ = _ConnectSemaphore.Release();
                    RaiseAllPropertiesChanged();
                }
            }
        });

        /// <inheritdoc/>
        public override System.Windows.Input.ICommand DisconnectCommand => new MvxAsyncCommand(async () =>
        {
            if (await _ConnectSemaphore.WaitAsync(0))
            {
                try
                {
                    // For a meter, waits 1 s and checks again. If the meter is running and the
                    // user is not an admin, it returns without disconnecting, and the finally
                    // block still releases the gate.
                    if (IsMeter)
                    {
                        await Task.Delay(1000);

                        if (IsMeterDisconnectDisabled)
                        {
                            return;
                        }
                    }

                    await DisconnectAsync(storeSavedAddressChange: true, isManualAction: true);
                }
                finally
                {
                    _ = _ConnectSemaphore.Release();
                    RaiseAllPropertiesChanged();
                }
            }
        });

        /// <inheritdoc/>
        public override System.Windows.Input.ICommand ShowInformationCommand => new MvxCommand(() =>
        {
            // Opens the vehicle's device information view for this device.
            AppState.Vehicle.ShowDeviceInformation(this);
        });
        #endregion
    }
}
