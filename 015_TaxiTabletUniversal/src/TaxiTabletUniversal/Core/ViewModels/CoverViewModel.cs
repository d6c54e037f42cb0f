/*
 * Runs the driver's cover-job and advance-booking screen, which has three tabs: cover map, cover
 * list and advance list. Selecting a tab rebuilds its numbered collection from the shared job
 * state, may clear the matching unviewed flag and re-raises every bound property. Base-class
 * callbacks for vehicle status and job changes also rebuild the collections. A sound plays when a
 * job index or booking number arrives that this instance has not seen before, and selection is
 * turned off for about a second after each change. Prepare subscribes to the static selection
 * event and to driver-points changes, and ViewDestroy unsubscribes them, so the two calls must
 * come in pairs.
 */
namespace TaxiTabletUniversal.Core.ViewModels;

public class CoverViewModel : BasePageViewModel<CoverViewDisplayType>
{
    /// <summary>
    /// The map tab starts selected; the backing fields are changed directly rather than through the
    /// setters until a tab setter runs.
    /// </summary>
    private bool _IsCoverMapSelected = true;
    /// <summary>
    /// Created empty rather than null so that bindings and the confirm commands can read members
    /// before anything is selected.
    /// </summary>
    private TaxiTabletUniversal.Core.ClientProtocol.Payload.CoverJobResponse _SelectedCoverJob = new();
    private TaxiTabletUniversal.Core.ClientProtocol.Payload.AdvanceBookingResponse _SelectedAdvanceBooking = new();
    private System.Collections.ObjectModel.ObservableCollection<System.Collections.Generic.KeyValuePair<int, TaxiTabletUniversal.Core.ClientProtocol.Payload.CoverJobResponse>> _CoverJobs = new();
    private System.Collections.ObjectModel.ObservableCollection<System.Collections.Generic.KeyValuePair<int, TaxiTabletUniversal.Core.ClientProtocol.Payload.AdvanceBookingResponse>> _AdvanceBookings = new();

    /// <summary>
    /// Holds every job index and booking number already checked for a sound. Nothing here clears
    /// the sets, so an item that leaves and comes back does not beep again while this instance
    /// lives.
    /// </summary>
    private readonly HashSet<int> _NotifiedCoverJobs = new();
    private readonly HashSet<int> _NotifiedAdvanceBookings = new();


    public CoverViewModel()
    {
        _MapContentViewModel = new TaxiTabletUniversal.Core.ViewModels.Elements.MapContentViewModel();
    }

    private TaxiTabletUniversal.Core.ViewModels.Elements.MapContentViewModel _MapContentViewModel;

    public TaxiTabletUniversal.Core.ViewModels.Elements.MapContentViewModel MapContentViewModel
    {
        get { return _MapContentViewModel; }
        set
        {
            _MapContentViewModel = value;
            this.RaisePropertyChanged(() => MapContentViewModel);
        }
    }
    public string PickupText => AppState.Language.Pickup;
    public string FromHereText => AppState.Language.from_here;
    public string AreaText => AppState.Language.Area + ": ";
    public string DestinationLabel => AppState.Language.Destination;
    public string FromPickupText => AppState.Language.from_pickup;
    public string RequestText => AppState.Language.Request;
    public string RequestTripText => AppState.Language.Request_trip;

    /// <summary>
    /// IsAdvanceBookingEnabled comes from the base class. When it is false, the advance list stays
    /// hidden even if its tab field is set.
    /// </summary>
    public bool IsAdvanceListVisible => IsAdvanceBookingEnabled && IsAdvanceListSelected;

    public bool ShowAdvancedBookings => IsAdvanceListVisible && IsEnoughDriverPointsForAdvancedBookingsAccess;

    /// <summary>
    /// With no minimum configured, access is always granted. Otherwise the points must reach the
    /// minimum: with a minimum of 50, a driver with 50 points passes and one with 49 does not.
    /// </summary>
    public bool IsEnoughDriverPointsForAdvancedBookingsAccess => !AppState.ConfigModules.VehicleSettings.CoverJobSettings.IsMinimumDriverPointsForAdvancedBookingsAccessPresent || AppState.Vehicle.DriverPoints >= AppState.ConfigModules.VehicleSettings.CoverJobSettings.MinimumDriverPointsForAdvancedBookingsAccess;

    public bool IsCondensedCoverJobLayout => AppState.ConfigModules.VehicleSettings.CoverJobSettings.IsCondensedCoverJobLayout;

    public bool IsNotCondensedCoverJobLayout => !IsCondensedCoverJobLayout;

    public bool IsCoverMapOrListVisible => !IsAdvanceListVisible;

    /// <summary>
    /// Setting true refreshes cover jobs and clears the two other tab fields directly, so their
    /// setters and refreshes do not run. Setting false only clears this field, which can leave all
    /// three tabs unselected. The unviewed cover flag is cleared only while this page is current
    /// and the cover area is showing.
    /// </summary>
    public bool IsCoverMapSelected
    {
        get { return _IsCoverMapSelected; }
        set
        {
            _IsCoverMapSelected = value;
            if (value)
            {
                RefreshCoverJobs();
                if (IsCoverViewModelVisible && IsCoverMapOrListVisible && IsUnviewedCoverjobAvailable)
                {
                    AppState.Jobs.IsUnviewedCoverJobAvailable = false;
                }
                _IsCoverListSelected = false;
                _IsAdvanceListSelected = false;
            }
            RaiseAllPropertiesChanged();
        }
    }

    private bool _IsCoverListSelected;
    public bool IsCoverListSelected
    {
        get { return _IsCoverListSelected; }
        set
        {
            _IsCoverListSelected = value;
            if (value)
            {
                RefreshCoverJobs();
                if (IsCoverViewModelVisible && IsCoverMapOrListVisible && IsUnviewedCoverjobAvailable)
                {
                    AppState.Jobs.IsUnviewedCoverJobAvailable = false;
                }
                _IsCoverMapSelected = false;
                _IsAdvanceListSelected = false;
            }
            RaiseAllPropertiesChanged();
        }
    }

    private bool _IsAdvanceListSelected;
    /// <summary>
    /// Unlike the cover tabs, this clears the unviewed advance flag without checking whether the
    /// page is current, and it refreshes only the advance bookings.
    /// </summary>
    public bool IsAdvanceListSelected
    {
        get { return _IsAdvanceListSelected; }
        set
        {
            _IsAdvanceListSelected = value;
            if (value)
            {
                RefreshAdvanceBookings();
                if (IsUnviewedAdvanceBookingAvailable)
                {
                    AppState.Jobs.IsUnviewedAdvanceBookingAvailable = false;
                }
                _IsCoverMapSelected = false;
                _IsCoverListSelected = false;
            }
            RaiseAllPropertiesChanged();
        }
    }

    /// <summary>
    /// Each tab button is highlighted only while its own tab field is true.
    /// </summary>
    public System.Drawing.Color ShowCoverMapButtonColor => IsCoverMapSelected ? Color_BrandBlue : Color_DefaultButton;

    public System.Drawing.Color ShowCoverListButtonColor => IsCoverListSelected ? Color_BrandBlue : Color_DefaultButton;

    public System.Drawing.Color ShowAdvanceListButtonColor => IsAdvanceListSelected ? Color_BrandBlue : Color_DefaultButton;


    /// <summary>
    /// Raising all properties makes every binding, the rating and the tab colours included, re-read
    /// after a new selection.
    /// </summary>
    public TaxiTabletUniversal.Core.ClientProtocol.Payload.CoverJobResponse SelectedCoverJob
    {
        get { return _SelectedCoverJob; }
        set
        {
            _SelectedCoverJob = value;
            RaiseAllPropertiesChanged();
        }
    }



    public TaxiTabletUniversal.Core.ClientProtocol.Payload.AdvanceBookingResponse SelectedAdvanceBooking
    {
        get { return _SelectedAdvanceBooking; }
        set
        {
            _SelectedAdvanceBooking = value;
            RaiseAllPropertiesChanged();
        }
    }




    /// <summary>
    /// Static event, so a call to SetSelectedCoverView reaches every instance that has run Prepare
    /// and not yet ViewDestroy. The sender is always null.
    /// </summary>
    private static event EventHandler<TaxiTabletUniversal.Core.ClientProtocol.Payload.CoverJobResponse> CoverJobSelected;
    public static void SetSelectedCoverView(TaxiTabletUniversal.Core.ClientProtocol.Payload.CoverJobResponse coverJob)
    {
        CoverJobSelected?.Invoke(null, coverJob);
    }

    private bool _IsCoverListExpanded;
    /// <summary>
    /// Raises the collapsed property as well, because that property is only the negation of this
    /// one.
    /// </summary>
    public bool IsCoverListExpanded
    {
        get { return _IsCoverListExpanded; }
        set
        {
            _IsCoverListExpanded = value;
            this.RaisePropertyChanged(() => IsCoverListExpanded);
            this.RaisePropertyChanged(() => IsCoverListCollapsed);
        }
    }

    public bool IsCoverListCollapsed => !IsCoverListExpanded;

    private bool _IsSelectionEnabled;
    /// <summary>
    /// Turned off by the job and booking change handlers and turned back on by a delayed background
    /// task.
    /// </summary>
    public bool IsSelectionEnabled
    {
        get { return _IsSelectionEnabled; }
        set
        {
            _IsSelectionEnabled = value;
            RaiseAllPropertiesChanged();
        }
    }

    /// <summary>
    /// When advance booking is enabled, these two flags are opposites. When it is disabled, both
    /// are false.
    /// </summary>
    public bool IsShowAdvanceBookingsButtonVisible => IsAdvanceBookingEnabled && !IsAdvanceListSelected;

    public bool IsShowCoverBookingsButtonVisible => IsAdvanceBookingEnabled && IsAdvanceListSelected;


    /// <summary>
    /// The cover tab is highlighted while the advance list is not selected, and the advance tab
    /// while it is.
    /// </summary>
    public System.Drawing.Color CoverTabButtonColor => IsShowAdvanceBookingsButtonVisible ? Color_BrandBlue : Color_DefaultButton;

    public System.Drawing.Color AdvanceBookingsTabButtonColor => IsShowCoverBookingsButtonVisible ? Color_BrandBlue : Color_DefaultButton;


    /// <summary>
    /// Whole collections are replaced, not changed in place. The setter raises the empty-list text,
    /// its visibility and the header count because all three depend on this collection.
    /// </summary>
    public System.Collections.ObjectModel.ObservableCollection<System.Collections.Generic.KeyValuePair<int, TaxiTabletUniversal.Core.ClientProtocol.Payload.CoverJobResponse>> CoverJobs
    {
        get => _CoverJobs;
        set
        {
            _CoverJobs = value;
            this.RaisePropertyChanged(() => CoverJobs);
            this.RaisePropertyChanged(() => NoCoverJobsText);
            this.RaisePropertyChanged(() => IsNoCoverJobTextVisible);
            this.RaisePropertyChanged(() => CoverHeaderText);
        }
    }

    /// <summary>
    /// Raises only the collection and its header. NoCoverJobsText is raised by the other setters
    /// that call RaiseAllPropertiesChanged.
    /// </summary>
    public System.Collections.ObjectModel.ObservableCollection<System.Collections.Generic.KeyValuePair<int, TaxiTabletUniversal.Core.ClientProtocol.Payload.AdvanceBookingResponse>> AdvanceBookings
    {
        get => _AdvanceBookings;
        set
        {
            _AdvanceBookings = value;
            this.RaisePropertyChanged(() => AdvanceBookings);
            this.RaisePropertyChanged(() => AdvanceBookingsHeaderText);
        }
    }

    public string MapText => AppState.Language.Map;
    public string ListText => AppState.Language.List;
    public string AdvanceText => AppState.Language.Advance;
    /// <summary>
    /// CoverJobCount comes from the base class and may differ from CoverJobs.Count, for example
    /// when the list is emptied because manual cover is not allowed.
    /// </summary>
    public string CoverHeaderText => $"{AppState.Language.Cover_Jobs} ({CoverJobCount})";

    public string AdvanceBookingsHeaderText => $"{AppState.Language.Advance_Bookings} ({AdvanceBookings.Count})";
    public string CoverButtonText => $"{AppState.Language.Cover_Jobs} ({CoverJobCount})";

    /// <summary>
    /// Reads the job-state array directly, so it can differ from AdvanceBookingsHeaderText when
    /// RefreshAdvanceBookings has returned early and left an older collection.
    /// </summary>
    public string AdvanceBookingsButtonText => $"{AppState.Language.Advance_Bookings} ({AppState.Jobs.OrderedAdvanceBookings.Length})";


    /// <summary>
    /// An empty string means the list itself is shown instead of a message.
    /// </summary>
    public bool IsNoCoverJobTextVisible => !string.IsNullOrEmpty(NoCoverJobsText);

    /// <summary>
    /// The first rule that matches decides the text. The advance side checks driver points first
    /// and then whether the list is empty. On the cover side, an allowed manual cover gives text
    /// only for an empty list. Otherwise the reasons are checked in order: onboard limit, an
    /// unfinished job, dispatch not permitted, lost GPS, then plot privilege. So when manual cover
    /// is not allowed, the text is never empty.
    /// </summary>
    public string NoCoverJobsText
    {
        get
        {
            if (IsAdvanceListVisible)
            {
                if (!IsEnoughDriverPointsForAdvancedBookingsAccess)
                {
                    return AppState.Language.You_do_not_have_enough_driver_points_to_view_Advance_Bookings_list;
                }

                return AdvanceBookings.Count == 0
                    ? AppState.Language.No_advance_bookings_are_presently_available
                    : "";
            }

            if (AppState.Jobs.IsManualCoverAllowed)
            {
                return CoverJobs.Count == 0
                    ? AppState.Language.No_trips_are_presently_available_for_request
                    : "";
            }

            if (AppState.Jobs.IsOnboardJobLimitReached)
            {
                return AppState.Language.Trip_Onboard_Unable_to_request_trips;
            }

            if (AppState.Jobs.IsOnJob && !AppState.Jobs.IsCoverPermittedForAllOnboardJobs)
            {
                return "The current trip must be completed before requesting a job";
            }

            if (!AppState.Vehicle.IsDispatchWorkPermitted)
            {
                return "Dispatch work not permitted at this time";
            }

            // The GPS override makes a missing GPS fix acceptable; this matches the check in
            // AdvanceBookingRequestCommand.
            if (!AppState.Location.IsGpsValid && !AppState.Vehicle.IsGpsLostAreaOverride)
            {
                return AppState.Language.No_GPS_Signal;
            }

            // Any privilege not listed, including a normal one, falls through to the on-duty
            // message.
            switch (AppState.Vehicle.CurrentPlotPrivilege)
            {
                case TaxiTabletUniversal.Core.PlotPrivilegeType.GpsDisconnected:
                    return AppState.Language.GPS_Disconnected_Unable_to_request_trips;
                case TaxiTabletUniversal.Core.PlotPrivilegeType.OnPenalty:
                    return AppState.Language.On_Penalty_Unable_to_request_trips;
                case TaxiTabletUniversal.Core.PlotPrivilegeType.UnavailableOnJob:
#pragma warning disable CS0618 // Type or member is obsolete
                case TaxiTabletUniversal.Core.PlotPrivilegeType.SoonToClearPlot:
#pragma warning restore CS0618 // Type or member is obsolete
                    return AppState.Language.Trip_Onboard_Unable_to_request_trips;
                default:
                    return AppState.Language.You_must_go_On_Duty_to_view_available_trips;
            }
        }
    }

    private bool _CoverJobConfirmationVisible;
    public bool IsCoverJobConfirmationVisible
    {
        get => _CoverJobConfirmationVisible;
        set
        {
            _CoverJobConfirmationVisible = value;
            this.RaisePropertyChanged(() => IsCoverJobConfirmationVisible);
        }
    }

    private bool _IsAdvanceBookingConfirmationVisible;
    public bool IsAdvanceBookingConfirmationVisible
    {
        get => _IsAdvanceBookingConfirmationVisible;
        set
        {
            _IsAdvanceBookingConfirmationVisible = value;
            this.RaisePropertyChanged(() => IsAdvanceBookingConfirmationVisible);
        }
    }

    /// <summary>
    /// Maps a rating from 0 to 10 onto five star icons. Star i compares the count with 2i+1: above
    /// gives full, equal gives half, below gives empty. For 7, stars 0 to 2 are full (1, 3, 5),
    /// star 3 is half (7) and star 4 is empty (9). A count of 10 fills all five, and a null job
    /// counts as 0.
    /// </summary>
    private string[] CustomerRating
    {
        get
        {
            int count = SelectedCoverJob?.CustomerRating ?? 0;
            string[] ratingStars = new string[5];
            for (int i = 0; i < 5; i++)
            {
                var currentIndex = (i * 2) + 1;
                if (count > currentIndex)
                {
                    ratingStars[i] = "res:gold_star_full";
                    continue;
                }

                if (count == currentIndex)
                {
                    ratingStars[i] = "res:gold_star_half";
                }
                else
                {
                    ratingStars[i] = "res:gold_star_empty";
                }
            }

            return ratingStars;
        }
    }

    /// <summary>
    /// Compares the runtime type, so a derived class counts as visible only when the navigation
    /// state holds that derived type.
    /// </summary>
    public bool IsCoverViewModelVisible => AppState.PageNav.CurrentViewModelType == GetType();

    /// <summary>
    /// Subscribes the handlers that ViewDestroy removes, and starts each appearance with both
    /// confirmation dialogs hidden.
    /// </summary>
    public override void Prepare()
    {
        base.Prepare();
        CoverJobSelected += CoverViewModel_CoverJobSelected;
        AppState.Vehicle.DriverPointsChanged += VehicleState_DriverPointsChanged;
        _CoverJobConfirmationVisible = false;
        IsCoverJobConfirmationVisible = false;
        IsAdvanceBookingConfirmationVisible = false;
    }

    /// <summary>
    /// Goes through the setters so the chosen tab refreshes and clears the others. Any other value
    /// leaves the current selection, which is the map by default.
    /// </summary>
    public override void Prepare(CoverViewDisplayType parameter)
    {
        switch (parameter)
        {
            case CoverViewDisplayType.CoverMap:
                IsCoverMapSelected = true;
                break;
            case CoverViewDisplayType.CoverList:
                IsCoverListSelected = true;
                break;
            case CoverViewDisplayType.AdvanceBooking:
                IsAdvanceListSelected = true;
                break;
        }
    }

    /// <summary>
    /// The view is on screen now, so the unviewed flag for the side being shown is cleared without
    /// the visibility checks the setters use. Both lists are rebuilt so the tab counts are current.
    /// </summary>
    public override void ViewAppeared()
    {
        base.ViewAppeared();
        if (IsAdvanceListSelected)
        {
            AppState.Jobs.IsUnviewedAdvanceBookingAvailable = false;
        }
        else
        {
            AppState.Jobs.IsUnviewedCoverJobAvailable = false;
        }

        RefreshCoverJobs();
        RefreshAdvanceBookings();
        RaiseAllPropertiesChanged();
    }

    /// <summary>
    /// Without these removals, the static event would keep this instance reachable and keep
    /// delivering selections to it after the view is gone.
    /// </summary>
    public override void ViewDestroy(bool viewFinishing = true)
    {
        base.ViewDestroy(viewFinishing);
        CoverJobSelected -= CoverViewModel_CoverJobSelected;
        AppState.Vehicle.DriverPointsChanged -= VehicleState_DriverPointsChanged;
    }

    /// <summary>
    /// A null job only hides the confirmation and keeps the previous SelectedCoverJob.
    /// </summary>
    private void CoverViewModel_CoverJobSelected(object sender, TaxiTabletUniversal.Core.ClientProtocol.Payload.CoverJobResponse coverJob)
    {
        if (coverJob != null)
        {
            SelectedCoverJob = coverJob;
            IsCoverJobConfirmationVisible = true;
        }
        else
        {
            IsCoverJobConfirmationVisible = false;
        }
    }

    /// <summary>
    /// Rebuilds both lists after the base handling so that they follow the new vehicle status.
    /// </summary>
    protected override void VehicleState_VehicleStatusChanged(object sender, TaxiTabletUniversal.Core.ClientProtocol.VehicleStatusFlag vehicleStatus)
    {
        base.VehicleState_VehicleStatusChanged(sender, vehicleStatus);
        RefreshCoverJobs();
        RefreshAdvanceBookings();
    }

    /// <summary>
    /// Driver points only affect the access check, so only the properties that depend on it are
    /// raised.
    /// </summary>
    private void VehicleState_DriverPointsChanged(object sender, int e)
    {
        this.RaisePropertyChanged(() => ShowAdvancedBookings);
        this.RaisePropertyChanged(() => NoCoverJobsText);
        this.RaisePropertyChanged(() => IsNoCoverJobTextVisible);
    }

    /// <summary>
    /// Turns selection off, clears the unviewed flag if the list is in view, checks for new
    /// indexes, maybe plays a sound, rebuilds the list, then turns selection back on after a delay.
    /// </summary>
    protected override void JobState_VisibleCoverJobsChanged(object sender, ClientProtocol.Payload.CoverJobResponse[] manualCoverJobs)
    {
        base.JobState_VisibleCoverJobsChanged(sender, manualCoverJobs);

        IsSelectionEnabled = false;
        if (IsCoverViewModelVisible && IsCoverMapOrListVisible && IsUnviewedCoverjobAvailable)
        {
            AppState.Jobs.IsUnviewedCoverJobAvailable = false;
        }

        var isNew = false;

        // HashSet.Add returns true only for an index not yet recorded. With {3, 5} recorded and
        // incoming 5 and 7, Add(5) is false and Add(7) is true, so isNew becomes true and 7 is
        // recorded. Several new jobs still give a single sound.
        foreach (var coverJob in manualCoverJobs)
        {
            isNew |= _NotifiedCoverJobs.Add(coverJob.JobIndex);
        }

        if (IsCoverViewModelVisible && isNew && IsCoverMapOrListVisible && AppState.Jobs.IsManualCoverAllowed && AppState.Vehicle.BeepOnNewCoverJobAndAdvanceBooking)
        {
            AppState.Devices.PlayMessageSound();
        }

        RefreshCoverJobs();
        // The task is fire-and-forget and sets the flag from a pool thread. Earlier delays are not
        // cancelled, so after two updates half a second apart, selection comes back one second
        // after the first.
        _ = Task.Run(async () =>
        {
            await Task.Delay(1000);
            IsSelectionEnabled = true;
        });
    }


    /// <summary>
    /// Refreshes before checking, so newness is judged on the rebuilt local collection, not on
    /// event data. If advance booking is disabled, the refresh returns early and the old collection
    /// is checked.
    /// </summary>
    protected override void JobState_AdvanceBookingsChanged(object sender, EventArgs e)
    {
        base.JobState_AdvanceBookingsChanged(sender, e);
        IsSelectionEnabled = false;
        if (IsCoverViewModelVisible && IsUnviewedAdvanceBookingAvailable && IsAdvanceListSelected)
        {
            AppState.Jobs.IsUnviewedAdvanceBookingAvailable = false;
        }

        RefreshAdvanceBookings();

        var isNew = false;
        foreach (var advanceBooking in AdvanceBookings)
        {
            isNew |= _NotifiedAdvanceBookings.Add(advanceBooking.Value.BookingNumber);
        }

        // A sound needs the advance tab to be selected and enough driver points, so a driver
        // without access is never signalled.
        if (IsCoverViewModelVisible && isNew && IsAdvanceListSelected && IsEnoughDriverPointsForAdvancedBookingsAccess && AppState.Vehicle.BeepOnNewCoverJobAndAdvanceBooking)
        {
            AppState.Devices.PlayMessageSound();
        }

        _ = Task.Run(async () =>
        {
            await Task.Delay(1000);
            IsSelectionEnabled = true;
        });
    }

    /// <summary>
    /// Left opens stats and right returns home; any other direction is ignored.
    /// </summary>
    public override void VehicleState_SwipeDetected(object sender, TaxiTabletUniversal.Core.TouchScreenSwipeDirection direction)
    {
        switch (direction)
        {
            case TaxiTabletUniversal.Core.TouchScreenSwipeDirection.Left:
                NavigateStatsCommand.Execute(null);
                break;

            case TaxiTabletUniversal.Core.TouchScreenSwipeDirection.Right:
                NavigateHomeCommand.Execute(null);
                break;
        }
    }

    /// <summary>
    /// Gates on the base IsManualCoverAllowed property and numbers jobs from 1 in the order of
    /// VisibleCoverJobs, so the second job gets key 2. When manual cover is not allowed, the list
    /// is emptied.
    /// </summary>
    private void RefreshCoverJobs()
    {
        CoverJobs = IsManualCoverAllowed
            ? new System.Collections.ObjectModel.ObservableCollection<System.Collections.Generic.KeyValuePair<int, TaxiTabletUniversal.Core.ClientProtocol.Payload.CoverJobResponse>>(
                AppState.Jobs.VisibleCoverJobs.Select(static (value, index) => new System.Collections.Generic.KeyValuePair<int, TaxiTabletUniversal.Core.ClientProtocol.Payload.CoverJobResponse>(index + 1, value)))
            : new System.Collections.ObjectModel.ObservableCollection<System.Collections.Generic.KeyValuePair<int, TaxiTabletUniversal.Core.ClientProtocol.Payload.CoverJobResponse>>();
    }

    /// <summary>
    /// When the feature is disabled, the previous collection is kept as it is rather than cleared.
    /// </summary>
    private void RefreshAdvanceBookings()
    {
        if (!IsAdvanceBookingEnabled)
        {
            return;
        }

        // Keys are display numbers starting at 1 in the order of OrderedAdvanceBookings; requests
        // use the booking number held in the value.
        AdvanceBookings = new System.Collections.ObjectModel.ObservableCollection<System.Collections.Generic.KeyValuePair<int, TaxiTabletUniversal.Core.ClientProtocol.Payload.AdvanceBookingResponse>>(
            AppState.Jobs.OrderedAdvanceBookings.Select(static (value, index) => new System.Collections.Generic.KeyValuePair<int, TaxiTabletUniversal.Core.ClientProtocol.Payload.AdvanceBookingResponse>(index + 1, value)));
    }

    /// <summary>
    /// Each read of a command property builds a new MvxCommand instance.
    /// </summary>
    public System.Windows.Input.ICommand ShowCoverMapCommand => new MvvmCross.Commands.MvxCommand(() => IsCoverMapSelected = true);
    public System.Windows.Input.ICommand ShowCoverListCommand => new MvvmCross.Commands.MvxCommand(() => IsCoverListSelected = true);
    public System.Windows.Input.ICommand ShowAdvanceListCommand => new MvvmCross.Commands.MvxCommand(() => IsAdvanceListSelected = true);

    /// <summary>
    /// The parameter is one list entry: the key is the display number and the value is the job.
    /// When manual cover is not allowed, the tap does nothing. The bypass setting sends the request
    /// at once; otherwise the request waits for CoverJobRequestConfirmCommand.
    /// </summary>
    public System.Windows.Input.ICommand CoverJobRequestCommand => new MvvmCross.Commands.MvxCommand<System.Collections.Generic.KeyValuePair<int, TaxiTabletUniversal.Core.ClientProtocol.Payload.CoverJobResponse>>(
        requestedCoverJob =>
            {
                if (AppState.Jobs.IsManualCoverAllowed)
                {
                    SelectedCoverJob = requestedCoverJob.Value;
                    if (AppState.CityFleetSettings.BypassCoverJobConfirmDialog)
                    {
                        IsCoverJobConfirmationVisible = false;
                        AppState.Jobs.RequestManualCoverJob(SelectedCoverJob.JobIndex);
                    }
                    else
                    {
                        IsCoverJobConfirmationVisible = true;
                    }
                }
            });

    /// <summary>
    /// Requires the same dispatch and GPS conditions that NoCoverJobsText reports on, and shares
    /// the cover-job bypass setting. When the conditions fail, the tap is dropped silently.
    /// </summary>
    public System.Windows.Input.ICommand AdvanceBookingRequestCommand => new MvvmCross.Commands.MvxCommand<System.Collections.Generic.KeyValuePair<int, TaxiTabletUniversal.Core.ClientProtocol.Payload.AdvanceBookingResponse>>(
        requestedAdvanceBooking =>
            {
                if (AppState.Vehicle.IsDispatchWorkPermitted && (AppState.Location.IsGpsValid || AppState.Vehicle.IsGpsLostAreaOverride))
                {
                    if (AppState.CityFleetSettings.BypassCoverJobConfirmDialog)
                    {
                        SelectedAdvanceBooking = requestedAdvanceBooking.Value;
                        IsAdvanceBookingConfirmationVisible = false;
                        AppState.CommsUdp.SendAdvanceBookingRequest(SelectedAdvanceBooking.BookingNumber);
                    }
                    else
                    {
                        SelectedAdvanceBooking = requestedAdvanceBooking.Value;
                        IsAdvanceBookingConfirmationVisible = true;
                    }
                }
            });

    /// <summary>
    /// Sends whichever job was stored last, either by CoverJobRequestCommand or by the static
    /// selection event.
    /// </summary>
    public System.Windows.Input.ICommand CoverJobRequestConfirmCommand => new MvvmCross.Commands.MvxCommand(() =>
        {
            IsCoverJobConfirmationVisible = false;
            AppState.Jobs.RequestManualCoverJob(SelectedCoverJob.JobIndex);
        });

    public System.Windows.Input.ICommand AdvanceBookingRequestConfirmCommand => new MvvmCross.Commands.MvxCommand(() =>
        {
            IsAdvanceBookingConfirmationVisible = false;
            // Sends the booking stored by AdvanceBookingRequestCommand; before any selection, that
            // is the empty default object.
            AppState.CommsUdp.SendAdvanceBookingRequest(SelectedAdvanceBooking.BookingNumber);
        });

    /// <summary>
    /// Hides both dialogs at once because only one of them can have been opened; both selections
    /// are kept.
    /// </summary>
    public System.Windows.Input.ICommand RequestCancelCommand => new MvvmCross.Commands.MvxCommand(() =>
        {
            IsCoverJobConfirmationVisible = false;
            IsAdvanceBookingConfirmationVisible = false;
        });
}
