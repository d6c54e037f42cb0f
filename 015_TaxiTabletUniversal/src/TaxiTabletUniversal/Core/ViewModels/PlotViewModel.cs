/*
 * Drives the plot page. It turns vehicle, location, comms and configuration state read from
 * AppState into bindable text, colours and visibility flags, and exposes commands that request
 * plots, deplots, duty changes and driver or local destinations. Prepare subscribes four AppState
 * handlers and ViewDestroy removes the same four, so the two lists must stay paired. ViewAppeared
 * resets the destination editors and recomputes plot status, plottable areas and auto-plot
 * displays. Two integer keypads write digits through getter and setter delegates into the Int16
 * manual-area and destination-area properties, whose setters raise the text and validity
 * properties derived from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using MvvmCross.ViewModels;
using MvvmCross.Commands;
using TaxiTabletUniversal.Shared;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.ViewModels.Elements;
using TaxiTabletUniversal.Core.Analytics.Enums;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class PlotViewModel : BasePageViewModel
    {
        /// <summary>
        /// Starts as an empty array so bindings never see null before the first refresh.
        /// RefreshPlottableAreas, ShowHotPlotCommand and ShowMorePlotsCommand later replace it with
        /// at most ten vectors.
        /// </summary>
        private IList<AreaVector> _PlottableAreas = Array.Empty<AreaVector>();

        /// <summary>
        /// Assigned in the constructor rather than at declaration; the comment there gives the
        /// reason.
        /// </summary>
        private PlottingAreaMapViewModel _PlottingAreaMapViewModel;
        public PlottingAreaMapViewModel PlottingAreaMapViewModel
        {
            get => _PlottingAreaMapViewModel;
            set
            {
                _PlottingAreaMapViewModel = value;
                RaisePropertyChanged(() => PlottingAreaMapViewModel);
            }
        }
        /// <summary>
        /// LoadPlotOptions replaces this whole list. It is empty when the configuration disables
        /// auto plot on change of area, and an empty list also makes ShowAutoPlot false.
        /// </summary>
        public IList<AutoPlotSelection> AutoPlotSelections { get; private set; } = Array.Empty<AutoPlotSelection>();

        private string _SelectedAreaPlotButtonText = "";

        /// <summary>
        /// These labels read AppState.Language on every get. A language change therefore shows up
        /// as soon as a property-changed notification reaches them, for example through
        /// RaiseAllPropertiesChanged.
        /// </summary>
        public string SelectAnAreaOnTheMapToPlotText => AppState.Language.Select_an_area_on_the_map_to_plot;
        public string SelectText => AppState.Language.Select;
        public string DeplotText => AppState.Language.Deplot;
        public string MorePlotsText => "...";
        public string OptionsText => AppState.Language.Options;
        public string AutoplotOptionsText => AppState.Language.AutoPlot_Options;
        public string ManualPlotText => AppState.Language.Manual_Plot;
        public string AreaText => AppState.Language.Area + ": ";
        public string AreaNumberLabel => AppState.Language.Area + " #";

        public string MapPlotText => AppState.Language.Map_Plot;
        public string HotPlotText => AppState.Language.Hot_Plot;

        /// <summary>
        /// These auto-properties raise no change notification themselves. AutoPlotSelectCommand
        /// raises both explicitly, while Prepare and LoadPlotOptions depend on a later full refresh
        /// such as the one at the end of UpdatePlotStatus or in
        /// ConfigurationSettings_ConfigSetAdded.
        /// </summary>
        public string SelectedAutoPlotText { get; private set; } = "";
        public string SelectedAutoPlotDescription { get; private set; } = "";

        /// <summary>
        /// Built once in the constructor by CreateIntegerKeypad, using delegates that read and
        /// write ManualAreaRankEntry; the destination keypad below is wired the same way to
        /// DriverDestinationAreaNumber.
        /// </summary>
        public IList<KeypadObject> KeypadItems { get; private set; }
        public IList<KeypadObject> DriverDestinationAreaKeypadItems { get; private set; }

        /// <summary>
        /// The setter always raises PlottableAreas, even when the same list is assigned again, so
        /// the hot plot list rebinds on every refresh.
        /// </summary>
        public IList<AreaVector> PlottableAreas
        {
            get => _PlottableAreas;
            set
            {
                _PlottableAreas = value;
                RaisePropertyChanged(() => PlottableAreas);
            }
        }

        /// <summary>
        /// Derived, with no notification of its own; it updates in the UI when a full property
        /// refresh follows LoadPlotOptions.
        /// </summary>
        public bool ShowAutoPlot => AutoPlotSelections.Count > 0;

        public string SelectedAreaPlotButtonText
        {
            get => _SelectedAreaPlotButtonText;
            set
            {
                _SelectedAreaPlotButtonText = value;
                RaisePropertyChanged(() => SelectedAreaPlotButtonText);
            }
        }

        private bool _IsSelectedAreaPlotButtonEnabled = false;
        /// <summary>
        /// Besides notifying, the setter derives the text colour: white when enabled, mid grey when
        /// disabled. Any explicit text colour must therefore be written after this flag, or this
        /// setter will overwrite it.
        /// </summary>
        public bool IsSelectedAreaPlotButtonEnabled
        {
            get => _IsSelectedAreaPlotButtonEnabled;
            set
            {
                _IsSelectedAreaPlotButtonEnabled = value;
                RaisePropertyChanged(() => IsSelectedAreaPlotButtonEnabled);
                SelectedAreaPlotButtonTextColor = _IsSelectedAreaPlotButtonEnabled ? Color_White : Color_MidGrey;
            }
        }

        private System.Drawing.Color _SelectedAreaPlotButtonColor = Color_StandardOverlay;
        public System.Drawing.Color SelectedAreaPlotButtonColor
        {
            get => _SelectedAreaPlotButtonColor;
            set
            {
                _SelectedAreaPlotButtonColor = value;
                RaisePropertyChanged(() => SelectedAreaPlotButtonColor);
            }
        }

        private System.Drawing.Color _SelectedAreaPlotButtonTextColor = Color_White;
        public System.Drawing.Color SelectedAreaPlotButtonTextColor
        {
            get => _SelectedAreaPlotButtonTextColor;
            set
            {
                _SelectedAreaPlotButtonTextColor = value;
                RaisePropertyChanged(() => SelectedAreaPlotButtonTextColor);
            }
        }

        private Int16 _ManualAreaRankEntry;
        /// <summary>
        /// Each write raises the entry text and IsManualAreaValid, then rebuilds the manual plot
        /// button. For example, typing 4 then 2 stores 4 and then 42, and recomputes the button
        /// after each digit.
        /// </summary>
        public Int16 ManualAreaRankEntry
        {
            get => _ManualAreaRankEntry;
            set
            {
                _ManualAreaRankEntry = value;
                RaisePropertyChanged(() => ManualAreaRankEntry);
                RaisePropertyChanged(() => AreaRankEntryText);
                RaisePropertyChanged(() => IsManualAreaValid);
                UpdateManualPlotButton();
            }
        }
        public string AreaRankEntryText
        {
            // Zero or negative values show as an empty string, so a cleared keypad displays blank
            // rather than "0".
            get => ManualAreaRankEntry > 0 ? ManualAreaRankEntry.ToString() : "";
        }

        private Int16 _DriverDestinationAreaNumber;
        public Int16 DriverDestinationAreaNumber
        {
            get => _DriverDestinationAreaNumber;
            set
            {
                _DriverDestinationAreaNumber = value;
                RaisePropertyChanged(() => DriverDestinationAreaNumber);
                RaisePropertyChanged(() => DriverDestinationAreaNumberText);
                RaisePropertyChanged(() => IsDriverDestinationAreaValid);
            }
        }
        public string DriverDestinationAreaNumberText
        {
            get => DriverDestinationAreaNumber > 0 ? DriverDestinationAreaNumber.ToString() : "";
        }

        private bool _IsGpsAvailable;
        /// <summary>
        /// The setter raises nothing. UpdatePlotStatus writes this flag and ends with
        /// RaiseAllPropertiesChanged, which publishes it.
        /// </summary>
        public bool IsGpsAvailable
        {
            get => _IsGpsAvailable;
            set
            {
                _IsGpsAvailable = value;
            }
        }

        public override bool IsPlotHidden => AppState.ConfigModules.VehicleSettings.PlotSettings.IsPlotHidden;

        public bool IsTabletDeplotButtonVisible => !IsPlotHidden;
        /// <summary>
        /// The phone shows the deplot button only when plotting is not hidden and the vehicle is
        /// either on GPS work or plotted. The phone plot button is the exact complement, so exactly
        /// one of the two is visible.
        /// </summary>
        public bool IsPhoneDeplotButtonVisible => !IsPlotHidden && (AppState.Vehicle.IsGpsWorkAvailable || AppState.Vehicle.IsPlotted);
        public bool IsPhonePlotButtonVisible => !IsPhoneDeplotButtonVisible;

        public bool IsMorePlotsButtonVisible => !IsPlotHidden;
        /// <summary>
        /// The more-plots panel is disabled while the vehicle is on an external job.
        /// </summary>
        public bool IsMorePlotsEnabled => !AppState.Jobs.IsOnExternalJob;
        /// <summary>
        /// Backing flag for the more-plots panel. RefreshPlottableAreas reads the property to
        /// decide whether recomputing the area list is worth doing.
        /// </summary>
        public bool _IsMorePlotsVisible = false;
        public bool IsMorePlotsVisible
        {
            get => _IsMorePlotsVisible;
            set
            {
                _IsMorePlotsVisible = value;
                RaisePropertyChanged(() => IsMorePlotsVisible);
            }
        }

        private bool _IsPlotOptionsVisible;
        public bool IsPlotOptionsVisible
        {
            get => _IsPlotOptionsVisible;
            set
            {
                _IsPlotOptionsVisible = value;
                RaisePropertyChanged(() => IsPlotOptionsVisible);
            }
        }

        /// <summary>
        /// The map pane is the default; each pane flag's setter also raises the matching button
        /// colour.
        /// </summary>
        private bool _IsMapVisible = true;
        public bool IsMapVisible
        {
            get => _IsMapVisible;
            set
            {
                _IsMapVisible = value;
                RaisePropertyChanged(() => IsMapVisible);
                RaisePropertyChanged(() => ShowMapButtonColor);
            }
        }
        private bool _IsHotPlotVisible;
        public bool IsHotPlotVisible
        {
            get => _IsHotPlotVisible;
            set
            {
                _IsHotPlotVisible = value;
                RaisePropertyChanged(() => IsHotPlotVisible);
                RaisePropertyChanged(() => ShowHotPlotButtonColor);
            }
        }
        private bool _IsManualPlotVisible;
        public bool IsManualPlotVisible
        {
            get => _IsManualPlotVisible;
            set
            {
                _IsManualPlotVisible = value;
                RaisePropertyChanged(() => IsManualPlotVisible);
                RaisePropertyChanged(() => ShowManualPlotButtonColor);
            }
        }

        /// <summary>
        /// The active pane's selector is highlighted in brand blue and the others use the default
        /// button colour.
        /// </summary>
        public System.Drawing.Color ShowMapButtonColor => IsMapVisible ? Color_BrandBlue : Color_DefaultButton;
        public System.Drawing.Color ShowHotPlotButtonColor => IsHotPlotVisible ? Color_BrandBlue : Color_DefaultButton;
        public System.Drawing.Color ShowManualPlotButtonColor => IsManualPlotVisible ? Color_BrandBlue : Color_DefaultButton;

        /// <summary>
        /// All five checks must pass and are evaluated left to right with short-circuiting. Entry 0
        /// fails before any configuration lookup. An area that has a setting and a vector but is
        /// not plottable fails at IsPlottableArea, before the privilege check runs.
        /// </summary>
        public bool IsManualAreaValid => ManualAreaRankEntry > 0
            && AppState.ConfigModules.AreaSettings.AreaSettingExists(ManualAreaRankEntry)
            && AppState.ConfigModules.AreaManager.TryGetAreaVector(ManualAreaRankEntry, out _)
            && AppState.ConfigModules.AreaSettings.IsPlottableArea(ManualAreaRankEntry)
            && AppState.Vehicle.IsPlotPrivilegeForAreaAffirmative(ManualAreaRankEntry);

        /// <summary>
        /// Uses the same first three checks as IsManualAreaValid but checks neither plottability
        /// nor plot privilege, so a non-plottable area can still be accepted as a destination.
        /// </summary>
        public bool IsDriverDestinationAreaValid => DriverDestinationAreaNumber > 0
            && AppState.ConfigModules.AreaSettings.AreaSettingExists(DriverDestinationAreaNumber)
            && AppState.ConfigModules.AreaManager.TryGetAreaVector(DriverDestinationAreaNumber, out _);

        private string _ManualPlotButtonText = "";
        public string ManualPlotButtonText
        {
            get => _ManualPlotButtonText;
            set
            {
                _ManualPlotButtonText = value;
                RaisePropertyChanged(() => ManualPlotButtonText);
            }
        }
        private System.Drawing.Color _ManualPlotButtonColor = Color_DefaultButton;
        public System.Drawing.Color ManualPlotButtonColor
        {
            get => _ManualPlotButtonColor;
            set
            {
                _ManualPlotButtonColor = value;
                RaisePropertyChanged(() => ManualPlotButtonColor);
            }
        }

        public string DeplotButtonText
        {
            // The order of checks matters: being plotted or forward plotted wins over GPS work.
            // When neither applies the text is empty.
            get
            {
                if (AppState.Vehicle.IsPlotted || AppState.Vehicle.IsForwardPlotted)
                {
                    return $"{AppState.Language.Remove_Plot}";
                }
                else if (AppState.Vehicle.IsGpsWorkAvailable)
                {
                    return AppState.Language.Go_Off_Duty;
                }
                return "";
            }
        }

        /// <summary>
        /// The instruction to pick an area shows while the selected rank number is zero or below;
        /// VehicleState_SelectedAreaChanged raises it.
        /// </summary>
        public bool IsInstructionVisible => AppState.Vehicle.SelectedAreaRankNumber <= 0;

        /// <summary>
        /// Int16.MinValue stands for "no current plot". UpdatePlotStatus compares this cached
        /// number with the current plot's area to detect a change of plot.
        /// </summary>
        private Int16 _PlottedAreaNumber = Int16.MinValue;
        public Int16 PlottedAreaNumber
        {
            get => _PlottedAreaNumber;
            set
            {
                if (_PlottedAreaNumber != value)
                {
                    _PlottedAreaNumber = value;
                }
            }
        }

        public System.Drawing.Color DeplotButtonColor
        {
            // Follows the same priority as DeplotButtonText: a plot or forward plot gives the
            // major alert colour, GPS work alone gives the critical colour, and otherwise the
            // standard overlay is used.
            get
            {
                if (AppState.Vehicle.IsPlotted || AppState.Vehicle.IsForwardPlotted)
                {
                    return Color_AlertMajor;
                }
                else if (AppState.Vehicle.IsGpsWorkAvailable)
                {
                    return Color_AlertCritical;
                }
                return Color_StandardOverlay;
            }
        }

        public string OnDutyOrDeplotButtonText
        {
            // Same choice as DeplotButtonText, except that the last case offers Go On Duty instead
            // of returning an empty string.
            get
            {
                if (AppState.Vehicle.IsPlotted || AppState.Vehicle.IsForwardPlotted)
                {
                    return $"{AppState.Language.Remove_Plot}";
                }
                else if (AppState.Vehicle.IsGpsWorkAvailable)
                {
                    return AppState.Language.Go_Off_Duty;
                }
                return AppState.Language.Go_On_Duty;
            }
        }

        public bool IsOnDutyOrDeplotButtonEnabled
        {
            get
            {
                // Enabled in two cases. The first is on GPS work with no plot or forward plot,
                // where the button reads Go Off Duty. The second is an affirmative privilege other
                // than None, combined with either being off GPS work (Go On Duty) or being plotted
                // (Remove Plot). For example, plotted with privilege None gives disabled, while on
                // GPS work and unplotted is enabled whatever the privilege.
                return (AppState.Vehicle.IsGpsWorkAvailable
                    && !AppState.Vehicle.IsPlotted && !AppState.Vehicle.IsForwardPlotted)
                    || (AppState.Vehicle.IsCurrentPlotPrivilegeAffirmative
                        && (!AppState.Vehicle.IsGpsWorkAvailable
                            || AppState.Vehicle.IsPlotted || AppState.Vehicle.IsForwardPlotted)
                        && (AppState.Vehicle.CurrentPlotPrivilege != PlotPrivilegeType.None));
            }
        }

        public System.Drawing.Color OnOffDutyButtonColor
        {
            // Plot states and GPS work take the alert colours first. Off duty, the button is
            // greyed for privilege None or UnavailableOnJob and shows the confirm colour
            // otherwise.
            get
            {
                if (AppState.Vehicle.IsPlotted || AppState.Vehicle.IsForwardPlotted)
                {
                    return Color_AlertMajor;
                }
                else if (AppState.Vehicle.IsGpsWorkAvailable)
                {
                    return Color_AlertCritical;
                }
                else if (AppState.Vehicle.CurrentPlotPrivilege == PlotPrivilegeType.None
                    || AppState.Vehicle.CurrentPlotPrivilege == PlotPrivilegeType.UnavailableOnJob)
                {
                    return Color_StandardOverlay;
                }
                return Color_Confirm;
            }
        }

        #region DriverDestination and LocalDestination

        /// <summary>
        /// These events are static, so a subscriber hears changes from every PlotViewModel
        /// instance; the sender identifies which one changed and the bool is the new editing state.
        /// </summary>
        public static event EventHandler<bool> OnEditingDriverDestinationChanged;
        public static event EventHandler<bool> OnEditingLocalDestinationChanged;

        /// <summary>
        /// The regular bottom menu is hidden while either destination is being edited.
        /// </summary>
        public bool IsBottomMenuVisible => !IsEditingDriverDestination && !IsEditingLocalDestination;

        /// <summary>
        /// The driver destination menu shows only in editing mode and only while the area-number
        /// keypad is closed.
        /// </summary>
        public bool IsDriverDestinationBottomMenuVisible => IsEditingDriverDestination && !IsEnteringDriverDestinationAreaNumber;

        /// <summary>
        /// Shown when a driver destination may be set and none is set or requested, or whenever one
        /// is already set. A request that is still pending and not yet set hides the button.
        /// </summary>
        public bool IsDriverDestinationButtonVisible => (AppState.Vehicle.CanSetDriverDestination
                && !AppState.Vehicle.IsDriverDestinationSet && !AppState.Vehicle.IsDriverDestinationRequested)
            || AppState.Vehicle.IsDriverDestinationSet;

        /// <summary>
        /// Disabled while a local destination is set or a driver destination request is
        /// outstanding. The local button below mirrors this, so a set destination of one kind
        /// disables the other kind.
        /// </summary>
        public bool IsDriverDestinationButtonEnabled => !AppState.Vehicle.IsLocalDestinationSet
            && !AppState.Vehicle.IsDriverDestinationRequested;

        /// <summary>
        /// Same rule as the driver destination button, applied to local destination state.
        /// </summary>
        public bool IsLocalDestinationButtonVisible => (AppState.Vehicle.CanSetLocalDestination
            && !AppState.Vehicle.IsLocalDestinationSet && !AppState.Vehicle.IsLocalDestinationRequested)
            || AppState.Vehicle.IsLocalDestinationSet;

        public bool IsLocalDestinationButtonEnabled => !AppState.Vehicle.IsDriverDestinationSet
            && !AppState.Vehicle.IsLocalDestinationRequested;

        public bool IsClearDriverDestinationButtonVisible => AppState.Vehicle.IsDriverDestinationSet;

        public bool IsClearLocalDestinationButtonVisible => AppState.Vehicle.IsLocalDestinationSet;

        public string DriverDestinationButtonText => AppState.Language.Driver_Destination;
        public string LocalDestinationButtonText => AppState.Language.Local_Destination;

        public string ClearDriverDestinationButtonText => AppState.Language.Clear_Driver_Destination;
        public string ClearLocalDestinationButtonText => AppState.Language.Clear_Local_Destination;

        /// <summary>
        /// Same condition as IsBottomMenuVisible; the phone swipe handler uses it to ignore swipes
        /// during destination editing.
        /// </summary>
        public bool IsNotEditingAnyDestination => !IsEditingDriverDestination && !IsEditingLocalDestination;

        private bool _IsEditingDriverDestination;
        public bool IsEditingDriverDestination
        {
            get => _IsEditingDriverDestination;
            set
            {
                // The guard means the full refresh and the static event fire only on a real
                // change, so the repeated resets to false in ViewAppeared are silent when nothing
                // is being edited.
                if (_IsEditingDriverDestination != value)
                {
                    _IsEditingDriverDestination = value;
                    // This refresh also rebuilds the manual plot button through the overridden
                    // RaiseAllPropertiesChanged, and it updates every visibility flag that depends
                    // on editing state.
                    RaiseAllPropertiesChanged();

                    OnEditingDriverDestinationChanged?.Invoke(this, _IsEditingDriverDestination);
                }
            }
        }
        private bool _IsEditingLocalDestination;
        public bool IsEditingLocalDestination
        {
            get => _IsEditingLocalDestination;
            set
            {
                // Same guard-refresh-event sequence as the driver destination flag, raising the
                // local destination event.
                if (_IsEditingLocalDestination != value)
                {
                    _IsEditingLocalDestination = value;
                    RaiseAllPropertiesChanged();

                    OnEditingLocalDestinationChanged?.Invoke(this, _IsEditingLocalDestination);
                }
            }
        }

        private bool _IsEnteringDriverDestinationAreaNumber;
        public bool IsEnteringDriverDestinationAreaNumber
        {
            get => _IsEnteringDriverDestinationAreaNumber;
            // There is no equality guard, so every write raises both properties, including the
            // resets in ViewAppeared.
            set
            {
                _IsEnteringDriverDestinationAreaNumber = value;
                RaisePropertyChanged(() => IsEnteringDriverDestinationAreaNumber);
                RaisePropertyChanged(() => IsDriverDestinationBottomMenuVisible);
            }
        }

        /// <summary>
        /// Carries DriverDestinationAreaNumber exactly as entered; whether that number is
        /// acceptable is exposed separately by IsDriverDestinationAreaValid.
        /// </summary>
        public static event EventHandler<Int16> OnDriverDestinationAreaNumberEntered;

        #endregion // DriverDestination and LocalDestination

        /// <summary>
        /// LoadPlotOptions runs first so that AutoPlotSelections is filled before Prepare checks
        /// its count. The keypads receive delegates rather than values, so later digits always read
        /// and write the current properties.
        /// </summary>
        public PlotViewModel()
        {
            LoadPlotOptions();

            // Created here rather than in the declaration to prevent initialization errors due to missing AppState.
            _PlottingAreaMapViewModel = new PlottingAreaMapViewModel();

            KeypadItems = KeypadObject.CreateIntegerKeypad(ManualPlotGetter, ManualPlotSetter);
            DriverDestinationAreaKeypadItems = KeypadObject.CreateIntegerKeypad(DriverDestinationAreaGetter, DriverDestinationAreaSetter);
        }

        /// <summary>
        /// After the base preparation it subscribes to four AppState events. When configuration
        /// offers exactly one auto-plot option, that option is written into vehicle state and
        /// shown; with zero or several options nothing is preselected.
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            // hooks appstate change listeners
            AppState.Vehicle.SelectedAreaChanged += VehicleState_SelectedAreaChanged;
            AppState.Location.LocationChanged += Location_LocationChanged;
            AppState.Vehicle.OnRosterChanged += VehicleState_OnRosterChanged;
            AppState.Vehicle.LocalOrDriverDestinationStateChanged += VehicleState_LocalOrDriverDestinationStateChanged;

            // Default to single option, if available; otherwise wait for user to provide us with a preference.
            if (AutoPlotSelections.Count == 1)
            {
                var firstSelection = AutoPlotSelections.FirstOrDefault();
                if (firstSelection != null)
                {
                    AppState.Vehicle.SelectedAutoPlotType = firstSelection.AutoPlotType;
                    SelectedAutoPlotText = firstSelection.Name;
                    SelectedAutoPlotDescription = firstSelection.Description;
                }
            }
        }

        /// <summary>
        /// The permission check is started without awaiting, so the refresh below does not wait for
        /// it. The order of the rest is: destination editors reset, map areas updated, plot status
        /// recomputed ending in a full property refresh, the area list refreshed only if its pane
        /// is open, and each auto-plot option redrawn.
        /// </summary>
        public override void ViewAppeared()
        {
            base.ViewAppeared();

            _ = CheckLocationPermissionsAsync();

            // Set destination buttons back to initial state.
            IsEditingDriverDestination = false;
            IsEditingLocalDestination = false;
            IsEnteringDriverDestinationAreaNumber = false;

            _PlottingAreaMapViewModel.UpdatePlottingAreas();
            UpdatePlotStatus();
            RefreshPlottableAreas();

            foreach (var selection in AutoPlotSelections)
            {
                selection.UpdateDisplay();
            }
        }

        /// <summary>
        /// Removes exactly the four handlers added in Prepare, so AppState events stop reaching
        /// this instance. It also closes the more-plots panel, which stops RefreshPlottableAreas
        /// from recomputing for it.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            AppState.Vehicle.SelectedAreaChanged -= VehicleState_SelectedAreaChanged;
            AppState.Location.LocationChanged -= Location_LocationChanged;
            AppState.Vehicle.OnRosterChanged -= VehicleState_OnRosterChanged;
            AppState.Vehicle.LocalOrDriverDestinationStateChanged -= VehicleState_LocalOrDriverDestinationStateChanged;

            // hide more plot options
            IsMorePlotsVisible = false;
        }

        /// <summary>
        /// Rebuilds the manual plot button before the base refresh, so its text and colour match
        /// the current entry and vehicle state whenever every property is refreshed.
        /// </summary>
        public override Task RaiseAllPropertiesChanged()
        {
            UpdateManualPlotButton();
            return base.RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Runs the base plot button update first, then the selected-area button, so both reflect
        /// the same state change.
        /// </summary>
        protected override void UpdatePlotButton()
        {
            base.UpdatePlotButton();
            UpdateSelectedAreaPlotButton();
        }

        /// <summary>
        /// The first matching branch wins: offline mode, no plot privilege, hidden plotting (the
        /// button becomes a duty toggle), a pending driver fixed price, privilege for the selected
        /// area, and finally the Go On Duty fallback. On phones it then re-raises the phone plot
        /// and deplot visibility flags.
        /// </summary>
        private void UpdateSelectedAreaPlotButton()
        {
            // If state is beyond our control, and not relevant for user, use vague message.
            if (AppState.CommsUdp.IsInOfflineMode)
            {
                // In offline mode SelectedAreaPlotCommand sends a ping request instead of
                // plotting.
                SelectedAreaPlotButtonText = AppState.Language.Offline_Mode_Plot_Not_Available;
                SelectedAreaPlotButtonColor = Color_AlertMinor;
                IsSelectedAreaPlotButtonEnabled = false;
                SelectedAreaPlotButtonTextColor = Color_MidGrey; // disabled
            }
            else if (!AppState.Vehicle.IsCurrentPlotPrivilegeAffirmative)
            {
                // With no privilege the button is always disabled; when plotting is hidden it
                // still reads Go On Duty.
                SelectedAreaPlotButtonText = IsPlotHidden ? AppState.Language.Go_On_Duty : AppState.Language.Plot_Unavailable;
                SelectedAreaPlotButtonColor = Color_StandardOverlay;
                IsSelectedAreaPlotButtonEnabled = false;
            }
            // Stateful text options
            else if (IsPlotHidden)
            {
                // Hidden plotting turns the button into an on/off duty toggle, matching the
                // IsPlotHidden branch of SelectedAreaPlotCommand.
                IsSelectedAreaPlotButtonEnabled = true;

                if (AppState.Vehicle.IsGpsWorkAvailable)
                {
                    SelectedAreaPlotButtonText = AppState.Language.Go_Off_Duty;
                    SelectedAreaPlotButtonColor = Color_AlertCritical;
                }
                else
                {
                    SelectedAreaPlotButtonText = AppState.Language.Go_On_Duty;
                    SelectedAreaPlotButtonColor = Color_Confirm;
                    IsSelectedAreaPlotButtonEnabled = true;
                }
            }
            else if (AppState.Vehicle.IsDriverFixedPricePending)
            {
                // Don't allow changing info while waiting for a reply from the Driver to DALRIVIO about a Driver Fixed Price trip
                IsSelectedAreaPlotButtonEnabled = false;
            }
            else if (AppState.Vehicle.IsPlotPrivilegeForAreaAffirmative(AppState.Vehicle.SelectedAreaRankNumber))
            {
                // The selected rank number is looked up through ConfigModules. If it has no area
                // vector, the phone and current-location branches further down decide the button.
                var isAreaFound = AppState.ConfigModules.TryGetAreaVector(AppState.Vehicle.SelectedAreaRankNumber, out var selectedAreaVector);

                if (isAreaFound)
                {
                    (string text, System.Drawing.Color color, bool isAreaAvailable) buttonProperties = selectedAreaVector.GetPlotButtonProperties();

                    // The order of the sub-branches matters. A soon-to-clear plot with a started
                    // meter takes the area's own properties, ahead of the external-trip check. An
                    // external trip disables the button. A selection different from the plotted
                    // area uses the area's properties. Re-selecting the plotted area may offer a
                    // points plot when priority plotting is allowed, then a replot when the comms
                    // layer currently allows one, and otherwise shows the area number disabled.
                    if (AppState.Vehicle.CurrentPlotPrivilege == PlotPrivilegeType.SoonToClearPlot
                        && AppState.Jobs.TryGetCurrentJob(out var currentJob)
                        && currentJob.IsMeterStarted)
                    {
                        SelectedAreaPlotButtonText = buttonProperties.text;
                        SelectedAreaPlotButtonColor = buttonProperties.color;
                        IsSelectedAreaPlotButtonEnabled = buttonProperties.isAreaAvailable;
                    }
                    else if (AppState.Jobs.IsOnExternalJob)
                    {
                        SelectedAreaPlotButtonText = AppState.Language.Plot_Unavailable_on_External_Trip;
                        SelectedAreaPlotButtonColor = Color_StandardOverlay;
                        IsSelectedAreaPlotButtonEnabled = false;
                    }
                    else if (AppState.Vehicle.SelectedAreaRankNumber != AppState.Vehicle.PlottedAreaRankNumber)
                    {
                        SelectedAreaPlotButtonText = buttonProperties.text;
                        SelectedAreaPlotButtonColor = buttonProperties.color;
                        IsSelectedAreaPlotButtonEnabled = buttonProperties.isAreaAvailable;
                    }
                    else if (AppState.Vehicle.IsDriverPointPriorityPlotAvailable()
                        && AppState.ConfigModules.AreaSettings.TryGetAreaSetting(AppState.Vehicle.SelectedAreaRankNumber, out var areaSetting)
                        && areaSetting.IsPriorityPlotAllowed)
                    {
                        // A points plot is offered only when the driver has one available and the
                        // area's setting allows priority plots.
                        SelectedAreaPlotButtonText = AppState.Language.Points_Plot + " " + selectedAreaVector.AreaRankNumberText;
                        SelectedAreaPlotButtonColor = buttonProperties.color;
                        IsSelectedAreaPlotButtonEnabled = buttonProperties.isAreaAvailable;
                    }
                    else if (AppState.CommsUdp.IsRePlotPresentlyAllowed)
                    {
                        SelectedAreaPlotButtonText = buttonProperties.text;
                        SelectedAreaPlotButtonColor = buttonProperties.color;
                        IsSelectedAreaPlotButtonEnabled = buttonProperties.isAreaAvailable;
                    }
                    else
                    {
                        SelectedAreaPlotButtonText = selectedAreaVector.AreaRankNumberText;
                        SelectedAreaPlotButtonColor = Color_StandardOverlay;
                        IsSelectedAreaPlotButtonEnabled = false;
                    }
                }
                else if (GlobalState.IsPhone)
                {
                    SelectedAreaPlotButtonText = AppState.Vehicle.IsPlotted ? AppState.Language.To_plot_into_a_new_area : AppState.Language.To_plot_into_an_area;
                    SelectedAreaPlotButtonColor = Color_StandardOverlay;
                    IsSelectedAreaPlotButtonEnabled = false;
                }
                else if (AppState.Location.Current.IsInAPlottableArea)
                {
                    if (AppState.Location.Current.AreaNumber != AppState.Vehicle.PlottedAreaRankNumber)
                    {
                        SelectedAreaPlotButtonText = AppState.Language.Plot + " " + AppState.Location.Current.AreaNumberText;
                        SelectedAreaPlotButtonColor = Color_Confirm;
                        IsSelectedAreaPlotButtonEnabled = true;
                    }
                    else
                    {
                        SelectedAreaPlotButtonText = AppState.Location.Current.AreaNumberText;
                        SelectedAreaPlotButtonColor = Color_StandardOverlay;
                        IsSelectedAreaPlotButtonEnabled = false;
                    }
                }
                else
                {
                    setGoOnDutyText();
                }
            }
            else
            {
                setGoOnDutyText();
            }

            if (GlobalState.IsPhone)
            {
                RaisePropertyChanged(() => IsPhonePlotButtonVisible);
                RaisePropertyChanged(() => IsPhoneDeplotButtonVisible);
            }


            // Both branches show Go On Duty. Only an affirmative privilege other than None, while
            // off GPS work, enables the button with the confirm colour; otherwise it is greyed and
            // disabled.
            void setGoOnDutyText()
            {
                if (AppState.Vehicle.IsCurrentPlotPrivilegeAffirmative
                    && !AppState.Vehicle.IsGpsWorkAvailable && AppState.Vehicle.CurrentPlotPrivilege != PlotPrivilegeType.None)
                {
                    SelectedAreaPlotButtonText = AppState.Language.Go_On_Duty;
                    SelectedAreaPlotButtonColor = Color_Confirm;
                    IsSelectedAreaPlotButtonEnabled = true;
                }
                else
                {
                    SelectedAreaPlotButtonText = AppState.Language.Go_On_Duty;
                    SelectedAreaPlotButtonColor = Color_StandardOverlay;
                    IsSelectedAreaPlotButtonEnabled = false;
                }
            }
        }

        /// <summary>
        /// It uses the ConfigModules vector lookup, plottability and privilege checks, which partly
        /// overlap IsManualAreaValid. For a valid entry, the current position within plotting
        /// distance gives a direct Plot, an out-of-range area gives a forward plot, and an
        /// out-of-range rank gives a refusal text. The newline splits the label onto two lines.
        /// </summary>
        public void UpdateManualPlotButton()
        {
            if (AppState.ConfigModules.TryGetAreaVector(ManualAreaRankEntry, out var selectedAreaVector)
                && AppState.ConfigModules.AreaSettings.IsPlottableArea(ManualAreaRankEntry) /* Prevent plotting on non-plottable areas, e.g. airport */
                && AppState.Vehicle.IsPlotPrivilegeForAreaAffirmative(ManualAreaRankEntry))
            {
                if (selectedAreaVector.IsWithinPlottingDistance(AppState.Location.Current.MifXY))
                {
                    ManualPlotButtonText = $"{AppState.Language.Plot}\n{selectedAreaVector.AreaRankNumberText}";
                    ManualPlotButtonColor = Color_Confirm;
                }
                else if (selectedAreaVector.IsArea)
                {
                    ManualPlotButtonText = AppState.Language.Forward_Plot + " \n" + selectedAreaVector.AreaRankNumberText;
                    ManualPlotButtonColor = Color_ForwardPlot;
                }
                else
                {
                    ManualPlotButtonText = AppState.Language.Rank_Forward_Plot_not_allowed;
                    ManualPlotButtonColor = Color_DefaultButton;
                }
            }
            else
            {
                ManualPlotButtonText = AppState.Language.Enter_a_valid_Area;
                ManualPlotButtonColor = Color_DefaultButton;
            }
        }

        public ICommand ShowMapCommand
        {
            // Each pane command is created anew on every get, and each sets exactly one pane flag
            // true and the other two false.
            get => new MvxCommand(() =>
            {
                IsMapVisible = true;
                IsHotPlotVisible = false;
                IsManualPlotVisible = false;
            });
        }
        public ICommand ShowHotPlotCommand
        {
            get => new MvxCommand(() =>
            {
                // The list is computed from the current position and trimmed to its first ten
                // entries before the pane is shown, so the hot plot pane opens already populated.
                var availableAreaList = AppState.ConfigModules.AreaManager.GetPlottableAreaVectors(AppState.Location.Current.Mif);
                PlottableAreas = availableAreaList.Take(10).ToArray();
                IsMapVisible = false;
                IsHotPlotVisible = true;
                IsManualPlotVisible = false;
            });
        }
        public ICommand ShowManualPlotCommand
        {
            get => new MvxCommand(() =>
            {
                IsMapVisible = false;
                IsHotPlotVisible = false;
                IsManualPlotVisible = true;
            });
        }

        public ICommand SelectedAreaPlotCommand
        {
            // Mirrors the selected-area button's branches: offline sends a ping, hidden plotting
            // toggles duty, and otherwise it plots the selected area. When nothing is selected
            // (number zero or below) it plots the vehicle's current physical area. The request
            // task's result is discarded.
            get => new MvxCommand(() =>
            {
                if (AppState.CommsUdp.IsInOfflineMode)
                {
                    AppState.CommsUdp.SendPingRequest();
                }
                else if (IsPlotHidden)
                {
                    if (AppState.Vehicle.IsGpsWorkAvailable)
                    {
                        AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, $"PlotViewModel: manual off-duty request");
                    }
                    else
                    {
                        AppState.Vehicle.TryGoGPSWorkAvailable($"PlotViewModel: manual on-duty request");
                    }
                }
                else
                {
                    if (AppState.Vehicle.SelectedAreaRankNumber > 0)
                    {
                        _ = RequestPlotAsync(AppState.Vehicle.SelectedAreaRankNumber);
                    }
                    else
                    {
                        _ = RequestPlotAsync(AppState.Location.Current.AreaNumber);
                    }
                }
            });
        }

        /// <summary>
        /// The more-plots panel closes only when RequestPlotAsync reports success; after a failure
        /// it stays open so another area can be picked.
        /// </summary>
        public ICommand HotPlotCommand => new MvxAsyncCommand<AreaVector>(async (areaVector) =>
        {
            if (await RequestPlotAsync(areaVector.Number))
            {
                IsMorePlotsVisible = false;
            }
        });

        public ICommand DeplotCommand
        {
            // Picks one confirmation dialog by state: a current plot first, then a forward plot,
            // then GPS work alone. With none of these the command does nothing. Every dialog
            // includes a Cancel response that does nothing.
            get => new MvxCommand(() =>
            {
                if (AppState.Vehicle.TryGetCurrentPlot(out var plotData))
                {
                    IList<MessageResponse> messageResponses;
                    string message;

                    // SoonToClear plots are NEVER deplotted via an infringement        
                    if (plotData.PlotType == PlotData.PlotTypeEnum.SoonToClear)
                    {
                        // This dialog offers only Cancel and Remove Plot, with no Go Off Duty
                        // choice.
                        messageResponses = new[]
                        {
                            new MessageResponse (AppState.Language.Cancel, Color_DefaultButton, () => { } ),
                            new MessageResponse (AppState.Language.Remove_Plot, Color_AlertMajor, () =>
                            {
                                AppState.CommsUdp.SendDeplotRequest(DeplotType.DriverDeplot);
                            })
                        };
                        message = AppState.Language.Do_you_wish_to_remove_your_Soon_To_Clear_Plot;
                    }
                    else
                    {
                        messageResponses = new[]
                        {
                            new MessageResponse (AppState.Language.Cancel, Color_DefaultButton, () => { } ),
                            new MessageResponse (AppState.Language.Remove_Plot, Color_AlertMajor, () =>
                            {
                                AppState.CommsUdp.SendDeplotRequest(DeplotType.DriverDeplot);
                            }),
                            new MessageResponse (AppState.Language.Go_Off_Duty, Color_AlertCritical, () =>
                            {
                                // Plot state is re-read when the option is tapped, so a deplot
                                // request goes out only if the vehicle is still plotted then.
                                // After that, work availability is reset and the off-duty
                                // analytics event is reported.
                                if (AppState.Vehicle.IsPlotted)
                                {
                                    AppState.CommsUdp.SendDeplotRequest(DeplotType.DriverDeplot);
                                }
                                AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, $"manual deplot");
                                AppState.AppAnalytics.Report(AppAnalyticsEvent.GoOffDuty);
                            })
                        };

                        // The localised paragraphs are concatenated first and formatted once, so a
                        // {0} placeholder in any of them receives the plot's area rank text; each
                        // double newline leaves a blank line between paragraphs.
                        message = string.Format(
                            AppState.Language.If_you_Remove_Plot_you_will_lose_your_current_plot_in_X_but_you_will_be_available_for_GPS_trips +
                            $"{Environment.NewLine}{Environment.NewLine}" +
                            AppState.Language.If_you_Go_Off_Duty_you_will_lose_your_plot_position_in +
                            $"{Environment.NewLine}{Environment.NewLine}{AppState.Language.Remove_Plot_Additional_Instructions}",
                            plotData.AreaRankNumberText);
                    }

                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Remove_Plot_or_Go_Off_Duty, message, messageResponses);
                }
                else if (AppState.Vehicle.TryGetForwardPlot(out var forwardPlotData))
                {
                    // Removing a forward plot calls ClearForwardPlot on vehicle state and sends no
                    // deplot request; Go Off Duty follows the same sequence as in the plot dialog.
                    var messageResponses = new[]
                    {
                            new MessageResponse (AppState.Language.Cancel, Color_DefaultButton, () => { } ),
                            new MessageResponse (AppState.Language.Remove_Forward_Plot, Color_AlertMajor, () => AppState.Vehicle.ClearForwardPlot()),
                            new MessageResponse (AppState.Language.Go_Off_Duty, Color_AlertCritical, () =>
                            {
                                if (AppState.Vehicle.IsPlotted)
                                {
                                    AppState.CommsUdp.SendDeplotRequest(DeplotType.DriverDeplot);
                                }
                                AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, $"manual deplot");
                                AppState.AppAnalytics.Report(AppAnalyticsEvent.GoOffDuty);
                            })
                        };
                    string rankName = forwardPlotData.AreaRankNumberText;
                    // The rank name fills the first text's placeholder, and three newlines
                    // separate it from the off-duty warning.
                    string message = string.Format(AppState.Language.If_you_Remove_Forward_Plot_you_will_not_automatically_be_plotted_into, rankName)
                        + $"{Environment.NewLine}{Environment.NewLine}" +
                        $"{Environment.NewLine}" + AppState.Language.If_you_go_Off_Duty_you_will_not_be_available_for_any_dispatched_trips;

                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Remove_Forward_Plot_or_Go_Off_Duty, message, messageResponses);
                }
                else if (AppState.Vehicle.IsGpsWorkAvailable)
                {
                    // With only GPS work active, the dialog offers just Cancel and Go Off Duty.
                    var messageResponses = new[]
                    {
                            new MessageResponse (AppState.Language.Cancel, Color_DefaultButton, () => { } ),
                            new MessageResponse (AppState.Language.Go_Off_Duty, Color_AlertCritical, () =>
                            {
                                if (AppState.Vehicle.IsPlotted)
                                {
                                    AppState.CommsUdp.SendDeplotRequest(DeplotType.DriverDeplot);
                                }
                                AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, $"manual deplot");
                                AppState.AppAnalytics.Report(AppAnalyticsEvent.GoOffDuty);
                            })
                        };
                    string message = AppState.Language.If_you_go_Off_Duty_you_will_not_be_available_for_any_dispatched_trips;

                    AppState.Messages.DisplayImmediateNotification($"{AppState.Language.Go_Off_Duty}?", message, messageResponses);
                }
            });
        }

        public ICommand AutoPlotSelectCommand
        {
            // Writes the chosen type into vehicle state, then raises both labels explicitly
            // because their auto-properties do not notify. Finally it asks every option to redraw,
            // so the previously selected one is refreshed as well.
            get => new MvxCommand<AutoPlotSelection>((autoPlotSelection) =>
            {
                AppState.Vehicle.SelectedAutoPlotType = autoPlotSelection.AutoPlotType;

                SelectedAutoPlotText = autoPlotSelection.Name;
                SelectedAutoPlotDescription = autoPlotSelection.Description;

                RaisePropertyChanged(() => SelectedAutoPlotText);
                RaisePropertyChanged(() => SelectedAutoPlotDescription);

                foreach (var selection in AutoPlotSelections)
                {
                    selection.UpdateDisplay();
                }
            });
        }

        public ICommand ShowMorePlotsCommand
        {
            // Ignored while a driver fixed price is pending. Otherwise it refreshes the area list
            // and clears the manual entry, which also rebuilds the manual button, before opening
            // the panel.
            get => new MvxCommand(() =>
            {
                if (!AppState.Vehicle.IsDriverFixedPricePending)
                {
                    var availableAreaList = AppState.ConfigModules.AreaManager.GetPlottableAreaVectors(AppState.Location.Current.Mif);
                    PlottableAreas = availableAreaList.Take(10).ToArray();
                    ManualAreaRankEntry = 0;
                    IsMorePlotsVisible = true;
                }
            });
        }
        public ICommand HideMorePlotsCommand
        {
            // Clears the entry and closes the panel, then recomputes the plot buttons so their
            // state reflects the closed panel.
            get => new MvxCommand(() =>
            {
                ManualAreaRankEntry = 0;
                IsMorePlotsVisible = false;
                UpdatePlotButton();
            });
        }

        public ICommand ShowPlotOptionsCommand
        {
            get => new MvxCommand(() =>
            {
                // Toggles the options panel; ClosePlotOptionsCommand only ever closes it.
                IsPlotOptionsVisible = !IsPlotOptionsVisible;
            });
        }
        public ICommand ClosePlotOptionsCommand
        {
            get => new MvxCommand(() => IsPlotOptionsVisible = false);
        }

        public ICommand ManualPlotCommand
        {
            // On success it clears the entry and returns to the map pane. On failure the pane and
            // the typed number stay as they are, so the entry can be corrected.
            get => new MvxAsyncCommand(async () =>
            {
                if (await RequestPlotAsync(ManualAreaRankEntry))
                {
                    IsMorePlotsVisible = false;
                    IsMapVisible = true;
                    IsHotPlotVisible = false;
                    IsManualPlotVisible = false;
                    ManualAreaRankEntry = 0;
                }
            });
        }

        public ICommand DriverDestinationCommand
        {
            get => new MvxCommand(() =>
            {
                // Setting a destination is refused with a notification while rank plotted if the
                // configuration disallows it. LocalDestinationCommand checks the same
                // DriverDestinationSettings flag.
                if (AppState.Vehicle.IsRankPlotted && AppState.ConfigModules.VehicleSettings.DriverDestinationSettings.DisallowRankPlotWhenDriverDestinationSet)
                {
                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Driver_Destination, string.Format(AppState.Language.You_cannot_set_a_x_when_rank_plotted, AppState.Language.Driver_Destination.ToLower()));
                    return;
                }

                // Clears the manual entry and closes the more-plots panel before entering editing
                // mode, whose setter then refreshes every property.
                ManualAreaRankEntry = 0;
                IsMorePlotsVisible = false;
                IsEditingDriverDestination = true;
            });
        }
        public ICommand CancelEditDriverDestinationCommand
        {
            get => new MvxCommand(() => IsEditingDriverDestination = false);
        }
        public ICommand ClearDriverDestinationCommand
        {
            get => new MvxCommand(() =>
            {
                // Leaves editing mode first, then asks vehicle state to clear the destination;
                // ClearLocalDestinationCommand makes the same clear call.
                IsEditingDriverDestination = false;
                AppState.Vehicle.RequestClearLocalOrDriverDestination();
            });
        }
        public ICommand SelectDriverDestinationAreaCommand
        {
            get => new MvxCommand(() =>
            {
                // Starting from 0 makes the area-number text blank when the keypad opens.
                DriverDestinationAreaNumber = 0;
                IsEnteringDriverDestinationAreaNumber = true;
            });
        }
        public ICommand CancelEnterDriverDestinationAreaNumberCommand
        {
            get => new MvxCommand(() => IsEnteringDriverDestinationAreaNumber = false);
        }
        public ICommand ConfirmDriverDestinationAreaNumberCommand
        {
            get => new MvxCommand(() =>
            {
                // Leaves keypad mode before raising the static event, so the destination menu is
                // visible again when handlers run.
                IsEnteringDriverDestinationAreaNumber = false;
                OnDriverDestinationAreaNumberEntered?.Invoke(this, DriverDestinationAreaNumber);
            });
        }

        public ICommand ConfirmDriverDestinationCommand
        {
            get => new MvxCommand(() =>
            {
                // Leaves editing mode, which raises the static editing event, then asks vehicle
                // state to request the driver destination.
                IsEditingDriverDestination = false;
                AppState.Vehicle.RequestDriverDestination();
            });
        }

        public ICommand LocalDestinationCommand
        {
            get => new MvxCommand(() =>
            {
                if (AppState.Vehicle.IsRankPlotted && AppState.ConfigModules.VehicleSettings.DriverDestinationSettings.DisallowRankPlotWhenDriverDestinationSet)
                {
                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Local_Destination, string.Format(AppState.Language.You_cannot_set_a_x_when_rank_plotted, AppState.Language.Local_Destination.ToLower()));
                    return;
                }

                ManualAreaRankEntry = 0;
                IsMorePlotsVisible = false;
                IsEditingLocalDestination = true;
            });
        }
        public ICommand CancelEditLocalDestinationCommand
        {
            get => new MvxCommand(() => IsEditingLocalDestination = false);
        }
        public ICommand ClearLocalDestinationCommand
        {
            get => new MvxCommand(() =>
            {
                IsEditingLocalDestination = false;
                AppState.Vehicle.RequestClearLocalOrDriverDestination();
            });
        }
        public ICommand ConfirmLocalDestinationCommand
        {
            get => new MvxCommand(() =>
            {
                // Same pattern as the driver destination confirm, requesting a local destination
                // instead.
                IsEditingLocalDestination = false;
                AppState.Vehicle.RequestLocalDestination();
            });
        }

        public ICommand ManualPlotNumberKeyCommand => new MvxCommand<object>(param =>
        {
            // The key parameter arrives as an object from the view, and its string form is parsed;
            // keys that are not integers are ignored. Appending the digit to the current value is
            // left to KeypadDigitAction through the getter and setter.
            if (int.TryParse(param.ToString(), out var value))
            {
                KeypadObject.KeypadDigitAction(ManualPlotGetter, ManualPlotSetter, value);
            }
        });
        public ICommand ManualPlotBackspaceCommand => new MvxCommand(() =>
        {
            KeypadObject.KeypadBackspaceAction(ManualPlotGetter, ManualPlotSetter);
        });
        public ICommand ManualPlotClearCommand => new MvxCommand(() =>
        {
            KeypadObject.KeypadClearAction(ManualPlotSetter);
        });

        private int ManualPlotGetter()
        { 
            return ManualAreaRankEntry;
        }
        /// <summary>
        /// Converts through a string parse to Int16, so values outside Int16's range fail and are
        /// dropped, leaving the entry unchanged. For example, 40000 is ignored and the entry keeps
        /// its previous value.
        /// </summary>
        private void ManualPlotSetter(int value)
        {
            if (Int16.TryParse(value.ToString(), out var parseResult))
            {
                ManualAreaRankEntry = parseResult;
            }
        }
        private int DriverDestinationAreaGetter()
        {
            return DriverDestinationAreaNumber;
        }
        private void DriverDestinationAreaSetter(int value)
        {
            // Same range rule as ManualPlotSetter, applied to the destination area number.
            if (Int16.TryParse(value.ToString(), out var parseResult))
            {
                DriverDestinationAreaNumber = parseResult;
            }
        }

        /// <summary>
        /// Compares the current plot's area with the cached number. When they differ, for example
        /// after moving from area 5 to 12, it caches the new number and clears the manual entry and
        /// pane. With no plot the cache returns to Int16.MinValue, so any later plot counts as a
        /// change. It always ends with a full property refresh.
        /// </summary>
        private void UpdatePlotStatus()
        {
            IsGpsAvailable = AppState.Vehicle.IsGpsWorkAvailable;
            if (AppState.Vehicle.TryGetCurrentPlot(out var currentPlot))
            {
                if (PlottedAreaNumber != currentPlot.AreaRankNumber)
                {
                    PlottedAreaNumber = currentPlot.AreaRankNumber;
                    ManualAreaRankEntry = 0;
                    IsManualPlotVisible = false;
                }
            }
            else
            {
                PlottedAreaNumber = Int16.MinValue;
            }

            RaiseAllPropertiesChanged();
        }

        protected override void ConfigurationSettings_ConfigSetAdded(object sender, VehicleModuleType vehicleModuleType)
        {
            base.ConfigurationSettings_ConfigSetAdded(sender, vehicleModuleType);
            // Only a vehicle settings update reloads the auto-plot options; the full refresh then
            // publishes ShowAutoPlot and the selected labels.
            if (vehicleModuleType == VehicleModuleType.VehicleSettings)
            {
                LoadPlotOptions();
                RaiseAllPropertiesChanged();
            }
        }

        protected override void Location_GpsConnectivityChanged(object sender, bool isGpsValid)
        {
            base.Location_GpsConnectivityChanged(sender, isGpsValid);

            // A change in GPS connectivity can change which areas are plottable nearby, so the
            // list is recomputed.
            RefreshPlottableAreas();
        }

        private void LoadPlotOptions()
        {
            if (!AppState.ConfigModules.VehicleSettings.PlotSettings.IsDisableAutoPlotOnChangeOfArea)
            {
                AutoPlotSelections = AppState.ConfigModules.VehicleSettings.PlotSettings.GetAvailableAutoPlotTypes()
                    .Select(x => new AutoPlotSelection(x)).ToArray();
                var selectedPlotOption = AutoPlotSelections.Where(x => x.IsSelected).FirstOrDefault();
                if (selectedPlotOption != null)
                {
                    SelectedAutoPlotText = selectedPlotOption.Name;
                    SelectedAutoPlotDescription = selectedPlotOption.Description;
                }
            }
            else
            {
                AutoPlotSelections = Array.Empty<AutoPlotSelection>();
            }
        }

        protected override void Location_PhysicalAreaChanged(object sender, LocationData e)
        {
            base.Location_PhysicalAreaChanged(sender, e);
        }

        /// <summary>
        /// A new selection changes the base plot button's enabled state and the instruction's
        /// visibility, then both plot buttons are recomputed.
        /// </summary>
        private void VehicleState_SelectedAreaChanged(object sender, Int16 areaNumber)
        {
            RaisePropertyChanged(() => IsPlotButtonEnabled);
            RaisePropertyChanged(() => IsInstructionVisible);
            UpdatePlotButton();
        }

        /// <summary>
        /// Position and roster changes both trigger a refresh of the area list, which runs only
        /// while its pane is open.
        /// </summary>
        protected void Location_LocationChanged(object sender, LocationData courseLocationData)
        {
            RefreshPlottableAreas();
        }
        private void VehicleState_OnRosterChanged(object sender, EventArgs e)
        {
            RefreshPlottableAreas();
        }

        /// <summary>
        /// Destination state changes affect only the four visibility and enabled flags of the
        /// destination buttons, so just those are raised.
        /// </summary>
        private void VehicleState_LocalOrDriverDestinationStateChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(() => IsDriverDestinationButtonVisible);
            RaisePropertyChanged(() => IsDriverDestinationButtonEnabled);
            RaisePropertyChanged(() => IsLocalDestinationButtonVisible);
            RaisePropertyChanged(() => IsLocalDestinationButtonEnabled);
        }

        private void RefreshPlottableAreas()
        {
            // Optimisation: Limit calculations to when the user has shown interest by showing the hot plot menu
            if (IsMorePlotsVisible || IsHotPlotVisible)
            {
                // Takes the first ten areas in the order the area manager returns them for the
                // current position.
                var availableAreaList = AppState.ConfigModules.AreaManager.GetPlottableAreaVectors(AppState.Location.Current.Mif);
                PlottableAreas = availableAreaList.Take(10).ToArray();
            }
        }

        public override void VehicleState_SwipeDetected(object sender, TouchScreenSwipeDirection direction)
        {
            // Swipes work only on phones and are ignored while a destination is being edited. A
            // left swipe cycles map, hot plot, manual plot and back to map; a right swipe goes the
            // other way. Using the commands means the hot plot list is recomputed whenever that
            // pane is reached.
            if (GlobalState.IsPhone && IsNotEditingAnyDestination)
            {
                switch (direction)
                {
                    case TouchScreenSwipeDirection.Left:
                        if (IsMapVisible)
                        {
                            ShowHotPlotCommand.Execute(null);
                        }
                        else if (IsHotPlotVisible)
                        {
                            ShowManualPlotCommand.Execute(null);
                        }
                        else if (IsManualPlotVisible)
                        {
                            ShowMapCommand.Execute(null);
                        }
                        break;
                    case TouchScreenSwipeDirection.Right:
                        if (IsMapVisible)
                        {
                            ShowManualPlotCommand.Execute(null);
                        }
                        else if (IsHotPlotVisible)
                        {
                            ShowMapCommand.Execute(null);
                        }
                        else if (IsManualPlotVisible)
                        {
                            ShowHotPlotCommand.Execute(null);
                        }
                        break;
                }
            }
        }
    }
}
