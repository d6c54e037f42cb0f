/*
 * Opens and closes one Bluetooth link to a bonded device at a time and exposes the live link
 * through BluetoothTxRx. The link is either a classic RFCOMM socket wrapped in a stream, or a BLE
 * GATT connection driven by a protocol-specific BleRxTxBase callback. TryInitializeConnectionAsync
 * and DisconnectAsync take the same one-slot semaphore, and both send teardown through
 * UnprotectedDisconnectAsync, which releases the stream, socket, GATT handle and device in that
 * order. Each connect attempt first tears down the previous link, so DisconnectAction fires with
 * false before every new connection. ConnectAction fires at once for RFCOMM, but for GATT only
 * after service discovery.
 */
using System.Net.Sockets;
using Android.Bluetooth;
using Android.Content;
using Android.Runtime;
using Java.Util;
using Microsoft.Maui.ApplicationModel;
using MvvmCross.Platforms.Android;
using TaxiTabletUniversal.Shared;
using static TaxiTabletUniversal.Plugins.Droid.BleRxTxBase;
using static TaxiTabletUniversal.Plugins.Droid.MvxDroidBluetoothDevice;

namespace TaxiTabletUniversal.Plugins.Droid;

public class MvxDroidBluetoothDevice : IBluetoothDevice
{
    #region Device Public Properties

    /// <summary>
    /// Null while nothing is connected. It is set on RFCOMM success, or for GATT only once service
    /// discovery completes, and it is cleared at the end of every teardown.
    /// </summary>
    public ITxRx BluetoothTxRx { get; private set; }

    #endregion

    #region Protected variables and methods

    private BluetoothDevice _BluetoothDevice;
    private BluetoothSocket _RfcommSocket;
    private MvxDroidBluetoothStream _RfcommStream;
    private BluetoothGatt _BluetoothGatt;
    /// <summary>
    /// Stamped when ConnectGatt returns a handle; below Android 11, teardown measures elapsed time
    /// from this value to enforce the forced latency.
    /// </summary>
    private DateTime _BluetoothGattCreationTime_UTC;

    private readonly UUID _RfComm_UUID = UUID.FromString("00001101-0000-1000-8000-00805f9b34fb");
    private readonly UUID _RfComm_TaxiCharge_UUID = UUID.FromString("8ce255c0-200a-11e0-ac64-0800200c9a66");
    private readonly UUID _Lorriria8035_UUID = UUID.FromString("de201840-063f-11e5-be3e-0002a5d5c51b");
    private readonly UUID _FLIC2_UUID = UUID.FromString("00420000-8F59-4420-870D-84F3B617E493");
    private const string _FLIC2_TX_UUID = "00420001-8F59-4420-870D-84F3B617E493";
    private const string _FLIC2_RX_UUID = "00420002-8F59-4420-870D-84F3B617E493";
    private readonly UUID _Digitax_F4_DEVICE_UUID = UUID.FromString("0003CDD0-0000-1000-8000-00805f9b0131");
    private const string _Digitax_F4_RX_UUID = "0003CDD1-0000-1000-8000-00805f9b0131";
    private const string _Digitax_F4_TX_UUID = "0003CDD2-0000-1000-8000-00805f9b0131";

    /// <summary>
    /// Random number chosen per instance and printed in GATT log lines, so messages from different
    /// instances can be told apart.
    /// </summary>
    readonly int _LogId;
    readonly BluetoothManager _BluetoothManager;
    readonly BluetoothAdapter _BluetoothAdapter;

    // Connect/Disconnect must occur sequentially. This SemaphoreSlim protects those methods from accidentally going concurrent.
    readonly SemaphoreSlim _ConnectSemaphore = new(1, 1);

    /// <summary>
    /// Returns the character code of the string's last character as a byte; Convert.ToByte throws
    /// OverflowException for a character above 255. It is handed to BleRxTx8035 as a delegate.
    /// </summary>
    internal static byte be(string uuid) => Convert.ToByte(uuid.LastOrDefault());

    #region BluetoothGatt Forced Latency

    /// <summary>
    /// There is a bug on Android devices before Android 11 where connecting the BluetoothGatt profile, disconnecting shortly after, and 
    /// connecting again will produce an Android.BluetoothGattCallback.OnDescriptorWrite() event with GATT_REQUEST_NOT_SUPPORTED status.
    /// 
    /// We've found that the bug only occurs if the BluetoothGatt profile is disconnected shortly after connecting. We will therefore force this latency as necessary.
    /// 
    /// Do not use this latency in Android 11+
    /// </summary>
    private readonly TimeSpan _BluetoothGattFocedLatancy_AndroidPreR = new TimeSpan(0, 0, 10);

    #endregion

    #endregion

    #region BluetoothGatt UpdateSignalStrength

    /// <summary>
    /// To handle updating the BT signal strength wehn using Gatt, we supply a function with a string parameter for the server address and an int parameter for the signal strength.
    /// </summary>
    public Action<string, int> UpdateRssiAction { get; set; } = (address, rssi) => { };

    #endregion

    #region Constructor

    public MvxDroidBluetoothDevice()
    {
        _LogId = new Random().Next(0, int.MaxValue);
        // Resolves the system BluetoothManager once; its adapter is cached and reused for device
        // lookup and for starting and cancelling discovery.
        _BluetoothManager = (BluetoothManager)Android.App.Application.Context.GetSystemService(Context.BluetoothService);
        _BluetoothAdapter = _BluetoothManager.Adapter;
    }

    #endregion

    #region Device Public Methods

    /// <summary>
    /// This action is invoked when the device is successfully connected inside TryInitializeConnectionAsync().
    /// </summary>
    public Func<bool /*isManualAction*/, ValueTask> ConnectAction { get; set; }
    /// <summary>
    /// This action is invoked when the device is successfully disconnected inside DisconnectAsync().
    /// </summary>
    public Func<bool /*isManualAction*/, ValueTask> DisconnectAction { get; set; }


    public async Task<(bool, string)> TryInitializeConnectionAsync(string bluetoothDeviceAddress, TransportLayerProtocolType protocol, bool bleAutoConnect, bool isManualAction)
    {
        // Held for the whole attempt, including the first teardown and any failure cleanup.
        // SemaphoreSlim is not reentrant, so code that runs while it is held must not call
        // DisconnectAsync or this method.
        await _ConnectSemaphore.WaitAsync();

        (bool, string) returnValue;
        try
        {
            // Clears any previous link before the shared fields are reused; this also invokes
            // DisconnectAction with false.
            await UnprotectedDisconnectAsync(false);

            _BluetoothDevice = _BluetoothAdapter.GetRemoteDevice(bluetoothDeviceAddress);
            // Only bonded (paired) devices are accepted; anything else gets the not-bonded result.
            if (_BluetoothDevice != null && _BluetoothDevice.BondState == Bond.Bonded)
            {
                (bool, string) createGattConnection(BleRxTxBase txRx, Action onServiceDiscoveredAction)
                {
                    // Runs when the callback reports discovered services: it ends any classic
                    // discovery, publishes txRx and then fires the connect action, so
                    // BluetoothTxRx stays null until then.
                    txRx.OnServiceDiscoveredCompleted = () =>
                    {
                        if (_BluetoothAdapter.IsDiscovering)
                        {
                            _BluetoothAdapter.CancelDiscovery();
                        }

                        BluetoothTxRx = txRx;
                        onServiceDiscoveredAction();
                    };
                    // API 26+ forces the LE transport, and older versions use the overload without
                    // a transport argument. A non-null handle only means the GATT object exists;
                    // the link itself comes up asynchronously through txRx.
                    _BluetoothGatt = OperatingSystem.IsAndroidVersionAtLeast(26) ?
                        _BluetoothDevice.ConnectGatt(Android.App.Application.Context, bleAutoConnect, txRx, BluetoothTransports.Le) :
                        _BluetoothDevice.ConnectGatt(Android.App.Application.Context, bleAutoConnect, txRx);

                    if (_BluetoothGatt != null)
                    {
                        _BluetoothGattCreationTime_UTC = DateTime.UtcNow;
                        var connectionState = _BluetoothManager.GetConnectionState(_BluetoothDevice, ProfileType.Gatt);
                        PluginLogger.Log(LogType.Bluetooth, $"BluetoothGatt ({_LogId}) Connection State: {connectionState}");

                        return (true, "");
                    }
                    else
                    {
                        var message = $"Failed to find GATT Profile for UUID {txRx.Device_UUID}";
                        PluginLogger.Log(LogType.Bluetooth, $"BluetoothGatt ({_LogId}): " + message);
                        return (false, message);
                    }
                }

                switch (protocol)
                {
                    case TransportLayerProtocolType.RFCOMM:
                    case TransportLayerProtocolType.RFCOMM_TaxiCharge:
                        // RFCOMM_TaxiCharge uses its own service UUID, and plain RFCOMM uses the
                        // other RFCOMM UUID field.
                        UUID serviceUUID = (protocol == TransportLayerProtocolType.RFCOMM_TaxiCharge) ? _RfComm_TaxiCharge_UUID : _RfComm_UUID;
                        BluetoothSocket rfcommSocket = _BluetoothDevice.CreateRfcommSocketToServiceRecord(serviceUUID);
                        if (rfcommSocket != null)
                        {
                            try
                            {
                                await rfcommSocket.ConnectAsync();
                                // ConnectAsync can return without a connected socket; that case
                                // counts as failure even though no exception was thrown.
                                if (rfcommSocket.IsConnected)
                                {
                                    var stream = new MvxDroidBluetoothStream(rfcommSocket);
                                    // The socket and its stream are stored only after a confirmed
                                    // connection, so teardown only ever finds them as a pair.
                                    BluetoothTxRx = _RfcommStream = stream;
                                    _RfcommSocket = rfcommSocket;

                                    ConnectAction?.Invoke(isManualAction);

                                    returnValue = (true, null);
                                }
                                else
                                {
                                    PluginLogger.Log(LogType.Bluetooth, $"BT Classic failed to connect device {bluetoothDeviceAddress}");
                                    returnValue = (false, ("Bluetooth RFCOMM socket failed to connect." + $""));
                                }
                            }
                            catch (Exception ex)
                            {
                                // The socket is closed here because it was never stored in
                                // _RfcommSocket, so teardown would not reach it; it is closed only
                                // while it still holds a Java handle.
                                if (rfcommSocket.Handle != IntPtr.Zero)
                                {
                                    rfcommSocket.Close();
                                    rfcommSocket.Dispose();
                                }
                                var errorMessage = $"Bluetooth RFCOMM socket failed to connect. Ex: {ex}";
                                PluginLogger.Log(LogType.Bluetooth, errorMessage);
                                returnValue = (false, ("Bluetooth RFCOMM socket failed to connect. (" + ex.Message + ")"));
                            }

                            // Data Moniter requires location permission to start discovery.
                            if ((await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>() == PermissionStatus.Granted) && (!_BluetoothAdapter.IsDiscovering))
                            {
                                // Discovery starts after both successful and failed socket
                                // attempts; the GATT path cancels it again once services are
                                // discovered.
                                _BluetoothAdapter.StartDiscovery();
                            }
                        }
                        else
                        {
                            returnValue = (false, "Unable to create Bluetooth RFCOMM socket.");
                        }
                        break;
                    case TransportLayerProtocolType.BLE_LORRIRIA8035:
                        // Each BLE protocol builds its own callback object from its service and
                        // characteristic identifiers plus the RSSI reporter, and its connect
                        // action waits for service discovery.
                        var txRx = new BleRxTx8035(_Lorriria8035_UUID, be, UpdateRssiAction);
                        returnValue = createGattConnection(txRx, () => ConnectAction?.Invoke(isManualAction));
                        break;
                    case TransportLayerProtocolType.BLE_FLIC2_ALARM:
                        var txRxFlic2 = new BleRxTxFlic2(_FLIC2_UUID, _FLIC2_RX_UUID, _FLIC2_TX_UUID, UpdateRssiAction);
                        returnValue = createGattConnection(txRxFlic2, () => ConnectAction?.Invoke(isManualAction));
                        break;
                    case TransportLayerProtocolType.BLE_DIGITAX_F4:
                        var txRxSerial = new BleRxTxSerial(_Digitax_F4_DEVICE_UUID, _Digitax_F4_RX_UUID, _Digitax_F4_TX_UUID, UpdateRssiAction, 20);
                        returnValue = createGattConnection(txRxSerial, () => ConnectAction?.Invoke(isManualAction));
                        break;
                    default:
                        // Any other protocol value fails without touching the device, and the
                        // cleanup below then releases it.
                        returnValue = (false, $"Unsupported Bluetooth device type");
                        PluginLogger.Log(LogType.Bluetooth, $"BT Gatt : {returnValue.Item2}");
                        break;
                }
            }
            else
            {
                returnValue = (false, "Bluetooth device is not bonded.");
            }

            // Any failed branch, including not-bonded and unsupported, tears down again, so no
            // half-built device, socket or GATT handle stays in the fields.
            if (!returnValue.Item1)
            {
                await UnprotectedDisconnectAsync(false);
            }
        }
        catch (Exception ex)
        {
            // An unexpected exception is replaced by a fixed user-facing message; the exception
            // text goes only to the log.
            returnValue = (false, "Error connecting Bluetooth device. Please check that your Bluetooth device is on and has been paired with your tablet or phone.");
            await UnprotectedDisconnectAsync(false);
            PluginLogger.Log(LogType.Bluetooth, ex.ToString());
        }
        finally
        {
            _ConnectSemaphore.Release();
        }

        return returnValue;
    }


    public async Task DisconnectAsync(bool isManualAction)
    {
        // Waits for any connect attempt in progress to finish before tearing down.
        await _ConnectSemaphore.WaitAsync();

        try
        {
            await UnprotectedDisconnectAsync(isManualAction);
        }
        catch (Exception e)
        {
            // Errors are logged and swallowed, so callers never see a disconnect failure.
            PluginLogger.LogException(LoggerGroups.Plugins, "Bluetooth device disconnect", e);
        }
        finally
        {
            _ConnectSemaphore.Release();
        }
    }


    #endregion

    #region Un-exposed Methods

    /// <summary>
    /// Must only be called from within TryInitializeConnectionAsync and DisconnectAsync.
    /// </summary>
    async Task UnprotectedDisconnectAsync(bool isManualAction)
    {
        // Each resource is released in its own try block, so a failure in one does not skip the
        // others; the messages are gathered and logged once at the end.
        string errorMessages = "";

        try
        {
            // The stream is disposed only when a socket was stored, because both are stored
            // together on RFCOMM success.
            if (_RfcommSocket != null)
            {
                await _RfcommStream.DisposeAsync();
                _RfcommStream = null;
            }

            if ((_RfcommSocket != null) && (_RfcommSocket.Handle != IntPtr.Zero))
            {
                _RfcommSocket.Close();
                _RfcommSocket.Dispose();
                _RfcommSocket = null;
            }
        }
        catch (Exception ex)
        {
            errorMessages += ex.ToString() + "\n\n";
        }

        try
        {
            if (_BluetoothGatt != null)
            {
                // Below API 30 the GATT handle must exist for at least 10 seconds before
                // Disconnect. For example, a handle created 3 s ago waits the remaining 7 s, and
                // one created 12 s ago does not wait.
                if (!OperatingSystem.IsAndroidVersionAtLeast(30))
                {
                    var latency = DateTime.UtcNow - _BluetoothGattCreationTime_UTC;
                    if (latency < TimeSpan.Zero)
                    {
                        // Cap the negative latency (Sometimes _BluetoothGattCreationTime_UTC is a very small value like 0:01:50, which results in a huge negative latency).
                        latency = TimeSpan.Zero;
                    }
                    if (latency < _BluetoothGattFocedLatancy_AndroidPreR)
                    {
                        var forcedLatency = _BluetoothGattFocedLatancy_AndroidPreR - latency;
                        PluginLogger.Log(LogType.Bluetooth, "Forcing latency (ms): " + forcedLatency.TotalMilliseconds);
                        await Task.Delay(forcedLatency);
                    }
                }

                _BluetoothGatt.Disconnect();

                int postDsiconnectDelay_ms = 100;
                int postDsiconnectDelay_attempts = 50;

                // Polls IsConnected every 100 ms for at most 50 rounds (5000 ms), so Close runs
                // after the connection-state callback has reported the disconnect. A null
                // BluetoothTxRx, as before service discovery completes, skips the wait entirely.
                for (int i = 0; i < postDsiconnectDelay_attempts && (BluetoothTxRx?.IsConnected ?? false); i++)
                {
                    // Sometimes synchronously executing BluetoothGatt.Close() blocks the UI thread. This can be mitigated by luanching the BluetoothGatt.Close() into a Task, or code logic can be updated to make sure that the Disconnect() method does not start until 100 ms after BluetoothTxRx.IsConnected is set to false. BluetoothTxRx.IsConnected is set false in the Android method OnConnectionStateChange().
                    await Task.Delay(postDsiconnectDelay_ms);
                }

                if (BluetoothTxRx?.IsConnected ?? false)
                {
                    // A timeout only logs this warning; Close and Dispose still run below.
                    PluginLogger.Log(LogType.Bluetooth, "WARNING: BluetoothGatt (" + _LogId + "): BluetoothTxRx is still connected " + postDsiconnectDelay_ms * postDsiconnectDelay_attempts + " ms after BluetoothGatt.Disconnect() was called!");
                }

                // The connection state is logged before Close, so the log shows what Disconnect
                // achieved.
                var connectionState = _BluetoothManager.GetConnectionState(_BluetoothDevice, ProfileType.Gatt);
                PluginLogger.Log(LogType.Bluetooth, $"BluetoothGatt ({_LogId}) Connection State: " + connectionState);
                _BluetoothGatt.Close();
                _BluetoothGatt.Dispose();
                _BluetoothGatt = null;
            }
        }
        catch (Exception ex)
        {
            errorMessages += ex.ToString() + "\n\n";
        }

        try
        {
            if (_BluetoothDevice != null)
            {
                _BluetoothDevice.Dispose();
                _BluetoothDevice = null;
            }
        }
        catch (Exception ex)
        {
            errorMessages += ex.ToString() + "\n\n";
        }

        // Cleared even if an earlier block threw, so callers never see the old transport after
        // teardown.
        BluetoothTxRx = null;

        // Fired on every teardown, including the cleanup at the start of each connect attempt and
        // after a failed one, with the caller's flag passed through.
        DisconnectAction?.Invoke(isManualAction);

        if (!string.IsNullOrWhiteSpace(errorMessages))
        {
            PluginLogger.Log(LogType.Bluetooth, $"Bluetooth Disconnect errors: {errorMessages}");
        }
    }
    #endregion
}
