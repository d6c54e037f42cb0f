/*
 * Keeps one shared set of status icons (base link, GPS, meter, printer, card reader, Bluetooth,
 * signal, battery, alarms) in step with app state for container views. Prepare subscribes to
 * location, logon, device, Bluetooth, base-connectivity and signal-strength events, and
 * ViewDestroy detaches the same handlers. Every handler leads to RefreshConnectivityIcons, which
 * recomputes each icon's state from AppState and raises change notifications for the properties
 * that read the icons. ViewAppeared refreshes as well, so the icons are current whenever the view
 * is shown.
 */
using System;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Message;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public abstract class BaseContainerViewModel : BaseViewModel
    {
        #region Constants
        // The percentage at or below which to show the warning, currently 19%
        const int BATTERY_LOW_WARNING_PERCENTAGE_LEVEL = 19;

        /// <summary>
        /// Icon IDs run consecutively from this value in array order, so the ninth icon gets the
        /// start plus 8.
        /// </summary>
        const int CONNECTIVITY_ICON_ID_START = 89000;
        #endregion

        #region Connectivity State Indicators
        /// <summary>
        /// Static, so every container view model shares these same icon objects, and a refresh in
        /// one instance changes the state seen by all of them. RefreshConnectivityIcons addresses
        /// entries by index, so reordering this array changes which state each icon shows.
        /// </summary>
        static readonly ConnectivityIcon[] _ConnectivityIcons =
        {
            new ConnectivityIcon("wifi", CONNECTIVITY_ICON_ID_START),
            new ConnectivityIcon("location_svg", CONNECTIVITY_ICON_ID_START + 1),
            new ConnectivityIcon("meter", CONNECTIVITY_ICON_ID_START + 2),
            new ConnectivityIcon("print", CONNECTIVITY_ICON_ID_START + 3),
            new ConnectivityIcon("card", CONNECTIVITY_ICON_ID_START + 4),
            new ConnectivityIcon("bluetooth", CONNECTIVITY_ICON_ID_START + 5),
            new ConnectivityIcon("lowsignal",CONNECTIVITY_ICON_ID_START + 6),
            new ConnectivityIcon("batterylow",CONNECTIVITY_ICON_ID_START + 7),
            new ConnectivityIcon("exclamation",CONNECTIVITY_ICON_ID_START + 8)
        };
        #endregion

        #region Connectivity to Base Properties
        public ConnectivityIcon[] ConnectivityIcons => _ConnectivityIcons;
        /// <summary>
        /// Indices 0 and 1 must stay aligned with the slots that RefreshConnectivityIcons assigns
        /// the base-link and GPS states to.
        /// </summary>
        public ConnectivityIcon DataConnectivityState => _ConnectivityIcons[0];
        public ConnectivityIcon GpsConnectivityState => _ConnectivityIcons[1];
        public bool IsDataConnectivityStateVisible => _ConnectivityIcons[0].IsVisible;
        public bool IsGpsConnectivityStateVisible => _ConnectivityIcons[1].IsVisible;

        #endregion

        protected BaseContainerViewModel()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            AppState.Location.GpsConnectivityChanged += Location_GpsConnectivityChanged;
            AppState.Vehicle.LogonStatusChanged += Vehicle_LogonStatusChanged;
            AppState.Devices.BluetoothConnectionStatusChanged += Devices_BluetoothConnectionStatusChanged;
            AppState.Devices.DeviceConnectionStatusChanged += DeviceManager_DeviceConnectionStatusChanged;
            AppState.CommsUdp.BaseConnectivityChanged += DispatchCommunicator_BaseConnectivityChanged;
            if (AppState.CommsUdp.TryGetNetworkManager(out INetworkManager networkManager))
            {
                // Removing before adding keeps a single subscription if Prepare runs more than
                // once on the same instance; removing a handler that is not attached does nothing.
                networkManager.SignalStrengthChanged -= NetworkManager_SignalStrengthChanged;
                networkManager.SignalStrengthChanged += NetworkManager_SignalStrengthChanged;
            }
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            AppState.Location.GpsConnectivityChanged -= Location_GpsConnectivityChanged;
            AppState.Vehicle.LogonStatusChanged -= Vehicle_LogonStatusChanged;
            AppState.Devices.BluetoothConnectionStatusChanged -= Devices_BluetoothConnectionStatusChanged;
            AppState.Devices.DeviceConnectionStatusChanged -= DeviceManager_DeviceConnectionStatusChanged;
            AppState.CommsUdp.BaseConnectivityChanged -= DispatchCommunicator_BaseConnectivityChanged;
            // The network manager is looked up again here, so the unsubscribe only happens if one
            // is available at destroy time.
            if (AppState.CommsUdp.TryGetNetworkManager(out INetworkManager networkManager))
            {
                networkManager.SignalStrengthChanged -= NetworkManager_SignalStrengthChanged;
            }
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            RefreshConnectivityIcons();
        }

        /// <summary>
        /// Updates the connectivity icons
        /// </summary>
        protected virtual void DispatchCommunicator_BaseConnectivityChanged(object sender, ConnectionStatus status)
        {
            RefreshConnectivityIcons();
            // Raising every property after the refresh lets bindings beyond the icons pick up the
            // changed base connection state.
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Updates the connectivity icons
        /// </summary>
        protected override void Location_GpsConnectivityChanged(object sender, bool isGpsValid)
        {
            base.Location_GpsConnectivityChanged(sender, isGpsValid);
            RefreshConnectivityIcons();
        }

        /// <summary>
        /// Update the connectivity icons if any of the hardware devices were connected/disconnected
        /// </summary>
        protected virtual void DeviceManager_DeviceConnectionStatusChanged(object sender, ConnectionSummary connectionSummary)
        {
            RefreshConnectivityIcons();
        }

        private void Devices_BluetoothConnectionStatusChanged(object sender, EventArgs e)
        {
            RefreshConnectivityIcons();
        }

        private void NetworkManager_SignalStrengthChanged(object sender, int newLevel)
        {
            RefreshConnectivityIcons();
            // Each signal change is also reported to analytics, not only redrawn.
            AppState.AppAnalytics.Report(AppAnalyticsEvent.PeripheralConnectivity);
        }

        private void Vehicle_LogonStatusChanged(object sender, (bool IsLoggedOn, VehicleState.BaseLogonStatuses LogonStatus, int AttemptingShiftId) e)
        {
            RefreshConnectivityIcons();
        }

        protected void RefreshConnectivityIcons()
        {
            try
            {
                // Base-link precedence: Disabled while assetless logon is enabled and nobody is
                // logged on, then Connected when linked to base, then Secondary in offline mode,
                // otherwise Warning.
                ConnectivityIcons[0].IconState = AppState.Vehicle.IsAssetlessLogonEnabled && !AppState.Vehicle.IsLoggedOn ? IconState.Disabled : (AppState.CommsUdp.IsConnectedToBase ? IconState.Connected : (AppState.CommsUdp.IsInOfflineMode ? IconState.Secondary : IconState.Warning));
                ConnectivityIcons[1].IconState = AppState.Location.IsGpsValid ? IconState.Connected : IconState.Warning;
                // Meter, printer and card reader follow one pattern: Null when not configured,
                // Connected when configured and connected, and Warning when configured but
                // disconnected.
                ConnectivityIcons[2].IconState = AppState.Devices.IsMeterConfigured ? (AppState.Devices.IsMeterConnected ? IconState.Connected : IconState.Warning) : IconState.Null;
                ConnectivityIcons[3].IconState = AppState.Devices.IsPrinterConfigured ? (AppState.Devices.IsPrinterConnected ? IconState.Connected : IconState.Warning) : IconState.Null;
                ConnectivityIcons[4].IconState = AppState.Devices.IsCardReaderConfigured ? (AppState.Devices.IsCardReaderConnected ? IconState.Connected : IconState.Warning) : IconState.Null;
                // The alarm icon is Connected only while no configured alarm is disconnected. Each
                // slot is set on its own, so the order of these assignments does not matter.
                ConnectivityIcons[8].IconState = AppState.Devices.IsAnyAlarmConfigured ? (!AppState.Devices.IsAnyConfiguredAlarmDisconnected ? IconState.Connected : IconState.Warning) : IconState.Null;
                // Bluetooth warns only when the device supports Bluetooth but it is switched off;
                // otherwise its state is Null.
                ConnectivityIcons[5].IconState = AppState.Devices.IsBluetoothSupported && !AppState.Devices.IsBluetoothEnabled ? IconState.Warning : IconState.Null;
                // Null when a network manager exists and either the strength is above 1 or no SIM
                // is installed. A missing network manager, or a strength of 0 or 1 with a SIM,
                // gives Secondary.
                ConnectivityIcons[6].IconState = AppState.CommsUdp.TryGetNetworkManager(out var networkManager) && (networkManager.CurrentSignalStrength > 1 || !networkManager.HasSimInstalled) ? IconState.Null : IconState.Secondary;
                // Warns only when a power manager is available and its level is strictly below the
                // constant, so a level of 18 warns and 19 does not.
                ConnectivityIcons[7].IconState = AppState.NativeSystem.TryGetPowerManager(out IPowerManager powerManager) && powerManager.BatteryLevel < BATTERY_LOW_WARNING_PERCENTAGE_LEVEL ? IconState.Warning : IconState.Null;
                // The icon objects are changed in place, so change events are raised by hand for
                // every property that reads from the array.
                RaisePropertyChanged(nameof(ConnectivityIcons));
                RaisePropertyChanged(nameof(DataConnectivityState));
                RaisePropertyChanged(nameof(GpsConnectivityState));
                RaisePropertyChanged(nameof(IsDataConnectivityStateVisible));
                RaisePropertyChanged(nameof(IsGpsConnectivityStateVisible));
            }
            catch
            {
                //In case vm is unloaded but still recieving events
            }
        }
    }
}
