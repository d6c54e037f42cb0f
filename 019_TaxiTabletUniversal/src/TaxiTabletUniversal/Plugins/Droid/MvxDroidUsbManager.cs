/*
 * Connects to one USB device chosen by vendor and product id and exposes it as an
 * MvxDroidUsbStream through UsbTxRx. Connecting takes two steps: TryInitiateConnection closes any
 * previous connection, finds the device and asks the user for permission. The system's reply
 * arrives later as a permission broadcast at UsbBroadcastReceiver, which raises UsbDeviceReceived
 * only when access was granted; the handler then opens the device, claims its interface, creates
 * the stream and calls ConnectAction. The id stored at request time links the two steps, and
 * Disconnect releases the stream and connection under _DisconnectLock.
 */
using V = Android.Views;
using Android.App;
using System;
using Android.Content;
using Android.Hardware.Usb;
using System.Collections.Generic;
using Android.OS;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Shared;

using System.Threading.Tasks;
using Java.IO;

#pragma warning disable 1591

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidUsbManager : IUsbManager
    {
        public const string ACTION_USB_PERMISSION = "com.android.example.USB_PERMISSION";
        public const string ACTION_USB_DEVICE_ATTACHED = "android.hardware.usb.action.USB_DEVICE_ATTACHED";
        public const string ACTION_USB_DEVICE_DETACHED = "android.hardware.usb.action.USB_DEVICE_DETACHED";

        /// <summary>
        /// Store builds always report false, whatever the hardware.
        /// </summary>
        public bool IsUSBHostSupported => !AppState.IsStoreApp && _ApplicationContext.PackageManager.HasSystemFeature("android.hardware.usb.host");

        /// <summary>
        /// Null until a permission grant has opened the device and claimed its interface.
        /// </summary>
        public ITxRx UsbTxRx => _UsbStream;

        public event EventHandler<UsbIdentifier> UsbDeviceAttached;
        public event EventHandler<UsbIdentifier> UsbDeviceDetached;

        public Func<bool, ValueTask> ConnectAction { get; set; }

        public Func<bool, ValueTask> DisconnectAction { get; set; }

        private MvxDroidUsbStream _UsbStream = null;

        private readonly object _DisconnectLock = new object();

        private Context _ApplicationContext = null;
        private UsbManager _UsbManager = null;

        private UsbDeviceConnection _UsbDeviceConnection = null;
        private UsbIdentifier _UsbIdentifier = default;

        public MvxDroidUsbManager()
        {
            _ApplicationContext = Application.Context;
            _UsbManager = (UsbManager)_ApplicationContext.GetSystemService(Context.UsbService);

            // One receiver serves all three actions, registered once per filter, and its events
            // are forwarded by the handlers below.
            UsbBroadcastReceiver usbBroadcastReceiver = new UsbBroadcastReceiver();
            usbBroadcastReceiver.UsbDeviceAttached += UsbBroadcastReceiver_UsbDeviceAttached;
            usbBroadcastReceiver.UsbDeviceDetached += UsbBroadcastReceiver_UsbDeviceDetached;
            usbBroadcastReceiver.UsbDeviceReceived += UsbBroadcastReceiver_UsbDeviceReceived;

            IntentFilter intentFilter = new IntentFilter(ACTION_USB_PERMISSION);
            _ApplicationContext.RegisterReceiver(usbBroadcastReceiver, intentFilter);
            intentFilter = new IntentFilter(ACTION_USB_DEVICE_ATTACHED);
            _ApplicationContext.RegisterReceiver(usbBroadcastReceiver, intentFilter);
            intentFilter = new IntentFilter(ACTION_USB_DEVICE_DETACHED);
            _ApplicationContext.RegisterReceiver(usbBroadcastReceiver, intentFilter);
        }

        /// <summary>
        /// (bool success, string errorMessage)
        /// </summary>
        public (bool, string) TryInitiateConnection(UsbIdentifier usbIdentifier, bool isManualAction)
        {
            // Any earlier stream and connection are closed and DisconnectAction runs first, even
            // when the new device is not found.
            Disconnect(isManualAction);

            (bool isReady, string message) returnData;

            IDictionary<string, UsbDevice> deviceList = _UsbManager.DeviceList;

            if (deviceList.Count == 0)
            {
                returnData = (false, "No USB devices were detected. Please plug in your USB device.");
            }
            else
            {
                returnData = (false, "The target USB device was not found.");
                foreach (UsbDevice usbDevice in deviceList.Values)
                {
                    if (usbDevice != null
                        && usbDevice.VendorId == usbIdentifier.VendorId
                        && usbDevice.ProductId == usbIdentifier.ProductId)
                    {
                        // The broadcast is limited to this package. From API 31 a mutability flag
                        // is required, and Mutable lets the system add the device and the grant
                        // result as extras.
                        PendingIntent permissionIntent = PendingIntent.GetBroadcast(_ApplicationContext, 0, new Intent(ACTION_USB_PERMISSION).SetPackage(_ApplicationContext.PackageName), Build.VERSION.SdkInt >= BuildVersionCodes.S ? PendingIntentFlags.Mutable : (PendingIntentFlags)0);
                        _UsbManager.RequestPermission(usbDevice, permissionIntent);

                        // Success only means the permission request was sent; the connection
                        // exists once the grant broadcast has been handled.
                        returnData = (true, string.Empty);

                        _UsbIdentifier = usbIdentifier;
                    }
                }
            }

            return returnData;
        }

        public void Disconnect(bool isManualAction)
        {
            try
            {
                // The lock keeps two disconnects from closing the same objects at once.
                // DisconnectAction runs outside it, and any exception, its own included, is
                // swallowed.
                lock (_DisconnectLock)
                {
                    if (_UsbStream != null)
                    {
                        _UsbStream.Close();
                        _UsbStream.Dispose();
                    }
                    if (_UsbDeviceConnection != null)
                    {
                        _UsbDeviceConnection.Close();
                        _UsbDeviceConnection.Dispose();
                    }
                }

                DisconnectAction?.Invoke(isManualAction);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// When the usb device is plugged in.
        /// </summary>
        protected void UsbBroadcastReceiver_UsbDeviceAttached(object sender, UsbIdentifier usbIdentifier)
        {
            UsbDeviceAttached?.Invoke(this, usbIdentifier);
        }

        /// <summary>
        /// When the usb device is plugged out.
        /// </summary>
        protected void UsbBroadcastReceiver_UsbDeviceDetached(object sender, UsbIdentifier usbIdentifier)
        {
            UsbDeviceDetached?.Invoke(this, usbIdentifier);
        }

        private void UsbBroadcastReceiver_UsbDeviceReceived (object sender, UsbDevice usbDevice)
        {
            // Grants for devices other than the one last requested are ignored; before any request
            // _UsbIdentifier holds its default value.
            if (_UsbIdentifier.VendorId == usbDevice.VendorId && _UsbIdentifier.ProductId == usbDevice.ProductId)
            {
                _UsbDeviceConnection = _UsbManager.OpenDevice(usbDevice);
                if (_UsbDeviceConnection != null)
                {
                    // The device must expose at least two interfaces. Interface 1 is claimed with
                    // force, which detaches a kernel driver holding it, and its endpoint 0 serves
                    // as input and endpoint 1 as output.
                    UsbInterface usbInterface = usbDevice.GetInterface(1);
                    if (_UsbDeviceConnection.ClaimInterface(usbInterface, true))
                    {
                        UsbEndpoint endpointIn = usbInterface.GetEndpoint(0);
                        UsbEndpoint endpointOut = usbInterface.GetEndpoint(1);

                        _UsbStream = new MvxDroidUsbStream(_UsbDeviceConnection, endpointIn, endpointOut);

                        // If opening or claiming fails, nothing is reported to the caller.
                        ConnectAction?.Invoke(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns the system's USB broadcasts into typed events for MvxDroidUsbManager.
    /// </summary>
    public class UsbBroadcastReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            string actionString = intent.Action;
            switch (actionString)
            {
                case MvxDroidUsbManager.ACTION_USB_DEVICE_ATTACHED:
                    // Broadcasts without a device extra are ignored.
                    UsbDevice deviceAttached = (UsbDevice)intent.GetParcelableExtra(UsbManager.ExtraDevice);
                    if (deviceAttached != null)
                    {
                        UsbIdentifier usbIdentifier = new UsbIdentifier(deviceAttached.VendorId, deviceAttached.ProductId);
                        UsbDeviceAttached?.Invoke(this, usbIdentifier);
                    }
                    break;
                case MvxDroidUsbManager.ACTION_USB_DEVICE_DETACHED:
                    UsbDevice deviceDetached = (UsbDevice)intent.GetParcelableExtra(UsbManager.ExtraDevice);
                    if (deviceDetached != null)
                    {
                        UsbIdentifier usbIdentifier = new UsbIdentifier(deviceDetached.VendorId, deviceDetached.ProductId);
                        UsbDeviceDetached?.Invoke(this, usbIdentifier);
                    }
                    break;
                case MvxDroidUsbManager.ACTION_USB_PERMISSION:
                    UsbDevice usbDevice = (UsbDevice)intent.GetParcelableExtra(UsbManager.ExtraDevice);
                    // A missing grant extra reads as false, so only an explicit grant leads to
                    // opening the device.
                    if (usbDevice != null && intent.GetBooleanExtra(UsbManager.ExtraPermissionGranted, false))
                    {
                        UsbDeviceReceived?.Invoke(this, usbDevice);
                    }
                    break;
            }
        }

        public event EventHandler<UsbDevice> UsbDeviceReceived;
        public event EventHandler<UsbIdentifier> UsbDeviceAttached;
        public event EventHandler<UsbIdentifier> UsbDeviceDetached;
    }
}
#pragma warning restore 1591
