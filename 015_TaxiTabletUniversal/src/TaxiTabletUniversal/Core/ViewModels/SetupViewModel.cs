/*
 * Drives the tablet's connection-setup page, where the dispatch server address, port and asset ID
 * are entered on keypads or decoded from app-store style credentials, and then checked against the
 * server. A connect request goes through StartValidationAsync, which points the UDP comms at the
 * endpoint and starts ValidationTimer; the outcome arrives either as a
 * ValidateVehicleResponseReceived event or as the timer's end callback, and both offer to carry
 * on. The event handler is subscribed in Prepare and removed in ViewDestroy. ViewAppeared reloads
 * stored settings and may apply a pending configuration link before the user edits anything.
 * Connectivity changes can navigate away on their own once the asset is known to be valid.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class SetupViewModel 
        : BasePageViewModel
    {
        #region Constants & Statics

        private string _ErrorMessage = "";
        private bool _IsSettingsViewVisible;
        private bool _IsAddressSelected;
        private bool _IsPortSelected;
        /// <summary>
        /// The Asset ID field and the username field start out selected, so their keypads are
        /// active when the page first shows without a Select command being run.
        /// </summary>
        private bool _IsAssetIdSelected = true;
        private bool _IsAppStoreUsernameSelected = true;
        private bool _IsAppStorePasswordSelected;

        private string _AdminPIN = "";
        private string _Address = "";
        private ushort _Port;
        private uint _AssetId;
        /// <summary>
        /// Set from the last validation response; while true it stops Comms_BaseConnectivityChanged
        /// from navigating onward just because the socket reports Connected.
        /// </summary>
        private bool _IsAssetUnknown;

        private string _CityID = "";

        private string _AppStoreUsername = "";
        private string _AppStorePassword = "";

        // ensures only 1 connection attempt to the socket at any time
        private readonly SemaphoreSlim _UpdateLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Its running state is what IsValidating reports. It is started at the beginning of
        /// StartValidationAsync and stopped by a validation response, by a failed socket open, or
        /// when the view disappears; if none of those happens first, ValidationTimer_End is called.
        /// </summary>
        private readonly PCLTimer ValidationTimer;

        #endregion

        #region Text

        public string ConnectToServerText { get { return AppState.Language.Connect_to_Server; } }

        public string OfflineText { get { return AppState.Language.Go_Offline; } }

        public string PortText { get { return AppState.Language.Port; } }

        public string AssetIdText { get { return AppState.Language.Asset_Id; } }

        public string AttemptingConnectionText { get { return AppState.Language.Attempting_Connection; } }

        public string ConnectText { get { return AppState.Language.Connect; } }

        public string EnterPinText { get { return AppState.Language.Enter_PIN_to_modify_connection_settings; } }

        public string PleaseContactDispatchProvider
        {
            get { return AppState.Language.Please_contact_your_Dispatch_Provider_for_these_details; }
        }

        public string AppStoreUsernameText { get { return AppState.Language.Username; } }

        public string AppStorePasswordText { get { return AppState.Language.Password; } }
        public string AcceptButtonText { get { return AppState.Language.Accept; } }

        #endregion

        #region Properties

        public bool IsValidating { get { return ValidationTimer.IsRunning; } }
        /// <summary>
        /// Connect stays disabled for as long as a validation is outstanding; properties that
        /// depend on the timer are refreshed by RaiseAllPropertiesChanged and the explicit
        /// notification in StartValidationAsync.
        /// </summary>
        public bool IsConnectButtonEnabled { get { return !IsValidating; } }
        public string PermissionsText { get { return AppState.Language.Permissions; } }

        public IList<KeypadObject> AdminKeypadItems { get; private set; }
        public IList<KeypadObject> AddressKeypadItems { get; private set; }
        public IList<KeypadObject> PortKeypadItems { get; private set; }
        public IList<KeypadObject> AssetIdKeypadItems { get; private set; }
        public IList<KeypadObject> UsernameKeypadItems { get; private set; }
        public IList<KeypadObject> PasswordKeypadItems { get; private set; }

        public bool IsSettingsViewVisible
        {
            set
            {
                _IsSettingsViewVisible = value;
                RaisePropertyChanged(() => IsSettingsViewVisible);
            }
            get { return _IsSettingsViewVisible; }
        }
        
        public bool IsEndpointStored
        {
            // Reflects the values currently held by this view model, not what is in secure
            // storage. For example, Address "server", Port 3000 and AssetId 0 gives false, so
            // ViewAppeared shows the settings view.
            get { return !string.IsNullOrWhiteSpace(Address) && Port > 0 && AssetId != 0; }
        }
       
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            private set
            {
                _ErrorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        public bool IsAddressSelected
        {
            set
            {
                _IsAddressSelected = value;
                RaisePropertyChanged(() => IsAddressSelected);
            }
            get { return _IsAddressSelected; }
        }

        public bool IsPortSelected
        {
            set
            {
                _IsPortSelected = value;
                RaisePropertyChanged(() => IsPortSelected);
            }
            get { return _IsPortSelected; }
        }

        public bool IsAssetIdSelected
        {
            set
            {
                _IsAssetIdSelected = value;
                RaisePropertyChanged(() => IsAssetIdSelected);
            }
            get { return _IsAssetIdSelected; }
        }

        public bool IsAppStoreUsernameSelected
        {
            set
            {
                _IsAppStoreUsernameSelected = value;
                RaisePropertyChanged(() => IsAppStoreUsernameSelected);
            }
            get { return _IsAppStoreUsernameSelected; }
        }

        public bool IsAppStorePasswordSelected
        {
            set
            {
                _IsAppStorePasswordSelected = value;
                RaisePropertyChanged(() => IsAppStorePasswordSelected);
            }
            get { return _IsAppStorePasswordSelected; }
        }

        public bool IsNotAdmin { get { return !IsAdmin; } }

        public ImmutableList<string> UriList
        {
            get { return AppState.CityFleetSettings.UrlList; }
        }

        public string AdminPIN
        {
            get { return _AdminPIN; }
            // Each keypad press writes the whole PIN string here. Once the accumulated digits
            // authenticate, the PIN is cleared for the next entry. If no address is set yet and
            // exactly two URIs are configured, the second one is chosen.
            set
            {
                _AdminPIN = value;

                if (AppState.CityFleetSettings.AuthentiateAdmin(_AdminPIN)) 
                {
                    _AdminPIN = "";

                    // if no URI has been selected yet, select the last one by default
                    if (string.IsNullOrEmpty(Address) && UriList.Count == 2)
                    {
                        Address = UriList.LastOrDefault();
                    }
                }

                RaisePropertyChanged(() => AdminPIN);
            }
        }

        public string SelectedUri
        {
            // Always returns a placeholder, so the picker shows no selection and choosing the same
            // entry again still reaches the setter.
            get { return "..."; }
            set
            {
                // A value of "host:port" with a port that parses as ushort sets both fields; for
                // example "server:4000" gives Address "server" and Port 4000. Anything else, such
                // as "server", "a:b:c" or "server:70000", is stored whole as the address and
                // leaves Port unchanged.
                if (value != null && value != "...")
                {
                    string[] strSplit = value.Split(':');
                    ushort port;

                    if (strSplit.Length == 2 && ushort.TryParse(strSplit[1], out port))
                    {
                        Address = strSplit[0];
                        Port = port;
                    }
                    else
                    {
                        Address = value;
                    }
                }

                RaisePropertyChanged(() => SelectedUri);
            }
        }

        public string Address
        {
            get { return _Address; }
            set
            {
                _Address = value;
                RaisePropertyChanged(() => Address);
                // Address, Port and AssetId each raise IsEndpointStored because it is computed
                // from all three and has no setter of its own.
                RaisePropertyChanged(() => IsEndpointStored);
            }
        }

        public ushort Port
        {
            get { return _Port; }
            set
            {
                _Port = value;
                RaisePropertyChanged(() => Port);
                RaisePropertyChanged(() => PortString);
                RaisePropertyChanged(() => IsEndpointStored);
            }
        }

        public uint AssetId
        {
            get { return _AssetId; }
            set
            {
                _AssetId = value;
                RaisePropertyChanged(() => AssetId);
                RaisePropertyChanged(() => AssetIdString);
                RaisePropertyChanged(() => IsEndpointStored);
            }
        }

        public string PortString
        {
            get { return Port.ToString(); }
            set
            {
                ushort port;
                // Text that does not parse as a ushort is ignored, and the previous port is kept.
                if (ushort.TryParse(value, out port))
                {
                    Port = port;
                }
            }
        }

        public string AssetIdString
        {
            get
            {
                // A zero asset ID is shown as an empty field instead of "0", which matches the
                // AssetId = 0 used when parsing fails.
                if (AssetId <= 0) 
                {
                    return "";
                }

                return AssetId.ToString(); 
            }
            set
            {
                uint assetId;
                if (uint.TryParse(value, out assetId))
                {
                    AssetId = assetId;
                }
                else
                {
                    // Unlike PortString, unparseable text resets the value, so clearing the field
                    // sets AssetId to 0.
                    AssetId = 0;
                }
            }
        }

        public string CityID
        {
            get { return _CityID; }
            set
            {
                _CityID = value;
                RaisePropertyChanged(() => CityID);
            }
        }

        public string AppStoreUsername
        {
            get { return _AppStoreUsername; }
            set
            {
                _AppStoreUsername = value;
                RaisePropertyChanged(() => AppStoreUsername);
                // AcceptButtonText is raised again so the binding re-reads its label after either
                // credential changes.
                RaisePropertyChanged(() => AcceptButtonText);
            }
        }

        public string AppStorePassword
        {
            get { return _AppStorePassword; }
            set
            {
                _AppStorePassword = value;
                RaisePropertyChanged(() => AppStorePassword);
                RaisePropertyChanged(() => AcceptButtonText);
            }
        }
        #endregion

        public SetupViewModel()
        {
            // The timer is created before the keypads so that IsValidating can be read as soon as
            // bindings attach.
            ValidationTimer = new PCLTimer(
                               x => { },
                               ValidationTimer_End,
                               10000,
                               1);

            // build admin keypad 
            AdminKeypadItems = KeypadObject.CreateIntegerKeypad(() => AdminPIN, value => AdminPIN = value);
            // Each keypad gets a getter and a setter lambda bound to the matching property, so a
            // key press goes through that property's setter and raises its change notifications.
            // The port and asset keypads work in int and cast back to ushort or uint on every
            // write.
            AddressKeypadItems = KeypadObject.CreateAlphaNumericKeypad(() => Address, value => Address = value, true,false,1024);
            PortKeypadItems = KeypadObject.CreateIntegerKeypad(() => Port, value => Port = (ushort)value, int.MaxValue);
            AssetIdKeypadItems = KeypadObject.CreateIntegerKeypad(() => (int)AssetId, value => AssetId = (uint)value, int.MaxValue);
            UsernameKeypadItems = KeypadObject.CreateAlphaNumericKeypad(() => AppStoreUsername, value => AppStoreUsername = value, true, false, 1024);
            PasswordKeypadItems = KeypadObject.CreateAlphaNumericKeypad(() => AppStorePassword, value => AppStorePassword = value, true, false, 1024);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
        }

        public override void Prepare()
        {
            base.Prepare();

            // Removed again in ViewDestroy, so responses are only handled while this view model
            // exists.
            AppState.CommsUdp.ValidateVehicleResponseReceived += CommsUdp_ValidateVehicleResponseReceived;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // load the stored endpoint settings
            SetStoredEndpoints();
            // The settings view is opened automatically only when the loaded endpoint is
            // incomplete; otherwise the user must use ShowSettingsViewCommand.
            IsSettingsViewVisible = !IsEndpointStored;


            // go home if already logged on
            if (AppState.Vehicle.IsLoggedOn) 
            {
                AppState.PageNav.GoHomeAsync();
            }
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();

            // Stopping here means the timeout prompt cannot appear after the user has left the
            // page, and IsValidating goes back to false.
            ValidationTimer.Stop();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            AppState.CommsUdp.ValidateVehicleResponseReceived -= CommsUdp_ValidateVehicleResponseReceived;
        }

        void ValidationTimer_End()
        {
            // The timeout prompt is shown only while this page is still current. Continue goes to
            // dispatch system selection when assetless logon is enabled, and otherwise to the
            // vehicle's initial page.
            if (AppState.PageNav.CurrentViewModelType == ViewModelType)
            {
                MessageResponse[] responses = new MessageResponse[] 
                {
                    new MessageResponse(AppState.Language.Cancel.ToString(), Color_DefaultButton, () => {}),
                    new MessageResponse(AppState.Language.Continue.ToString(), Color_AlertMinor, () => { AppState.PageNav.NavigateAsync(AppState.Vehicle.IsAssetlessLogonEnabled ? typeof(DispatchSystemSelectionViewModel) : AppState.Vehicle.InitialViewModelType, true); })
                };

                AppState.Messages.DisplayImmediateNotification("",
                                                               string.Format("Unable to validate Asset ID {0}.\nContinue anyway?", AssetId),
                                                               responses);
                // Refreshes IsValidating and IsConnectButtonEnabled now that the timer has
                // finished.
                RaiseAllPropertiesChanged();
            }
        }

        private void CommsUdp_ValidateVehicleResponseReceived(object sender, bool isAssetKnown)
        {
            // Responses that arrive while no validation is running are ignored, including a late
            // one after a timeout.
            if (IsValidating)
            {
                // Remembered so that a later Connected status does not navigate past an asset the
                // server reported as unknown.
                _IsAssetUnknown = !isAssetKnown;
                if (isAssetKnown)
                {
                    AppState.PageNav.NavigateAsync(AppState.Vehicle.InitialViewModelType, true);
                }
                else
                {
                    MessageResponse[] responses = new MessageResponse[] 
                    {
                        new MessageResponse(AppState.Language.Cancel.ToString(), Color_DefaultButton, () => {}),
                        new MessageResponse(AppState.Language.Continue.ToString(), Color_AlertMinor, () => { AppState.PageNav.NavigateAsync(AppState.Vehicle.IsAssetlessLogonEnabled ? typeof(DispatchSystemSelectionViewModel) : AppState.Vehicle.InitialViewModelType, true); })
                    };

                    AppState.Messages.DisplayImmediateNotification("", 
                                                                   string.Format(AppState.Language.Unknown_Asset_Id + ".\nContinue anyway?", AssetId),
                                                                   responses);
                }

                // Stopping the timer here prevents ValidationTimer_End from also showing its
                // timeout prompt for the same attempt.
                ValidationTimer.Stop();

                RaiseAllPropertiesChanged();
            }
        }

        public override void VehicleState_SwipeDetected(object sender, TouchScreenSwipeDirection direction)
        {
            // A swipe runs the same validation as the Connect button, so it also goes through the
            // lock in StartValidationAsync.
            ConnectCommand.Execute(null);
        }

        protected override void Comms_BaseConnectivityChanged(object sender, ConnectionStatus status)
        {
            base.Comms_BaseConnectivityChanged(sender, status);

            // go home if the asset has already been validated
            if (AppState.PageNav.CurrentViewModelType == ViewModelType)
            {
                if (AppState.Vehicle.IsLoggedOn)
                {
                    AppState.PageNav.GoHomeAsync();
                }
                else if (status == ConnectionStatus.Connected && !IsValidating && !_IsAssetUnknown) 
                {
                    AppState.PageNav.NavigateAsync(AppState.Vehicle.InitialViewModelType, true);
                }
            }
        }

        #region Commands

        public ICommand ShowSettingsViewCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    IsSettingsViewVisible = true;
                });
            }
        }

        public ICommand ValidateAppStoreCredentialsCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    try
                    {
                        // The username must decode to a network address and the password to a port
                        // and asset ID; only when both decode is the endpoint validated. Empty
                        // fields, failed decoding and any exception all give the same message.
                        if (!string.IsNullOrEmpty(AppStoreUsername) &&
                            !string.IsNullOrEmpty(AppStorePassword) &&
                            StoreFriendlyEncoding.TryDecodeNetworkAddress(AppStoreUsername, out string strAddress) &&
                            StoreFriendlyEncoding.TryDecodePortAndAssetID(AppStorePassword, out ushort port, out uint assetID))
                        {
                            await StartValidationAsync(strAddress, port, assetID);
                        }
                        else
                        {
                            AppState.Messages.DisplayImmediateNotification("These credentials are invalid.", "Please try again.", -1);
                        }
                    }
                    catch
                    {
                        AppState.Messages.DisplayImmediateNotification("These credentials are invalid.", "Please try again.", -1);
                    }
                });
            }
        }

        public ICommand ConnectCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    // Uses the values currently shown in the fields, which need not be the stored
                    // ones.
                    await StartValidationAsync(Address, Port, AssetId);
                });
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    // With assetless logon enabled, cancelling goes to dispatch system selection
                    // instead of closing this page.
                    if (AppState.Vehicle.IsAssetlessLogonEnabled)
                    {
                        await AppState.PageNav.NavigateAsync<DispatchSystemSelectionViewModel>(false);
                    }
                    else
                    {
                        await AppState.PageNav.CloseCurrentViewAsync(GetType());
                    }                   
                });
            }
        }

        public ICommand SwitchToAssetlessLoginCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    Logger.LogInformation("AssetIdChanged", "SwitchToAssetlessLoginCommand: " + AppState.StorageSecure.AssetId + " -> 0");
                    // Clears the stored asset ID before navigating, and logs the old and new
                    // values.
                    AppState.StorageSecure.AssetId = 0;
                    
                    await AppState.PageNav.NavigateAsync<DispatchSystemSelectionViewModel>(false);
                });
            }
        }

        public ICommand NavigateToPermissionsCommand
        { 
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    await AppState.PageNav.NavigateAsync<PermissionsViewModel>(false);
                });
            }
        }

        public ICommand SelectAddressCommand
        {
            get
            {
                // The three Select commands keep exactly one of address, port and asset ID
                // selected, so only one keypad is active at a time.
                return new MvxCommand(() =>
                {
                    IsAddressSelected = true;
                    IsPortSelected = false;
                    IsAssetIdSelected = false;
                });
            }
        }

        public ICommand SelectPortCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    IsAddressSelected = false;
                    IsPortSelected = true;
                    IsAssetIdSelected = false;
                });
            }
        }

        public ICommand SelectAssetIdCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    IsAddressSelected = false;
                    IsPortSelected = false;
                    IsAssetIdSelected = true;
                });
            }
        }

        public ICommand SelectAppStoreUsernameCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    IsAppStoreUsernameSelected = true;
                    IsAppStorePasswordSelected = false;
                });
            }
        }

        public ICommand SelectAppStorePasswordCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    IsAppStoreUsernameSelected = false;
                    IsAppStorePasswordSelected = true;
                });
            }
        }

        public ICommand GoOfflineCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Does nothing unless the UDP comms already report offline mode.
                    if (AppState.CommsUdp.IsInOfflineMode) // only when in offline mode
                    {
                        AppState.PageNav.NavigateAsync(AppState.Vehicle.InitialViewModelType, true);
                    }
                });
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Validates an endpoint by pointing the UDP comms at it. The validation result arrives
        /// later through the response event or the timer.
        /// </summary>
        private async Task StartValidationAsync(string address, ushort port, uint assetID)
        {
            // A zero timeout means a second request while one is running is dropped, not queued;
            // repeated taps or swipes therefore cannot start overlapping socket attempts.
            if (await _UpdateLock.WaitAsync(0))
            {
                try
                {
                    // Started before the socket call so IsValidating is already true while the
                    // call is awaited.
                    ValidationTimer.Start(false);
                    bool success = await AppState.CommsUdp.TrySetSocketEndpointAsync(address, port, assetID, false); 

                    ErrorMessage = success ? "" : "Unable to open socket";

                    if (!success)
                    {
                        // When the socket cannot be opened no response will follow, so the timer
                        // is stopped here and "Unable to open socket" is shown instead of the
                        // timeout prompt.
                        ValidationTimer.Stop();
                    }

                    await RaiseAllPropertiesChanged();
                }
                finally
                {
                    // Released in finally so an exception from the socket call cannot leave every
                    // later connect attempt silently ignored.
                    _UpdateLock.Release();
                    RaisePropertyChanged(() => IsConnectButtonEnabled);
                }
            }
        }

        // load the stored endpoint settings
        private void SetStoredEndpoints()
        {
            Address = AppState.StorageSecure.DispatchServerUri ?? "";
            ushort port = AppState.StorageSecure.DispatchServerPort;
            // A stored port of 0 is replaced with 3000, so the port field is never empty on first
            // run.
            Port = port > 0 ? port : (ushort)3000;

            uint assetId = AppState.StorageSecure.AssetId;
            // A stored asset ID of 0 leaves the current AssetId as it is, instead of overwriting
            // it with 0.
            if (assetId > 0)
            {
                AssetId = assetId;
            }

            // Runs after the stored values are loaded, so an accepted configuration link replaces
            // them.
            CheckReconfigureBootstrap();
        }

        /// <summary>
        /// Applies a pending configuration link of the form "uri|port|assetId" with an optional
        /// fourth part. For example "server|4000|123" prompts to move to server:4000 with asset
        /// 123. Nothing happens while the vehicle is logged on, and in that case the pending link
        /// is kept.
        /// </summary>
        private void CheckReconfigureBootstrap()
        {
            if (!AppState.Vehicle.IsLoggedOn 
                && !string.IsNullOrWhiteSpace(App.ReconfigureBootstrap))
            {
                string[] split = App.ReconfigureBootstrap.Split('|');
                if (split.Length >= 3)
                {
                    string strUri = split[0];
                    string strPort = split[1];
                    string strAssetId = split[2];

                    if (split.Length >= 4)
                    {
                        var timeString = split[3];
                        // The optional fourth part is read as DateTime ticks. If it parses and is
                        // earlier than the current UTC time, the link is reported as expired,
                        // discarded, and nothing is applied.
                        if (!string.IsNullOrWhiteSpace(timeString)
                            && long.TryParse(timeString, out var time)
                            && new DateTime(time) < DateTime.UtcNow)
                        {
                            AppState.Messages.DisplayImmediateNotification("Link has expired", "This DriverApp configuration link is no longer valid. \n\nPlease contact the Taxi Company for an new Configuration Link");
                            App.ReconfigureBootstrap = "";
                            return;
                        }
                    }
                    
                    // A port or asset ID that does not parse skips the prompt silently, but the
                    // link is still cleared below.
                    if (ushort.TryParse(strPort, out var port) && uint.TryParse(strAssetId, out var assetId))
                    {
                        MessageResponse[] responses = new MessageResponse[]
                        {
                            new MessageResponse(AppState.Language.No.ToString(), Color_DefaultButton, () => {}),
                            new MessageResponse(AppState.Language.Yes.ToString(), Color_Confirm, async () => 
                            {
                                Logger.LogWarning(EventName, $"Bootstrap config moving location to: {strUri}:{strPort} assetid: {strAssetId}");
                                // The view model and secure storage are updated only if the socket
                                // endpoint was set successfully; choosing Yes for an unreachable
                                // endpoint changes nothing.
                                if (await AppState.CommsUdp.TrySetSocketEndpointAsync(strUri, port, assetId, false))
                                {
                                    Logger.LogInformation("AssetIdChanged", "CheckReconfigureBootstrap: " + AppState.StorageSecure.AssetId + " -> " + assetId);
                                    Address = strUri;
                                    Port = port;
                                    AssetId = assetId;

                                    AppState.StorageSecure.DispatchServerUri = strUri;
                                    AppState.StorageSecure.DispatchServerPort = port;
                                    AppState.StorageSecure.AssetId = assetId;
                                }
                            })
                        };

                        AppState.Messages.DisplayImmediateNotification("Change configuration",
                                                                       "You have clicked a configuration link\nWould you like to apply these changes ?",
                                                                       responses);
                    }
                }

                // Cleared once it has been handled, whether or not it was valid, so the same link
                // is not offered again each time the view appears.
                App.ReconfigureBootstrap = "";
            }
        }
        #endregion
    }
}
