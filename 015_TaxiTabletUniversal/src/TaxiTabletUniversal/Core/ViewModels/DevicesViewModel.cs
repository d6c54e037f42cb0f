/*
 * Shows the vehicle's devices and their connection state, the link to the base, a per-device
 * information popup and a Flic 2 alarm-button test panel. It also offers Bluetooth settings, a
 * Bluetooth adapter reset and permissions navigation. Prepare subscribes to two vehicle events and
 * ViewDestroy removes them. While the page is visible the alarm-test time is held at int.MaxValue;
 * it is set to 5 on disappearing and to 0 on destroy. Appearing and every device connection change
 * both refresh device addresses and re-read the Flic alarms. They also open the test panel when
 * any addressed Flic is still connecting or untested. The alarm-status handler then closes the
 * panel, or the whole page, once a test alarm leaves nothing to test.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Drawing;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Plugins;
using MvvmCross.Navigation;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class DevicesViewModel : BasePageViewModel
    {
        public string DeviceText
        {
            get
            {
                return AppState.Language.Device;
            }
        }

        public string StatusText
        {
            get
            {
                return AppState.Language.Status;
            }
        }

        public string DeviceAddressText
        {
            get
            {
                return AppState.Language.BluetoothUSB_Address;
            }
        }

        public string ActionText
        {
            get
            {
                return AppState.Language.Action;
            }
        }

        public string NetworkText
        {
            get
            {
                return AppState.Language.Network;
            }
        }

        public string ConnectedText
        {
            get
            {
                return AppState.Language.Connected;
            }
        }

        public string DisconnectedText
        {
            get
            {
                return AppState.Language.Disconnected;
            }
        }

        public string DisconnectedFromBaseText
        {
            get
            {
                // Shows the offline-mode label instead of "Disconnected" when the UDP comms are in
                // offline mode.
                return (AppState.CommsUdp.IsInOfflineMode) ? AppState.Language.Offline_Mode : AppState.Language.Disconnected;
            }
        }

        public Color DisconnectedFromBaseTextColor
        {
            get
            {
                return (AppState.CommsUdp.IsInOfflineMode) ? BaseViewModel.Color_AlertMinor : BaseViewModel.Color_LightGrey;
            }
        }

        public string SilentAlarmText
        {
            get
            {
                return AppState.Language.Silent_Alarm;
            }
        }

        public string AlarmInstructionsText
        {
            get
            {
                return AppState.Language.Press_the_button_in_the_topright_corner_of_the_screen_to_activate_silent_alarm;
            }
        }

        public string AbbreviatedAlarmInstructionsText
        {
            get
            {
                return AppState.Language.Press_button_in_the_topright_corner_to_activate;
            }
        }

        public string DeviceInformation
        {
            get
            {
                return AppState.Language.Device_Information;
            }
        }

        public string ResetBluetoothText
        {
            get
            {
                return AppState.Language.Reset_Bluetooth;
            }
        }

        public string PermissionsText
        {
            get
            {
                return AppState.Language.Permissions;
            }
        }

        public ImmutableList<Device> Devices
        {
            get
            {
                // Each read builds a new snapshot of AppState.Devices, so separate loops over
                // Devices may see different lists.
                return AppState.Devices.AllDevices.ToImmutableList();
            }
        }

        private bool _IsDeviceInfoVisible;
        public bool IsDeviceInfoVisible
        {
            get
            {
                return _IsDeviceInfoVisible;
            }
            set
            {
                _IsDeviceInfoVisible = value;
                RaisePropertyChanged(() => IsDeviceInfoVisible);

                // SelectedDeviceInfo is raised again here so the popup re-reads its contents
                // whenever it is shown or hidden.
                RaisePropertyChanged(() => SelectedDeviceInfo);
            }
        }

        ImmutableDictionary<string, string> selectedDeviceInfo = ImmutableDictionary<string, string>.Empty;

        private bool _IsFlic2TestVisible;
        public bool IsFlic2TestVisible
        {
            get { return _IsFlic2TestVisible; }
            set
            {
                _IsFlic2TestVisible = value;
                // Raises everything because FlicAlarmButtonText and IsAlarmTestButtonEnabled
                // derive from this flag. The override of RaiseAllPropertiesChanged also refreshes
                // every IODevice. The returned task is not awaited.
                RaiseAllPropertiesChanged();
            }
        }

        public ImmutableDictionary<string, string> SelectedDeviceInfo
        {
            get
            {
                return selectedDeviceInfo;
            }
            private set
            {
                selectedDeviceInfo = value;
                RaisePropertyChanged(() => SelectedDeviceInfo);
            }
        }

        public bool ShowPaymentTerminalSerialNumber
        {
            get
            {
                return !string.IsNullOrWhiteSpace(PaymentTerminalSerialNumber);
            }
        }

        public string CloseButtonText
        {
            get
            {
                // Gives "Home" when going back to the home page, or to the login page while logged
                // on; otherwise it gives "Back". Both have a leading space.
                return (AppState.PageNav.PreviousViewModelType == typeof(HomeViewModel) ||
                    (AppState.PageNav.PreviousViewModelType == typeof(LoginViewModel) &&
                    AppState.Vehicle.IsLoggedOn)) ?
                    " " + AppState.Language.Home :
                    " " + AppState.Language.Back;
            }
        }

        public bool FlicAlarmButtonVisible
        {
            get
            {
                return Flic2Alarms.Any();
            }
        }

        public string FlicAlarmButtonText
        {
            get
            {
                return IsFlic2TestVisible ? "Hide Flic Alarm Test" : "Show Flic Alarm Test";
            }
        }

        /// <summary>
        /// Replaced only by RefreshFlicDevices; it stays empty until the first refresh, so
        /// FlicAlarmButtonVisible is false before then.
        /// </summary>
        public ImmutableList<Flic2Alarm> Flic2Alarms { get; private set; } = ImmutableList<Flic2Alarm>.Empty;

        public bool IsBluetoothButtonVisible
        {
            get
            {
                return this.IsAdmin || AppState.Vehicle.IsDriverTechnician;
            }
        }

        public bool IsResetBluetoothButtonVisible
        {
            get
            {
                return AppState.CityFleetSettings.AllowManualBluetoothAdapterReset;
            }
        }

        public override bool IsAlarmTestButtonEnabled
        {
            get
            {
                // The general alarm test button is disabled while the Flic test panel is open.
                return !IsFlic2TestVisible;
            }
        }

        public DevicesViewModel()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            // Paired with the unsubscriptions in ViewDestroy, so the handlers stop when the view
            // is destroyed.
            AppState.Vehicle.ShowDeviceInformationSelected += this.Vehicle_ShowDeviceInformationSelected;
            AppState.Vehicle.AlarmStatusChanged += Vehicle_AlarmStatusChanged;
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            AppState.Vehicle.ShowDeviceInformationSelected -= this.Vehicle_ShowDeviceInformationSelected;
            AppState.Vehicle.AlarmStatusChanged -= Vehicle_AlarmStatusChanged;
            AppState.Vehicle.SetAlarmTestTimeRemaining(0);
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // Keeps the alarm test window open for as long as this page is visible;
            // ViewDisappeared shortens it to 5.
            AppState.Vehicle.SetAlarmTestTimeRemaining(int.MaxValue);

            // RefreshAvailableDeviceAddresses raises all properties before the Flic list is
            // re-read. Assigning IsFlic2TestVisible afterwards raises them again against the new
            // list.
            RefreshAvailableDeviceAddresses();
            RefreshFlicDevices();

            // Also closes the panel if no Flic needs testing, even if the user had opened it by
            // hand.
            IsFlic2TestVisible = Flic2Alarms.Any(x => x.HasAddress && (x.IsAttemptingToConnect || !x.IsTested));
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();

            AppState.Vehicle.SetAlarmTestTimeRemaining(5);
        }

        protected override void DeviceManager_DeviceConnectionStatusChanged(object sender,
            ConnectionSummary connectionSummary)
        {
            base.DeviceManager_DeviceConnectionStatusChanged(sender, connectionSummary);

            RefreshAvailableDeviceAddresses();
            RefreshFlicDevices();

            IsFlic2TestVisible = Flic2Alarms.Any(x => x.HasAddress && (x.IsAttemptingToConnect || !x.IsTested));
        }

        public override void VehicleState_SwipeDetected(object sender, TouchScreenSwipeDirection direction)
        {
            // A swipe in any direction closes the page.
            this.CloseCommand.Execute(null);
        }

        private void Vehicle_ShowDeviceInformationSelected(object sender, IODevice selectedDevice)
        {
            // Nulls and devices without information are ignored, so the popup keeps its previous
            // state.
            if (selectedDevice != null &&
                selectedDevice.HasDeviceInfo)
            {
                this.SelectedDeviceInfo = selectedDevice.DeviceInformationList;
                this.IsDeviceInfoVisible = true;
            }
        }

        private async void Vehicle_AlarmStatusChanged(object sender, VehicleState.AlarmStatuses alarmStatus)
        {
            if (AppState.Vehicle.IsTestAlarmTriggered)
            {
                // Where is lazy, so this filter runs only in the foreach after the delay, against
                // whatever Flic2Alarms holds then.
                var triggeredFlics = Flic2Alarms.Where(x => x.ThisDeviceTriggeredTheAlarm);
                // The ThisDeviceTriggeredTheAlarm flags stay set for four seconds before being
                // cleared.
                await Task.Delay(TimeSpan.FromMilliseconds(4000));

                foreach (var flic in triggeredFlics)
                {
                    flic.ThisDeviceTriggeredTheAlarm = false;
                }

                var currentlyTesting = this.IsFlic2TestVisible;
                var needsTesting = Flic2Alarms.Any(
                    x => x.HasAddress && (x.IsAttemptingToConnect || !x.IsTested));

                // Clears the test trigger only after the delay and the needsTesting check.
                AppState.Vehicle.IsTestAlarmTriggered = false;

                if (!needsTesting)
                {
                    // Closes the page only when the test panel was open and no supported device is
                    // disconnected; otherwise it just hides the panel.
                    if (currentlyTesting && !AppState.Devices.IsAnySupportedDeviceDisconnected)
                    {
                        AppState.PageNav.CloseCurrentViewAsync(GetType());
                    }
                    else
                    {
                        this.IsFlic2TestVisible = false;
                    }
                }
            }
        }

        public void RefreshAvailableDeviceAddresses()
        {
            // Check if there are available device addresses and update the target device correctly
            foreach (var device in this.Devices)
            {
                if (device is IODevice io)
                {
#pragma warning disable CS4014 // Fire and forget to prevent blocking in the UI thread
                    io.RefreshDeviceAddressesAsync();
#pragma warning restore CS4014
                }
            }

            // Runs right after starting the address refreshes, not after they finish, so bindings
            // may still read the old addresses. The reset command calls this method again five
            // seconds later.
            RaiseAllPropertiesChanged();
        }

        private void RefreshFlicDevices()
        {
            // Rebuilds the Flic list from the current IODevices values on each call.
            Flic2Alarms = AppState.Devices.IODevices.Values.OfType<Flic2Alarm>().ToImmutableList();
        }

        public override Task RaiseAllPropertiesChanged()
        {
            // Also update the Remote Tablet Screens
            foreach (var device in this.Devices)
            {
                if (device is IODevice io)
                {
                    // Each IODevice raises its own notifications before the page's own properties
                    // are raised.
                    io.RaiseAllPropertiesChanged();
                }
            }

            return base.RaiseAllPropertiesChanged();
        }

        public virtual ICommand CloseCommand
        {
            get
            {
                return new MvvmCross.Commands.MvxAsyncCommand(execute: async () =>
                {
                    await AppState.PageNav.CloseCurrentViewAsync(GetType());
                });
            }
        }

        public virtual ICommand ToggleFlic2TestCommand
        {
            get
            {
                return new MvvmCross.Commands.MvxCommand(execute: () =>
                {
                    this.IsFlic2TestVisible = !this.IsFlic2TestVisible;
                });
            }
        }

        public virtual ICommand OpenBluetoothSettingsCommand
        {
            get
            {
                return new MvvmCross.Commands.MvxCommand(execute: () =>
                {
                    AppState.NativeSystem.ShowSystemSettings(SettingsType.Bluetooth);
                });
            }
        }

        public virtual ICommand ResetBluetoothCommand
        {
            get
            {
                return new MvvmCross.Commands.MvxAsyncCommand(execute: async () =>
                {
                    // Memory figures come from the native device info, or (0, 0) when it cannot be
                    // read; they are only written to the log.
                    var (memoryInUseBytes, memoryLimitBytes) =
                        AppState.NativeSystem.TryGetDeviceInfo(out var deviceInfo)
                        ? deviceInfo.GetMemory()
                        : (0, 0);

                    Logger.LogWarning(TaxiTabletUniversal.Shared.LogType.System.ToString(),
                        $"Resetting bluetooth adapter, Memory Usage: memoryInUseBytes = {memoryInUseBytes}, memoryLimitBytes = {memoryLimitBytes}");

                    await AppState.Devices.ResetBluetoothAdapterAsync();
                    AppState.Messages.EnqueueGenericMessage(
                        AppState.Language.Reset_Bluetooth,
                        AppState.Language.Reset_Bluetooth_Message,
                        playMessageSound: false);

                    // Not awaited, so the command finishes right away while addresses are
                    // refreshed on the thread pool five seconds later.
                    Task.Run(async () =>
                    {
                        await Task.Delay(TimeSpan.FromSeconds(5));
                        RefreshAvailableDeviceAddresses();
                    });
                });
            }
        }


        public ICommand CloseDeviceInfoScreen
        {
            get
            {
                return new MvvmCross.Commands.MvxCommand(execute: () =>
                {
                    this.IsDeviceInfoVisible = false;
                });
            }
        }

        public ICommand NavigateToPermissionsCommand
        {
            get
            {
                return new MvvmCross.Commands.MvxAsyncCommand(execute: async () =>
                {
                    // The back stack is kept, so leaving the permissions page returns here.
                    await AppState.PageNav.NavigateAsync<PermissionsViewModel>(clearBackStack: false);
                });
            }
        }
    }
}
