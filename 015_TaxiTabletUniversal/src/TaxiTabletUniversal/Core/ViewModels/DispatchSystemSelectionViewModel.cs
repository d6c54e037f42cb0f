/*
 * Lets the driver choose a dispatch system from the list held on AppState.Vehicle, then stores
 * that choice and moves on to the vehicle's initial page. RetrieveAvailableDispatchSystemsAsync
 * refreshes the list and picks a default selection. It runs when the page appears, on Refresh,
 * when GPS becomes valid while a retry is pending, and on each change of the admin fake location.
 * The selection is not kept in a field: it lives in the IsSelected flag of the list items.
 * Continue reconnects UDP only when the server address or port has changed. An admin PIN entered
 * on the keypad opens setup once it authenticates.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels.Elements;
using TaxiTabletUniversal.Shared;
using LocationData = TaxiTabletUniversal.Core.State.LocationData;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class DispatchSystemSelectionViewModel : BasePageViewModel
    {
        MapContentViewModel _MapContentViewModel;
        public MapContentViewModel MapContentViewModel
        {
            get { return _MapContentViewModel; }
            set
            {
                _MapContentViewModel = value;
                RaisePropertyChanged(() => MapContentViewModel);
            }
        }

        // General
        public string SelectDispatchSystemText => AppState.Language.Select_Dispatch_System;
        public string RetrievingAvailableDispatchSystemsText => AppState.Language.Retrieving_dispatch_systems_list_Please_wait;
        public string RefreshText => AppState.Language.Refresh;
        public string ContinueText => AppState.Language.Continue;

        public string EnterPinText => AppState.Language.Enter_PIN_to_modify_connection_settings;
        public string ModifySettingsText => AppState.Language.Modify_Settings;
        /// <summary>
        /// The map is shown only to admins.
        /// </summary>
        public bool IsMapVisible => GlobalState.IsAdmin;

        /// <summary>
        /// Continue and Refresh are the inverse of this flag, so either the permission button or
        /// those two buttons are visible, never both.
        /// </summary>
        public bool IsLocationPermissionButtonVisible => !AppState.Permissions.ForegroundLocation.IsGranted;
        public bool IsContinueButtonVisible => !IsLocationPermissionButtonVisible;
        public bool IsRefreshButtonVisible => !IsLocationPermissionButtonVisible;

        /// <summary>
        /// Uses the same fallback order as ContinueCommand: the list selection first, then the
        /// dispatch system already stored on the vehicle.
        /// </summary>
        public bool CanContinue => SelectedDispatchSystem != null
                                || AppState.Vehicle.SelectedDispatchSystem != null;

        bool _IsAvailableDispatchSystemsRetrievalInProgress;
        public bool IsAvailableDispatchSystemsRetrievalInProgress
        {
            get { return _IsAvailableDispatchSystemsRetrievalInProgress; }
            set
            {
                // Setting the same value again raises no change notification.
                if (_IsAvailableDispatchSystemsRetrievalInProgress != value)
                {
                    _IsAvailableDispatchSystemsRetrievalInProgress = value;
                    RaisePropertyChanged(() => IsAvailableDispatchSystemsRetrievalInProgress);
                }
            }
        }

        #region Admin PIN
        // Admin PIN
        string _AdminPIN = "";
        public string AdminPIN
        {
            get { return _AdminPIN; }
            set
            {
                _AdminPIN = value;
                RaisePropertyChanged(() => AdminPIN);
            }
        }

        bool _IsAdminPINViewVisible;
        public bool IsAdminPINViewVisible
        {
            get { return _IsAdminPINViewVisible; }
            set
            {
                _IsAdminPINViewVisible = value;
                RaisePropertyChanged(() => IsAdminPINViewVisible);
            }
        }

        public IList<KeypadObject> AdminKeypadItems { get; private set; }
        #endregion

        #region Options      
        /// <summary>
        /// This is read straight from AppState.Vehicle, so it holds whatever the last
        /// UpdateAvailableDispatchSystemsAsync left there.
        /// </summary>
        public System.Collections.Generic.List<MelbeMex.Taxi.WebAPI.Internal.Model.Mobile.DispatchSystemInfo> AvailableDispatchSystems => AppState.Vehicle.AvailableDispatchSystems;

        public MelbeMex.Taxi.WebAPI.Internal.Model.Mobile.DispatchSystemInfo SelectedDispatchSystem
        {
            // Returns null when no item is flagged or the list is empty.
            get { return AvailableDispatchSystems.FirstOrDefault(x => x.IsSelected); }
            set
            {
                // Every flag is cleared first, so a null value leaves nothing selected.
                foreach (var item in AvailableDispatchSystems)
                {
                    item.IsSelected = false;
                }
                if (value != null)
                {
                    value.IsSelected = true;
                    // A real selection clears the error text; setting null keeps it.
                    ErrorMessage = "";
                }

                // Raises every property because CanContinue, ErrorMessage and the button states
                // all derive from the selection.
                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Filled from the language strings when the instance is created, and reused both as the
        /// permission prompt and as the error text.
        /// </summary>
        public string _LocationPermissionsMessage
            = AppState.Language.Please_grant_location_access;

        string _ErrorMessage = "";
        public string ErrorMessage
        {
            get
            {
                // The hint is added only when there is an error, nothing is picked in the list,
                // and the vehicle already has a stored system that Continue would fall back to.
                if (!string.IsNullOrEmpty(_ErrorMessage)
                        && SelectedDispatchSystem == null
                        && AppState.Vehicle.SelectedDispatchSystem != null)
                {
                    return _ErrorMessage + System.Environment.NewLine
                        + string.Format("Press Continue button to continue using current dispatch system - {0}"
                                            , AppState.Vehicle.SelectedDispatchSystem.name);
                }
                return _ErrorMessage;
            }
            // The setter raises no notification, so callers follow it with
            // RaiseAllPropertiesChanged.
            private set
            {
                _ErrorMessage = value;
            }
        }
        #endregion

        /// <summary>
        /// Both flags are static, so they are shared by every instance. As a result, the
        /// first-appearance redirect happens once per process, and a pending GPS retry carries over
        /// to a new page instance.
        /// </summary>
        static bool _AwaitingLocalizedDispatchSystems;
        static bool HasAppeared = false;

        public DispatchSystemSelectionViewModel()
        {
            _MapContentViewModel = new MapContentViewModel();

            // Each keypad press writes the whole PIN back and tries to authenticate it. When the
            // PIN matches, the app goes to setup without awaiting the navigation.
            AdminKeypadItems = KeypadObject.CreateIntegerKeypad(()
                => AdminPIN,
                (string value) =>
            {
                AdminPIN = value;

                if (AppState.MidaFenSettings.AuthentiateAdmin(value))
                {
                    AppState.PageNav.NavigateAsync<SetupViewModel>(false);
                }
            });
        }

        public override void Prepare()
        {
            base.Prepare();

            // Subscribed here and removed in ViewDestroy; the two calls must stay paired, or
            // handlers pile up on the shared location service.
            AppState.Location.LocationChanged += Location_LocationChanged;
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            AppState.Location.LocationChanged -= Location_LocationChanged;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // Reset this too
            AdminPIN = "";
            IsAdminPINViewVisible = false;

            // On the first appearance in a process with assetless logon disabled, the page skips
            // selection entirely. In every other case it fetches the list, without awaiting the
            // fetch.
            if (!HasAppeared)
            {
                HasAppeared = true;

                if (AppState.Vehicle.IsAssetlessLogonEnabled == false)
                {
                    // And since this is already the first page, just goto tasks page if assetless mode is disabled.
                    AppState.PageNav.NavigateAsync(AppState.Vehicle.InitialViewModelType, true);
                }
                else
                {
                    RetrieveAvailableDispatchSystemsAsync();
                }
            }
            else
            {
                RetrieveAvailableDispatchSystemsAsync();
            }
        }        

        protected override void Location_GpsConnectivityChanged(object sender, bool isGpsValid)
        {
            // Retries only while the last fetch ended without a usable position and GPS has now
            // become valid.
            if (_AwaitingLocalizedDispatchSystems
                    && isGpsValid)
            {
                RetrieveAvailableDispatchSystemsAsync();
            }
        }

        /// <summary>
        /// Holds the last fake position that caused a refresh, so an update to the same position is
        /// ignored.
        /// </summary>
        LatLon _LastLocation;
        void Location_LocationChanged(object sender, LocationData location)
        {
            if (AppState.Location.IsAdminFakeGPSLocationSelected)
            {
                // Refresh dispatch systems on every location change so admin can use this to set dispatch system.
                if (_LastLocation != location.GpsLocation.LatLong)
                {
                    _LastLocation = location.GpsLocation.LatLong;
                    RetrieveAvailableDispatchSystemsAsync();
                }
            }
        }

        async System.Threading.Tasks.Task RetrieveAvailableDispatchSystemsAsync()
        {
            // The busy flag covers the permission prompt as well as the server call, and is
            // cleared at the end.
            IsAvailableDispatchSystemsRetrievalInProgress = true;
            await CheckForegroundLocationPermissionAsync(_LocationPermissionsMessage);
            var r = await AppState.Vehicle.UpdateAvailableDispatchSystemsAsync();
            // Only the error text of the result is used here.
            string errorMsg = r.Item2;
            // Error priority: missing permission first, then the server's own error once a
            // position exists (real or fake), otherwise a request to wait for GPS.
            if (!AppState.Permissions.ForegroundLocation.IsGranted)
            {
                ErrorMessage = _LocationPermissionsMessage;
            }
            else if (AppState.Location.IsGpsValid
                        || AppState.Location.IsAdminFakeGPSLocationSelected)
            {
                // Stop trying to get new GPS stuff
                _AwaitingLocalizedDispatchSystems = false;

                ErrorMessage = errorMsg;
            }
            else
            {
                // Keep on trying to get location and hence dispatch systems
                _AwaitingLocalizedDispatchSystems = true;
                ErrorMessage = $"In order to update the available dispatch systems in your area, the App needs to obtain valid GPS position";
            }

            // Saved because the SelectedDispatchSystem setter clears ErrorMessage whenever it is
            // given a non-null value; the saved text is restored below.
            var pendingErrorMessage = _ErrorMessage;
            // An empty list falls back to the stored system if it is valid. A single entry is
            // picked automatically. With several entries, the stored system is matched by name,
            // ignoring case: for example, stored "a" against ["A","B"] selects "A". When no entry
            // matches, Find returns null and nothing is selected.
            if (AvailableDispatchSystems.Count == 0)
            {
                // Nothing from server! Put up the last one already in memory.
                var lastDispatchSystem = AppState.Vehicle.SelectedDispatchSystem;
                if (lastDispatchSystem != null && lastDispatchSystem.IsValid)
                {
                    SelectedDispatchSystem = lastDispatchSystem;
                }
            }
            else if (AvailableDispatchSystems.Count == 1)
                SelectedDispatchSystem = AvailableDispatchSystems[0];
            else
            {
                var lastDispatchSystem = AppState.Vehicle.SelectedDispatchSystem;
                if (lastDispatchSystem != null && lastDispatchSystem.IsValid)
                {
                    SelectedDispatchSystem = AvailableDispatchSystems.Find(x => (string.Compare(x.name, lastDispatchSystem.name, true) == 0));
                }
                else
                {
                    // Nobody selected, proceed as usual as if first time selection
                    SelectedDispatchSystem = null;
                }
            }

            ErrorMessage = pendingErrorMessage;
            IsAvailableDispatchSystemsRetrievalInProgress = false;
            // Needed because the ErrorMessage setter does not notify.
            RaiseAllPropertiesChanged();
        }

        #region Commands
        public ICommand RequestLocationPermissionCommand
        {
            get
            {
                // Each read of a command property builds a new command object.
                return new MvxAsyncCommand(
                    async () =>
                    {
                        await CheckForegroundLocationPermissionAsync(_LocationPermissionsMessage);
                    });
            }
        }

        public ICommand SelectDispatchSystemCommand
        {
            get
            {
                return new MvxCommand<MelbeMex.Taxi.WebAPI.Internal.Model.Mobile.DispatchSystemInfo>(
                    (MelbeMex.Taxi.WebAPI.Internal.Model.Mobile.DispatchSystemInfo selectedDispatchSystem) =>
                    {
                        SelectedDispatchSystem = selectedDispatchSystem;
                    });
            }
        }

        public ICommand SetupCommand
        {
            get
            {
                return new MvxAsyncCommand(
                    async () =>
                    {
                        await AppState.PageNav.NavigateAsync<SetupViewModel>(false);
                    });
            }
        }

        public ICommand AdminCancelCommand
        {
            get
            {
                return new MvxCommand(
                    () =>
                    {
                        IsAdminPINViewVisible = false;
                    });
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                return new MvxAsyncCommand(
                    async () =>
                    {
                        await RetrieveAvailableDispatchSystemsAsync();
                    });
            }
        }

        public ICommand ContinueCommand
        {
            get
            {
                return new MvxAsyncCommand(
                    async () =>
                    {
                        // The list selection wins; otherwise the system already stored on the
                        // vehicle is reused.
                        var dispatchSystem = SelectedDispatchSystem ?? AppState.Vehicle.SelectedDispatchSystem;
                        if (dispatchSystem != null)
                        {
                            var lastDispatchSystem = AppState.Vehicle.SelectedDispatchSystem;
                            // Compared before SetDispatchSystemInfo stores the new choice. The
                            // result is true when there was no previous system, or when the
                            // address or port differs; for example, the same address with port
                            // 5000 against 5001 counts as a change.
                            var actualChange = (lastDispatchSystem == null
                                        || dispatchSystem.dispatchServerUri != lastDispatchSystem.dispatchServerUri
                                        || dispatchSystem.dispatchServerPort != lastDispatchSystem.dispatchServerPort);

                            AppState.Vehicle.SetDispatchSystemInfo(dispatchSystem);
                            if (actualChange)
                            {
                                // The socket is reconnected before the connectivity watchdog is
                                // tripped.
                                await AppState.CommsUdp.TryConnectUdpSocketAsync();
                                AppState.CommsUdp.TripBaseConnectivityWatchdog();
                            }

                            // Navigation happens whether or not anything changed; with no system
                            // at all, the command does nothing.
                            await AppState.PageNav.NavigateAsync(AppState.Vehicle.InitialViewModelType, true);
                        }
                    });
            }
        }
        #endregion
    }
}
