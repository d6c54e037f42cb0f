/*
 * Runs one BLE GATT link as a byte transmitter and receiver driven by Android's GATT callbacks.
 * After a connect, services are discovered following a short pause. The characteristics of the
 * service whose UUID equals Device_UUID are then enabled one at a time, each waiting for its
 * descriptor write, and OnServiceDiscoveredCompleted fires when none remain. Outgoing payloads go
 * into a bounded queue keyed by the byte that UuidToKey derives from a characteristic UUID. An
 * auto-reset event passes a single write slot from one queued send to the next, and
 * OnCharacteristicWrite frees the slot when a write is confirmed.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.OS;
using Android.Runtime;
using Java.Nio;
using Java.Util;
using Microsoft.VisualStudio.Threading;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public abstract class BleRxTxBase : BluetoothGattCallback, ITxRx
    {
        /// <summary>
        /// Maximum number of queued outbound messages. Before each write attempt the oldest entries
        /// beyond this count are dropped, so with a capacity of 50 and 53 queued, the first 3 are
        /// discarded.
        /// </summary>
        public abstract int OutboundMessageQueueCapacity { get; }

#pragma warning disable CA1707 // Identifiers should not contain underscores
        /// <summary>
        /// After WriteCharacteristic succeeds, the sender waits this long for OnCharacteristicWrite
        /// before letting the next waiter take the slot.
        /// </summary>
        private const int _OutboundMessageAutoRelease_ms = 2000;
#pragma warning restore CA1707 // Identifiers should not contain underscores
        /// <summary>
        /// Longest time a queued send waits for the write slot. On timeout it gives up its turn and
        /// still signals the event, so another waiter can proceed.
        /// </summary>
        private const int _OutboundMessageTimeout_ms = 10000;
#pragma warning disable CA2213 // Disposable fields should be disposed
        /// <summary>
        /// Serializes the handling of connection-state changes.
        /// </summary>
        private readonly object _BTSetLock = new object();
        /// <summary>
        /// Characteristics still waiting to have notifications enabled, taken one at a time by
        /// CheckPendingGattCharacteristic.
        /// </summary>
        private readonly ConcurrentQueue<BluetoothGattCharacteristic> _PendingGattCharacteristics = new ConcurrentQueue<BluetoothGattCharacteristic>();
        /// <summary>
        /// Enabled characteristics keyed by UuidToKey. A later characteristic that maps to the same
        /// key replaces the earlier one. Outbound writes look up their target here, so a key absent
        /// from this map is never written.
        /// </summary>
        private readonly ConcurrentDictionary<byte, BluetoothGattCharacteristic> _EnabledCharacteristics = new ConcurrentDictionary<byte, BluetoothGattCharacteristic>();
        /// <summary>
        /// Set on every connect and used afterwards for discovery, RSSI reads and writes.
        /// </summary>
        private BluetoothGatt _BluetoothGatt;
        /// <summary>
        /// Pending sends as key and payload pairs. The head stays queued until
        /// OnCharacteristicWrite removes it, so an unconfirmed write is attempted again by the next
        /// waiter.
        /// </summary>
        private readonly ConcurrentQueue<System.Collections.Generic.KeyValuePair<byte, byte[]>> _OutboundMessageQueue = new ConcurrentQueue<System.Collections.Generic.KeyValuePair<byte, byte[]>>();
#pragma warning restore CA2213

        /// <summary>
        /// Write slot. Each Set releases exactly one waiting CheckOutboundMessageQueueAsync call,
        /// or stays signaled until one arrives.
        /// </summary>
        private readonly AsyncAutoResetEvent _OutboundMessageResetEvent = new AsyncAutoResetEvent();
        /// <summary>
        /// Counts write confirmations. A send compares it before and after its delay to learn
        /// whether OnCharacteristicWrite ran in between.
        /// </summary>
        private ulong _OutboundMessageIndex = 0;

        private bool _IsConnected;
        private readonly Action<string, int> UpdateRssi;
        /// <summary>
        /// Maps a characteristic UUID string to the byte key shared by _EnabledCharacteristics, the
        /// outbound queue and RxHandler.
        /// </summary>
        private readonly Func<string, byte> UuidToKey;

        /// <summary>
        /// Uses the manager's UpdateRssi as the RSSI callback.
        /// </summary>
        public BleRxTxBase(UUID deviceUuid, MvxDroidBluetoothManager btManager, Func<string, byte> uuidToKey) : this(deviceUuid, uuidToKey, btManager.UpdateRssi) { }

        public BleRxTxBase(UUID deviceUuid, Func<string, byte> uuidToKey, Action<string, int> updateRssi)
        {
            Device_UUID = deviceUuid;
            UpdateRssi = updateRssi;
            UuidToKey = uuidToKey;
        }

        public UUID Device_UUID { get; }
        public IOConnectionHandler ConnectionHandler { get; set; }
        public IOErrorHandler ErrorHandler { get; set; }
        public IORxHandler RxHandler { get; set; }
        public bool IsConnected
        {
            get => _IsConnected;
            // Every assignment notifies ConnectionHandler, even when the value is unchanged.
            set
            {
                _IsConnected = value;
                ConnectionHandler?.Invoke(this, IsConnected);
            }
        }
        public Action OnServiceDiscoveredCompleted { get; set; }

        /// <summary>
        /// Null data is ignored. Each call queues one message and then takes one turn at the write
        /// slot. That turn writes whatever message is at the head, not necessarily this one, so
        /// queue length and turns stay balanced.
        /// </summary>
        protected async Task EnqueueOutboundMessageAsync(byte[] data, byte channel)
        {
            if (data != null)
            {
                System.Collections.Generic.KeyValuePair<byte, byte[]> outboundMessage = new System.Collections.Generic.KeyValuePair<byte, byte[]>(channel, data);
                _OutboundMessageQueue.Enqueue(outboundMessage);

                await CheckOutboundMessageQueueAsync();
            }
        }

        /// <summary>
        /// Fire-and-forget: the task is not awaited, so failures show only through the logging in
        /// CheckOutboundMessageQueueAsync.
        /// </summary>
        public virtual void TxBytes(byte[] data, byte channel) => EnqueueOutboundMessageAsync(data, channel);

        protected override void JavaFinalize() { base.JavaFinalize(); }

        public override void OnConnectionStateChange(BluetoothGatt gatt, [GeneratedEnum] GattStatus status, [GeneratedEnum] ProfileState newState)
        {
            try
            {
                lock (_BTSetLock)
                {
                    // A Connected state takes this branch whatever the status value is.
                    if (newState == ProfileState.Connected)
                    {
                        _BluetoothGatt = gatt;
                        IsConnected = true;
                        // Messages left from a previous link are discarded, and the slot is
                        // signaled so that sends queued from now on can start.
                        _OutboundMessageQueue.Clear();
                        _OutboundMessageResetEvent.Set();

                        // Discovery and the RSSI read start on a worker after a 600 ms pause. Both
                        // are skipped if the link has dropped during that pause.
                        _ = Task.Run(() =>
                        {
                            System.Threading.Thread.Sleep(600);
                            if (IsConnected)
                            {
                                if (!_BluetoothGatt.DiscoverServices())
                                {
                                    string message = "BT Gatt failed to start services discovery";
                                    AppState.Logger.Log("Rfcomm", message, true, "RFCOMM", false);
                                }

                                if (!_BluetoothGatt.ReadRemoteRssi())
                                {
                                    string message = "BT Gatt failed to request remote RSSI";
                                    AppState.Logger.Log("Rfcomm", message, true, "RFCOMM", false);
                                }
                            }
                        });
                    }
                    else if (newState == ProfileState.Disconnected || status != GattStatus.Success)
                    {
                        // Reached on a disconnect, or on any non-success status for a state other
                        // than Connected.
                        IsConnected = false;
                    }

#pragma warning disable CS0618 // Type or member is obsolete
                    // On Android versions before O, status code 133 restarts the Bluetooth
                    // adapter. The adapter is disabled, this callback blocks for 4 seconds with
                    // the lock held, and then the adapter is enabled again.
                    if ((int)status == 133 && Build.VERSION.SdkInt < BuildVersionCodes.O)
#pragma warning restore CS0618 // Type or member is obsolete
                    {
                        if (Android.App.Application.Context.GetSystemService(global::Android.Content.Context.BluetoothService) is BluetoothManager bm)
                        {
                            AppState.Logger.Log("Rfcomm", $"BT Gatt OnConnectionStateChange status 133. Restarting BT subsystem!", true, "RFCOMM", false);
                            bm.Adapter.Disable();
                            Task.Delay(4000).Wait();
                            bm.Adapter.Enable();
                        }
                    }
                }
                AppState.Logger.Log("Rfcomm", $"BT Gatt connected: {IsConnected} GattStatus: {status}", true, "RFCOMM", false);
            }
            catch (Exception ex) { AppState.Logger.Log(LogType.Error, $"BleRxTx.OnConnectionStateChange: {ex}"); }
        }

        public override void OnServicesDiscovered(BluetoothGatt gatt, [GeneratedEnum] GattStatus status)
        {
            try
            {
                _ = $"BT Gatt OnServicesDiscovered: status = {status}";
                // A new discovery replaces any characteristics still pending from an earlier one.
                _PendingGattCharacteristics.Clear();

                foreach (BluetoothGattService service in gatt.Services)
                {
                    // UUIDs are compared as strings, so only the service matching Device_UUID
                    // contributes characteristics.
                    if (service.Uuid.ToString() == Device_UUID.ToString())
                    {
                        foreach (BluetoothGattCharacteristic characteristic in service.Characteristics)
                        {
                            _PendingGattCharacteristics.Enqueue(characteristic);
                        }
                    }
                }

                // Starts the one-at-a-time enable chain, which OnDescriptorWrite then continues.
                CheckPendingGattCharacteristic(gatt);
            }
            catch (Exception ex) { AppState.Logger.Log("Rfcomm", $"OnServicesDiscovered: {ex}", true, "RFCOMM", false); }
        }

        public override void OnDescriptorRead(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, [GeneratedEnum] GattStatus status)
        {
            _ = $"BT Gatt OnDescriptorRead: status = {status}";
            base.OnDescriptorRead(gatt, descriptor, status);
        }

        public override void OnDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, [GeneratedEnum] GattStatus status)
        {
            _ = $"BT Gatt OnDescriptorWrite: status = {status}";
            // Each finished descriptor write moves the enable chain on to the next pending
            // characteristic.
            CheckPendingGattCharacteristic(gatt);
        }

        public override void OnCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
        {
            try
            {
                // The raw notification value is passed on together with the key that its UUID maps
                // to.
                byte key = UuidToKey(characteristic.Uuid.ToString());
                byte[] message = characteristic.GetValue();
                RxHandler?.Invoke(this, message, key);
            }
            catch (Exception ex) { AppState.Logger.Log("Rfcomm", $"OnCharacteristicChanged: {ex}", true, "RFCOMM", false); }
        }

        public override void OnCharacteristicRead(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status)
        {
            base.OnCharacteristicRead(gatt, characteristic, status);
        }

        public override void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, [GeneratedEnum] GattStatus status)
        {
            // A confirmation removes the head message, increments the counter the waiting sender
            // checks, and hands the slot to the next waiter. The status is not inspected, so a
            // write with any status counts as done.
            base.OnCharacteristicWrite(gatt, characteristic, status);

            _OutboundMessageQueue.TryDequeue(out System.Collections.Generic.KeyValuePair<byte, byte[]> anyMessage);
            _OutboundMessageIndex++;
            _OutboundMessageResetEvent.Set();
        }

        public override void OnMtuChanged(BluetoothGatt gatt, int mtu, [GeneratedEnum] GattStatus status)
        {
            base.OnMtuChanged(gatt, mtu, status);
        }

        public override void OnPhyRead(BluetoothGatt gatt, [GeneratedEnum] Android.Bluetooth.LE.ScanSettingsPhy txPhy, [GeneratedEnum] Android.Bluetooth.LE.ScanSettingsPhy rxPhy, [GeneratedEnum] GattStatus status)
        {
            base.OnPhyRead(gatt, txPhy, rxPhy, status);
        }

        public override void OnPhyUpdate(BluetoothGatt gatt, [GeneratedEnum] Android.Bluetooth.LE.ScanSettingsPhy txPhy, [GeneratedEnum] Android.Bluetooth.LE.ScanSettingsPhy rxPhy, [GeneratedEnum] GattStatus status)
        {
            base.OnPhyUpdate(gatt, txPhy, rxPhy, status);
        }

        public override void OnReadRemoteRssi(BluetoothGatt gatt, int rssi, [GeneratedEnum] GattStatus status)
        {
            try
            {
                if (gatt != null && gatt.Device != null)
                {
                    string message = $"BT Gatt device {gatt.Device.Name} remote rssi: {rssi.ToString()} GattStatus: {status.ToString()}";
                    AppState.Logger.Log("Rfcomm", message, true, "RFCOMM", false);
                    // The RSSI is narrowed to short before it is passed along with the device
                    // address.
                    UpdateRssi(gatt.Device.Address, (short)rssi);
                }
                base.OnReadRemoteRssi(gatt, rssi, status);
            }
            catch (Exception ex) { AppState.Logger.Log("Rfcomm", $"OnReadRemoteRssi: {ex}", true, "RFCOMM", false); }
        }

        public override void OnReliableWriteCompleted(BluetoothGatt gatt, [GeneratedEnum] GattStatus status)
        {
            base.OnReliableWriteCompleted(gatt, status);
        }

        /// <summary>
        /// Disposes the enabled characteristic wrappers before the base callback object. Any
        /// exception during disposal is swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                foreach (BluetoothGattCharacteristic c in _EnabledCharacteristics.Values)
                {
                    c?.Dispose();
                }
                _EnabledCharacteristics.Clear();

                base.Dispose(disposing);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Advances the enable chain by one characteristic. When the queue is empty,
        /// OnServiceDiscoveredCompleted fires; this also happens at once if discovery found no
        /// matching characteristics.
        /// </summary>
        private void CheckPendingGattCharacteristic(BluetoothGatt gatt)
        {
            if (_PendingGattCharacteristics.TryDequeue(out BluetoothGattCharacteristic pendingCharacteristic))
            {
                EnableServiceCharacterstic(gatt, pendingCharacteristic);
            }
            else
            {
                if (_PendingGattCharacteristics.IsEmpty)
                {
                    OnServiceDiscoveredCompleted?.Invoke();
                }
            }
        }

        /// <summary>
        /// Registers the characteristic under its key and turns on notifications. With no
        /// descriptors, the chain advances at once by recursion. Otherwise every descriptor is
        /// written the enable-notification value, and each write completion advances the chain
        /// through OnDescriptorWrite.
        /// </summary>
        private void EnableServiceCharacterstic(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
        {
            try
            {
                if (gatt != null && characteristic != null)
                {
                    byte key = UuidToKey(characteristic.Uuid.ToString());
                    _EnabledCharacteristics[key] = characteristic;

                    if (gatt.SetCharacteristicNotification(characteristic, true))
                    {
                        if (characteristic.Descriptors.Count == 0)
                        {
                            CheckPendingGattCharacteristic(gatt);
                        }
                        else
                        {
                            foreach (BluetoothGattDescriptor d in characteristic.Descriptors)
                            {
                                d.SetValue(BluetoothGattDescriptor.EnableNotificationValue.ToArray());
                                _ = gatt.WriteDescriptor(d);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { AppState.Logger.Log("Rfcomm", $"EnableServiceCharacteristic: {ex}", true, "RFCOMM", false); }
        }

        /// <summary>
        /// Performs one turn at the write slot: wait up to 10 s for the event, trim the queue to
        /// capacity, then write the head message if its key has an enabled characteristic and the
        /// link is up.
        /// </summary>
        private async Task CheckOutboundMessageQueueAsync()
        {
#pragma warning disable CA1031 // Do not catch general exception types
            bool callAgain = true;
#pragma warning restore CA1031 // Do not catch general exception types
            string exMessage;
            try
            {
#pragma warning disable VSTHRD110
                await _OutboundMessageResetEvent.WaitAsync(new System.Threading.CancellationTokenSource(_OutboundMessageTimeout_ms).Token);
#pragma warning restore VSTHRD110

                // Snapshot taken before writing; if OnCharacteristicWrite runs during the delay,
                // the index will differ afterwards.
                ulong outboundMessageIndex = _OutboundMessageIndex;

                while (_OutboundMessageQueue.Count > OutboundMessageQueueCapacity)
                {
                    _OutboundMessageQueue.TryDequeue(out System.Collections.Generic.KeyValuePair<byte, byte[]> anyMessage);
                }

                // The head is only peeked here, because removal happens in OnCharacteristicWrite.
                // An empty queue or an unknown key means nothing is written, and the slot is
                // passed on below.
                if (_OutboundMessageQueue.TryPeek(out System.Collections.Generic.KeyValuePair<byte, byte[]> message) && _EnabledCharacteristics.TryGetValue(message.Key, out BluetoothGattCharacteristic characteristic))
                {
                    if (IsConnected)
                    {
                        _ = characteristic.SetValue(message.Value);
                        if (_BluetoothGatt.WriteCharacteristic(characteristic))
                        {
#pragma warning disable VSTHRD110
                            await Task.Delay(_OutboundMessageAutoRelease_ms);
#pragma warning restore VSTHRD110
                            // A confirmed write has already signaled the event in
                            // OnCharacteristicWrite, so signaling again would release two waiters
                            // at once. Without a confirmation the slot is released below, and the
                            // next waiter writes the same head again.
                            if (outboundMessageIndex != _OutboundMessageIndex)
                            {
                                callAgain = false;
                            }
                        }
                    }
                }
            }
            catch (TaskCanceledException ex1)
            {
                // A timeout or error still passes the slot on, so later sends do not stay blocked.
                callAgain = true;
                exMessage = $"BleTxRx.CheckOutboundMessageQueue TaskCanceledException {ex1} ";
                AppState.Logger.Log("Rfcomm", exMessage, true, "RFCOMM", false);
            }
            catch (Exception ex2)
            {
                callAgain = true;
                exMessage = $"BleTxRx.CheckOutboundMessageQueue Exception {ex2} ";
                AppState.Logger.Log("Rfcomm", exMessage, true, "RFCOMM", false);
            }

            if (callAgain)
            {
                _OutboundMessageResetEvent.Set();
            }
        }
    }
}
