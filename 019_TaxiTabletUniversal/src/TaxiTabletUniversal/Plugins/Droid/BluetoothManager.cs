/*
 * Manages the Android Bluetooth link to one paired device, over either a classic RFCOMM socket or
 * one of three BLE GATT profiles, and exposes the open link to the app as BluetoothTxRx. The
 * constructor enables the adapter, registers one broadcast receiver for adapter state changes and
 * found devices, and starts discovery. Discovery results feed RssiList, which BondedDevices and
 * the RFCOMM failure log read. TryInitializeConnectionAsync stores the target device and opens a
 * socket or GATT connection, and DisconnectAsync tears down whichever exists. BLE setup and
 * disconnect both hold _DisconnectSemaphore, so they never run at the same time. The tethering
 * region switches Bluetooth PAN tethering through Java reflection on a hidden platform class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Java.Lang.Reflect;
using Java.Net;
using Java.Util;
using MvvmCross;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Shared;
using Microsoft.Maui.ApplicationModel;

namespace TaxiTabletUniversal.Plugins.Droid
{
    /// <summary>
    /// Holds at most one open socket and one GATT connection at a time; each connect attempt
    /// overwrites _BluetoothDevice, and DisconnectAsync clears all three connection fields.
    /// </summary>
    public class MvxDroidBluetoothManager : IBluetoothManager
    {
        private readonly UUID _RfComm_UUID = UUID.FromString("00001101-0000-1000-8000-00805f9b34fb");
        /// <summary>
        /// Each BLE profile is identified by a service UUID, and the string constants beside it are
        /// the characteristic UUIDs passed to the matching transport class in
        /// TryInitializeConnectionAsync.
        /// </summary>
        private readonly UUID _Lorriria8035_UUID = UUID.FromString("de201840-063f-11e5-be3e-0002a5d5c51b");
        private readonly UUID _FLIC2_UUID = UUID.FromString("00420000-8F59-4420-870D-84F3B617E493");
        private const string _FLIC2_TX_UUID = "00420001-8F59-4420-870D-84F3B617E493";
        private const string _FLIC2_RX_UUID = "00420002-8F59-4420-870D-84F3B617E493";
        private readonly UUID _Digitax_F4_DEVICE_UUID = UUID.FromString("0003CDD0-0000-1000-8000-00805f9b0131");
        private const string _Digitax_F4_RX_UUID = "0003CDD1-0000-1000-8000-00805f9b0131";
        private const string _Digitax_F4_TX_UUID = "0003CDD2-0000-1000-8000-00805f9b0131";
        /// <summary>
        /// Guards RssiList writes, which arrive from broadcast callbacks on a different thread than
        /// the connect code.
        /// </summary>
        private readonly object _RssiListLock = new object();
        /// <summary>
        /// BluetoothAdapter.DefaultAdapter is null on hardware without Bluetooth, which is why
        /// several members check for null before use.
        /// </summary>
        private readonly BluetoothAdapter _BluetoothAdapter = BluetoothAdapter.DefaultAdapter;
        private BluetoothDevice _BluetoothDevice;
        private BluetoothSocket _RfcommSocket;
        private BluetoothGatt _BluetoothGatt;
        /// <summary>
        /// A count of one makes this an async mutex shared by BLE connection setup and
        /// DisconnectAsync.
        /// </summary>
        private readonly SemaphoreSlim _DisconnectSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Last reported signal strength per device address, filled from discovery results and read
        /// when listing bonded devices or logging a failed RFCOMM connect.
        /// </summary>
        private Dictionary<string, short> RssiList = new Dictionary<string, short>();
        public event EventHandler StateChanged;

        public MvxDroidBluetoothManager()
        {
            // Returning here leaves the adapter untouched and registers no receivers, so
            // StateChanged and RSSI updates never fire on store builds or emulators.
            if (!IsBluetoothSupported)
                return;

            if (!_BluetoothAdapter.IsEnabled)
                _BluetoothAdapter.Enable();
            // One receiver instance is registered under two filters and tells the actions apart
            // inside OnReceive.
            var btbr = new BluetoothBroadcastReceiver();
            btbr.ConnectionStateChanged += BroadcastReceiver_ConnectionStateChanged;
            btbr.DeviceFound += BtBroadcastReceiver_DeviceFound;

            var filter = new IntentFilter(BluetoothAdapter.ActionStateChanged);
            Android.App.Application.Context.RegisterReceiver(btbr, filter);

            filter = new IntentFilter(BluetoothDevice.ActionFound);
            Android.App.Application.Context.RegisterReceiver(btbr, filter);

            // Discovery must be running for ActionFound broadcasts, and with them RSSI values, to
            // arrive.
            if (!_BluetoothAdapter.IsDiscovering)
                _BluetoothAdapter.StartDiscovery();
        }

        /// <summary>
        /// Replaces any earlier value for the address under the lock; for example, a reading of -67
        /// followed by -72 for the same address leaves only -72 stored.
        /// </summary>
        public void UpdateRssi(string address, int rssi)
        {
            lock (_RssiListLock)
            {
                if (RssiList.ContainsKey(address))
                    RssiList.Remove(address);
                RssiList.Add(address, (short)rssi);
            }
        }

        private void BtBroadcastReceiver_DeviceFound(object sender, DeviceRssiEvent deviceRssi)
        {
            UpdateRssi(deviceRssi.DeviceAddress, deviceRssi.Rssi);
        }

        private void BroadcastReceiver_ConnectionStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Turns the adapter back on when it is switched off, but only for non-admin users
                // with at least one supported device configured.
                if (!GlobalState.IsAdmin &&
                    GlobalState.SupportedDeviceCount > 0 &&
                    _BluetoothAdapter.State == State.Off)
                    _BluetoothAdapter.Enable();
                // Listeners are notified even when no re-enable happened, so they can re-read
                // IsBluetoothEnabled.
                StateChanged?.Invoke(this, null);
            }
            catch (Exception ex)
            {
                AppState.Log(LogType.Info, "BroadcastReceiver_ConnectionStateChanged: " + ex, alsoLogToServer: true);
            }
        }

        /// <summary>
        /// False for store builds and emulators; the constructor checks this before touching the
        /// adapter.
        /// </summary>
        public bool IsBluetoothSupported => !AppState.IsStoreApp && !IsEmulator();

        /// <summary>
        /// Is this device an emulator?
        /// </summary>
        /// <returns></returns>
        private bool IsEmulator()
        {
            var fingerPrint = global::Android.OS.Build.Fingerprint;
            // A null fingerprint compares as not equal to true, so it counts as a real device.
            var isEmulator = fingerPrint?.Contains(@"vbox") == true || fingerPrint?.Contains(@"generic") == true || fingerPrint?.Contains(@"vsemu") == true;
            return isEmulator;
        }

        /// <summary>
        /// Only State.Off counts as disabled, so the transitional turning-on and turning-off states
        /// report true.
        /// </summary>
        public bool IsBluetoothEnabled => _BluetoothAdapter != null && _BluetoothAdapter.State != State.Off;

        public ITxRx BluetoothTxRx { get; private set; }

        public List<BluetoothAddressData> BondedDevices
        {
            get
            {
                // Builds a new list on each read and attaches the latest discovery RSSI to each
                // bonded device that has one; devices never seen in discovery keep the default
                // Rssi.
                var addrList = new List<BluetoothAddressData>();
                if (_BluetoothAdapter != null && _BluetoothAdapter.BondedDevices != null)
                {
                    foreach (var device in _BluetoothAdapter.BondedDevices)
                    {
                        var data = new BluetoothAddressData(device.Name, device.Address);
                        if (RssiList.Keys.Contains(device.Address))
                            data.Rssi = RssiList[device.Address];
                        addrList.Add(data);
                    }
                    return addrList;
                }
                return new List<BluetoothAddressData>();
            }
        }

        public IDictionary<string, string> NetworkAddresses
        {
            get
            {
                var ips = new Dictionary<string, string>();
                // Collections.List turns the Java enumeration into a list; for each interface the
                // first address that has a broadcast address is kept, under the interface's
                // display name.
                foreach (NetworkInterface netInt in Collections.List(NetworkInterface.NetworkInterfaces))
                {
                    foreach (var interfaceAddress in netInt.InterfaceAddresses)
                    {
                        if (interfaceAddress.Broadcast != null)
                        {
                            // Dictionary.Add throws if two interfaces report the same display
                            // name, and the break keeps one address per interface.
                            ips.Add(netInt.DisplayName, interfaceAddress.Address.HostAddress);
                            break;
                        }
                    }
                }

                return ips;
            }
        }

        public Func<bool, ValueTask> ConnectAction { get; set; }
        public Func<bool, ValueTask> DisconnectAction { get; set; }

        /// <summary>
        /// Returns success plus null or empty error text, or failure plus a user-facing message;
        /// any exception disconnects everything opened so far and returns a generic message.
        /// </summary>
        public async Task<(bool Result, string ErrorMessage)> TryInitializeConnectionAsync(
            string bluetoothDeviceAddress,
            TransportLayerProtocolType protocol, bool bleAutoConnect, bool isManualAction)
        {
            try
            {
                _BluetoothDevice = _BluetoothAdapter.GetRemoteDevice(bluetoothDeviceAddress);
                // Only bonded devices are attempted; an unknown or unpaired address ends in the
                // not-bonded result.
                if (_BluetoothDevice != null && _BluetoothDevice.BondState == Bond.Bonded)
                {
                    switch (protocol)
                    {
                        case TransportLayerProtocolType.RFCOMM:
                            _RfcommSocket = _BluetoothDevice.CreateRfcommSocketToServiceRecord(_RfComm_UUID);
                            if (_RfcommSocket != null)
                            {
                                // ConnectAsync blocks until the socket connects or throws, and a
                                // throw lands in the outer catch, which disconnects and logs.
                                await _RfcommSocket.ConnectAsync();
                                (bool Result, string ErrorMessage) result;
                                if (_RfcommSocket.IsConnected)
                                {
                                    // The stream wrapper becomes the shared BluetoothTxRx only
                                    // after a confirmed connection, and ConnectAction is told
                                    // whether the user started it.
                                    BluetoothTxRx = new MvxDroidBluetoothStream(_RfcommSocket);
                                    ConnectAction?.Invoke(isManualAction);
                                    result = (true, null);
                                }
                                else
                                {
                                    // The socket is closed only while its Java handle is still
                                    // live.
                                    if (_RfcommSocket.Handle != IntPtr.Zero)  _RfcommSocket?.Close();
                                    result = (false, "Bluetooth RFCOMM socket failed to connect.");
                                    if (RssiList.ContainsKey(bluetoothDeviceAddress))
                                    {
                                        AppState.Logger.Log("Rfcomm",
                                            $@"BT Classic failed to connect device {bluetoothDeviceAddress} remote rssi: {RssiList[
                                                bluetoothDeviceAddress]}", true, "RFCOMM");
                                    }
                                }

                                // Discovery is restarted whether or not the connect succeeded, so
                                // RSSI data keeps flowing afterwards.
                                if (!_BluetoothAdapter.IsDiscovering)
                                    _BluetoothAdapter.StartDiscovery();
                                return result;
                            }

                            return (false, "Unable to create Bluetooth RFCOMM socket.");

                        case TransportLayerProtocolType.BLE_LORRIRIA8035:
                            // Each BLE case holds the semaphore while creating the GATT
                            // connection, so a concurrent DisconnectAsync cannot close a
                            // connection that is half set up.
                            await _DisconnectSemaphore.WaitAsync();
                            try
                            {
                                // SixtyBitUuidLastChar is passed as a delegate and is not called
                                // here.
                                var bleRxTx = new BleRxTx8035(_Lorriria8035_UUID, this, SixtyBitUuidLastChar);
                                return TryInitateBleGattService(bleRxTx, bleAutoConnect,
                                    () => ConnectAction?.Invoke(isManualAction));
                            }
                            finally
                            {
                                _DisconnectSemaphore.Release();
                            }

                        case TransportLayerProtocolType.BLE_FLIC2_ALARM:
                            await _DisconnectSemaphore.WaitAsync();
                            try
                            {
                                var bleRxTx = new BleRxTxFlic2(_FLIC2_UUID, this, _FLIC2_RX_UUID, _FLIC2_TX_UUID);
                                return TryInitateBleGattService(bleRxTx, bleAutoConnect,
                                    () => ConnectAction?.Invoke(isManualAction));
                            }
                            catch (Exception ex)
                            {
                                // Only this BLE case turns its own exceptions into a result; the
                                // other two let them reach the outer catch after the semaphore is
                                // released.
                                return (false, ex.ToString());
                            }
                            finally
                            {
                                _DisconnectSemaphore.Release();
                            }

                        case TransportLayerProtocolType.BLE_DIGITAX_F4:
                            await _DisconnectSemaphore.WaitAsync();
                            try
                            {
                                var bleRxTx = new BleRxTxSerial(_Digitax_F4_DEVICE_UUID, this, _Digitax_F4_RX_UUID,
                                    _Digitax_F4_TX_UUID, 20);

                                return TryInitateBleGattService(bleRxTx, bleAutoConnect,
                                    () => ConnectAction?.Invoke(isManualAction));
                            }
                            finally
                            {
                                _DisconnectSemaphore.Release();
                            }
                        default:
                            // Any protocol value without a case here is logged and rejected
                            // without opening anything.
                            var unsupportedError = "Unsupported Bluetooth device type";
                            AppState.Logger.Log("Rfcomm", $@"BT Gatt : {unsupportedError}", true, "RFCOMM");
                            return (false, unsupportedError);
                    }
                }
                return (false, "Bluetooth device is not bonded.");
            }
            catch (Exception ex)
            {
                // Called after any BLE finally block has released the semaphore, so this wait does
                // not deadlock.
                await DisconnectAsync(false);
                AppState.Logger.Log(LogType.Info, $@"exception in TryInitiateConnection : {ex}", true, "RFCOMM");
                return (false,
                    "Error connecting Bluetooth device. Please check that your Bluetooth device is on and has been paired with your tablet or phone.");
            }
        }

        /// <summary>
        /// Tears down in order: RFCOMM socket, then GATT, then the device handle, then clears
        /// BluetoothTxRx and tells DisconnectAction; exceptions are logged and the semaphore is
        /// still released.
        /// </summary>
        public async Task DisconnectAsync(bool isManualAction)
        {
            await _DisconnectSemaphore.WaitAsync();
            try
            {
                if (_RfcommSocket != null)
                {
                    _RfcommSocket.Close();
                    _RfcommSocket.Dispose();
                    _RfcommSocket = null;
                }

                if (_BluetoothGatt != null)
                {
                    _BluetoothGatt.Disconnect();
                    var count = 0;
                    // Waits at most 3 × 50 ms = 150 ms for the transport to report disconnected
                    // before the GATT object is closed.
                    while (count < 3 && (BluetoothTxRx?.IsConnected ?? false))
                    {
                        await Task.Delay(50);
                        count++;
                    }
                    _BluetoothGatt.Close();
                    _BluetoothGatt.Dispose();
                    _BluetoothGatt = null;
                }

                if (_BluetoothDevice != null)
                {
                    _BluetoothDevice.Dispose();
                    _BluetoothDevice = null;
                }

                // Runs only if no earlier step threw, so DisconnectAction is skipped when teardown
                // fails.
                BluetoothTxRx = null;
                DisconnectAction?.Invoke(isManualAction);
            }
            catch (Exception ex)
            {
                AppState.Logger.Log(LogType.Info,$@"MvxDroidBluetoothManager.DisconnectAsync: {ex}", alsoLogToServer: true);
            }
            finally
            {
                _DisconnectSemaphore.Release();
            }
        }

        /// <summary>
        /// A true result only means the GATT connection was requested; BluetoothTxRx is assigned
        /// later, when service discovery completes.
        /// </summary>
        private (bool Result, string ErrorMessage) TryInitateBleGattService(BleRxTxBase txRx, bool bleAutoConnect,
            Action onServiceDiscoveredAction)
        {
            try
            {
                // Set before ConnectGatt so the callback exists before the GATT callbacks start;
                // on completion it stops discovery, publishes the transport and runs the connect
                // action.
                txRx.OnServiceDiscoveredCompleted = () =>
                {
                    if (_BluetoothAdapter != null && _BluetoothAdapter.IsDiscovering)
                        _BluetoothAdapter.CancelDiscovery();

                    BluetoothTxRx = txRx;

                    onServiceDiscoveredAction();
                };

                // From API 26 the LE transport is requested explicitly; older versions use the
                // overload without a transport argument.
                _BluetoothGatt = Build.VERSION.SdkInt >= BuildVersionCodes.O
                    ? _BluetoothDevice.ConnectGatt(Android.App.Application.Context, bleAutoConnect, txRx, BluetoothTransports.Le)
                    : _BluetoothDevice.ConnectGatt(Android.App.Application.Context, bleAutoConnect, txRx);

                if (_BluetoothGatt != null)
                {
                    return (true, "");
                }

                var error = "Failed to find GATT Profile for UUID";
                AppState.Logger.Log("Rfcomm", $@"BT Gatt : {error}", true, "RFCOMM");
                return (false, error);
            }
            catch (Exception ex)
            {
                var msg = $"BLE Gatt Exception: {ex}";
                AppState.Logger.Log(LogType.Info, msg, alsoLogToServer: true);
                return (false, msg);
            }
        }

        public void WriteToLogcat(string message) => global::Android.Util.Log.Debug("DriverAppBootReceiver", message);

        #region Tethering

        // This is code to re-enable bluetooth tethering using PAN (Personal Area Network) Profile
        // for Android phones (not Desktops).
        public void SwitchOnTethering(bool isEnabled)
        {
            // This is the quick and dirty way using reflection -- to talk to hidden API.
            // We need to use the following hidden API:
            // BluetoothPan pan = new BluetoothPan(this);       // Hidden constructor
            // pan.setBluetoothTethering(true);                 // Hidden method

            try
            {
                // Class.ForName throws ClassNotFoundException when the hidden class is missing,
                // which the first catch handles.
                var classBluetoothPan = Java.Lang.Class.ForName("android.bluetooth.BluetoothPan");

                // Getting a BluetoothPan service connection;
                // we need to use the hidden constructor of BluetoothPan class which has following signature:
                // public BluetoothPan(Context context, BluetoothProfileServiceListener listener)
                var constructorBluetoothPan = classBluetoothPan.GetDeclaredConstructor(
                    Java.Lang.Class.FromType(typeof(Context)),
                    Java.Lang.Class.FromType(typeof(global::Android.Bluetooth.IBluetoothProfileServiceListener)));

                constructorBluetoothPan.Accessible = true;

                var setBluetoothTetheringMethod =
                    classBluetoothPan.GetDeclaredMethod("setBluetoothTethering", Java.Lang.Boolean.Type);

                setBluetoothTetheringMethod.Accessible = true;

                var panServiceListener = new BTPanServiceListener();

                var btSrvInstance = constructorBluetoothPan.NewInstance(Android.App.Application.Context,
                    panServiceListener);

                // Tethering is set inside the ServiceConnected handler because the PAN proxy can
                // only be used after its profile service connects.
                panServiceListener.ServiceConnected += (s, e)
                    => { setBluetoothTetheringMethod.Invoke(btSrvInstance, isEnabled); };
            }
            catch (Java.Lang.ClassNotFoundException e)
            {
                // Failures are only printed to the Java log; callers get no signal that tethering
                // did not change.
                e.PrintStackTrace();
            }
            catch (Java.Lang.Exception e)
            {
                e.PrintStackTrace();
            }
        }

        /// <summary>
        /// The tether state is read through the hidden BluetoothPan class, which not every Android build has.
        /// </summary>
        public bool CanCheckBluetoothTetherStatus
        {
            get
            {
                try
                {
                    // ForName throws rather than returning null for an unknown class, so the catch
                    // is what yields false.
                    return Java.Lang.Class.ForName("android.bluetooth.BluetoothPan") != null;
                }
                catch (Java.Lang.Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Switches tethering on; denied when the device has no Bluetooth adapter.
        /// </summary>
        public Task<PermissionStatus> TryRequestBluetoothTetherAsync()
        {
            if (_BluetoothAdapter == null)
            {
                return Task.FromResult(PermissionStatus.Denied);
            }

            // SwitchOnTethering handles its own errors, so Granted is returned whenever an adapter
            // exists.
            SwitchOnTethering(true);
            return Task.FromResult(PermissionStatus.Granted);
        }

        public async Task ResetAdapterAsync()
        {
            if (_BluetoothAdapter != null)
            {
                _BluetoothAdapter.Disable();
                // Waits 4000 ms between disable and enable so the adapter can finish shutting down
                // first.
                await Task.Delay(4000);
                _BluetoothAdapter.Enable();
            }
        }

        /// <summary>
        /// Returns the character code of the string's last character, for example 'A' gives 65; a
        /// null string throws.
        /// </summary>
        internal static byte SixtyBitUuidLastChar(string uuid) => Convert.ToByte(uuid.LastOrDefault());

        /// <summary>
        /// Forwards the Java profile callback to a C# event; disconnection is ignored.
        /// </summary>
        class BTPanServiceListener
             : Java.Lang.Object, global::Android.Bluetooth.IBluetoothProfileServiceListener
        {
            public event EventHandler ServiceConnected;

            public void OnServiceConnected([GeneratedEnum] global::Android.Bluetooth.ProfileType profile,
                global::Android.Bluetooth.IBluetoothProfile proxy)
            {
                ServiceConnected?.Invoke(this, EventArgs.Empty);
            }

            public void OnServiceDisconnected([GeneratedEnum] global::Android.Bluetooth.ProfileType profile)
            {
            }
        }

        #endregion
    }

    /// <summary>
    /// Payload raised for each discovered device that reports a non-zero RSSI.
    /// </summary>
    public class DeviceRssiEvent
    {
        public string DeviceAddress { get; set; }
        public short Rssi { get; set; }
    }

    public class BluetoothBroadcastReceiver : BroadcastReceiver
    {
        public event EventHandler ConnectionStateChanged;
        public event EventHandler<DeviceRssiEvent> DeviceFound;

        public override void OnReceive(Android.Content.Context context, Intent intent)
        {
            if (intent.Action == BluetoothAdapter.ActionStateChanged)
            {
                ConnectionStateChanged?.Invoke(this, null);
            }
            if (intent.Action == BluetoothDevice.ActionFound)
            {
                var device = (BluetoothDevice)intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);
                // A missing RSSI extra reads as the default 0, so a device with no reading is not
                // reported.
                var rssi = intent.GetShortExtra(BluetoothDevice.ExtraRssi, 0);
                if (rssi != 0 && device != null)
                    DeviceFound?.Invoke(this, new DeviceRssiEvent() { DeviceAddress = device.Address, Rssi = rssi });
            }
        }
    }
}
