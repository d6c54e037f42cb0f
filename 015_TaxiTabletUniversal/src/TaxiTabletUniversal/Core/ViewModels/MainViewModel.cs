/*
 * Keeps the shell that frames the app's pages up to date: title text, visibility of the back,
 * logo, logoff and audio buttons, the fare readout, auto-center state, roof light control, call
 * controls, the queue "cars in front" strip and an admin memory readout. Events from AppState for
 * page changes, vehicle status, jobs, messages, meter, devices and VoIP reach handlers here. Those
 * handlers recompute the bindable properties and raise change notifications, sometimes for all
 * properties at once. AppState subscriptions are made in Prepare and removed in ViewDestroy, while
 * the internet-connection handler and the auto-center timer last from the constructor to Dispose.
 * Roof light disconnection is tracked by a flag plus pending-notification and
 * pending-acknowledgement flags, so a disconnect can be shown later when the view reappears and
 * does not stack repeated alerts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.State;
using static TaxiTabletUniversal.Core.State.SoftMeter;
using Newtonsoft.Json;
using System.Timers;
using System.Windows.Input;

using TaxiTabletUniversal.Shared;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Interfaces;
using TaxiTabletUniversal.Plugins;
using System.Drawing;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ViewModels.BELBENIA;


#nullable enable

namespace TaxiTabletUniversal.Core.ViewModels
{
	public partial class MainViewModel : BaseContainerViewModel, IDisposable
	{
		/// <summary>
		/// Backing fields for bindable visibility flags; they are written through their property
		/// setters so a change notification always follows.
		/// </summary>
		private bool _IsScreenOff;
		private bool _IsBackButtonVisible;
		private bool _IsLogoVisible;
		private bool _IsStatusTextVisible;
		private bool _IsFastestFingerOfferVisible;
		private bool _IsFastestFingerLostVisible;
		private bool _IsLogoffButtonVisible;
		private bool _IsAudioToggleVisible;
		private bool _IsCallControlsVisible;
		/// <summary>
		/// Set from each VoIP update; true only while a call is active behind a hidden dialog.
		/// </summary>
		private bool _ShowHiddenCallControlIndicator;
		/// <summary>
		/// Flipped by ToggleConditionsVisibility; it drives both CarsInFrontHelpText and whether
		/// queued cars show their job conditions.
		/// </summary>
		private bool _ShowQueueConditions;

		private bool _IsLargeMapVisible;
		private bool _IsSmallMapVisible;

		private bool _IsAutoCenterOn;

		private bool _ShowAutoCenterText;
		/// <summary>
		/// Hides the auto-center text 2 seconds after it is shown; created in the constructor and
		/// disposed in Dispose.
		/// </summary>
		private readonly PCLTimer _HideShowAutoCenterText;

		/// <summary>
		/// Set when a disconnect alert was held back because a metered trip was running with the
		/// meter not maximized. ViewAppeared delivers it, and a reconnection clears it.
		/// </summary>
		private bool _IsPendingRoofLightDisconnectedNotification;
		/// <summary>
		/// True from the moment a disconnect alert is shown until its Acknowledge callback clears
		/// it, so repeated triggers do not stack alerts.
		/// </summary>
		private bool _IsPendingRoofLightDisconnectedAcknowledgement;
		public String MapErrorText { get; set; } = "";

		/// <summary>
		/// Starts true so the first status report from Prepare cannot count as a
		/// connected-to-disconnected change and raise an alert.
		/// </summary>
		public bool IsRoofLightDisconnected { get; private set; } = true;

		/// <summary>
		/// MinValue lets the very first roof light tap pass the two-second spacing check.
		/// </summary>
		private DateTime _LastRoofLightToggleTimeUTC = DateTime.MinValue;

		/// <summary>
		/// Remembers the last past-job parameter so SetTitle calls without parameters, such as from
		/// status or job changes, still title the past-job page with its trip number.
		/// </summary>
		private JobParameter _LastViewedPastJob = new JobParameter(-1, 0, false);

		private string _TitleText = "";
		private string _SubTitleText = "";
		private string _FareText = "";

		/// <summary>
		/// Pages whose exact type shows the back button; checked in the page-changed handler.
		/// </summary>
		private readonly HashSet<Type> _BackButtonPageTypes = [typeof(PlotViewModel),
                                                              typeof(CoverViewModel),
                                                              typeof(JobViewModel),
                                                              typeof(JobHistoryViewModel),
                                                              typeof(MessageHistoryViewModel),
                                                              typeof(StatsViewModel),

                                                              typeof(SettingsViewModel)];

		/// <summary>
		/// Pages whose exact type shows the vehicle status text.
		/// </summary>
		private readonly HashSet<Type> _StatusTextPageTypes = [typeof(HomeViewModel),
                                                              typeof(JobViewModel),
                                                              typeof(PlotViewModel),
                                                              typeof(CoverViewModel),
                                                              typeof(StatsViewModel),
                                                              typeof(JobHistoryViewModel),
                                                              typeof(MessageHistoryViewModel)];

		/// <summary>
		/// Pages that may show the audio toggle; the page-changed handler also requires passenger
		/// announcements to be enabled and a payment terminal to be connected.
		/// </summary>
		private readonly HashSet<Type> _AudioButtonPages = [typeof(JobViewModel),
                                                           typeof(PriceOnCompletionViewModel),
                                                           typeof(PaymentViewModel),
                                                           typeof(SettingsViewModel)];


		/// <summary>
		/// Snapshot of the previous VoIP update, compared with each new one to detect the moment a
		/// call becomes InCall.
		/// </summary>
		private CurrentCallState lastVoipState = new CurrentCallState();

		/// <summary>
		/// Static so code without a reference to this view model can raise them through the Invoke
		/// methods below; the sender is always null. Instances subscribe in Prepare and unsubscribe
		/// in ViewDestroy.
		/// </summary>
		private static event EventHandler<bool> ScreenOffChanged;
		private static event EventHandler<bool> DispatchRingLost;
		/// <summary>
		/// Passing true shows the fastest-finger-lost view and false hides it, in every subscribed
		/// instance.
		/// </summary>
		public static void InvokeDispatchRingLost(bool showLostDialog)
		{
			DispatchRingLost?.Invoke(null, showLostDialog);
		}

		public static void InvokeScreenOffChanged(bool isScreenOff)
		{
			ScreenOffChanged?.Invoke(null, isScreenOff);
		}

		/// <summary>
		/// Both maximized flags are false while the meter is minimized; otherwise the fleet's meter
		/// layout picks which one is true, so each layout binds its own view.
		/// </summary>
		public bool IsSoftMeterMaximized => AppState.SoftMeter.Visibility == SoftMeter.SoftMeterVisibility.Maximized;
		public bool IsMaximizeSoftmeter => IsSoftMeterMaximized && AppState.CityFleetSettings.SoftMeterLayout == SoftMeterLayoutType.Standard;
		public bool IsMaximizeIvtSoftmeter => IsSoftMeterMaximized && AppState.CityFleetSettings.SoftMeterLayout == SoftMeterLayoutType.Ivt;

		/// <summary>
		/// The label names the action the toggle will take: it reads "show" while minimized and
		/// "hide" otherwise, using fare-calculator wording when the fleet setting asks for it.
		/// </summary>
		public string MinimizeMeterText
		{
			get
			{
				if (AppState.SoftMeter.Visibility == SoftMeter.SoftMeterVisibility.Minimized)
				{
					if (AppState.CityFleetSettings.UseFareCalculatorNaming)
					{
						return AppState.Language.Show_Fare_Calc;
					}
					return AppState.Language.Show_Meter;
				}
				else
				{
					if (AppState.CityFleetSettings.UseFareCalculatorNaming)
					{
						return AppState.Language.Hide_Fare_Calc;
					}
					return AppState.Language.Hide_Meter;
				}
			}
		}

		public string AdminLogOffText
		{
			get
			{
				return AppState.Language.Admin_Log_Off;
			}
		}

		private string _MemoryText = "";
		/// <summary>
		/// Written from the background memory watcher loop as well as when it is cleared.
		/// </summary>
		public string MemoryText
		{
			get
			{
				return _MemoryText;
			}
			set
			{
				_MemoryText = value;
				RaisePropertyChanged(() => MemoryText);
			}
		}

		public string LogOffText
		{
			get
			{
				return AppState.Language.Log_Off;
			}
		}

		public bool IsScreenOff
		{
			get
			{
				return _IsScreenOff;
			}
			set
			{
				_IsScreenOff = value;
				RaisePropertyChanged(() => IsScreenOff);
			}
		}

		public bool IsBackButtonVisible
		{
			get
			{
				return _IsBackButtonVisible;
			}
			set
			{
				_IsBackButtonVisible = value;
				RaisePropertyChanged(() => IsBackButtonVisible);
			}
		}

		public bool IsLogoVisible
		{
			get
			{
				return _IsLogoVisible;
			}
			set
			{
				_IsLogoVisible = value;
				RaisePropertyChanged(() => IsLogoVisible);
			}
		}

		public bool IsStatusTextVisible
		{
			get
			{
				return _IsStatusTextVisible;
			}
			set
			{
				_IsStatusTextVisible = value;
				RaisePropertyChanged(() => IsStatusTextVisible);
			}
		}

		public bool IsJobOfferVisible
		{
			get
			{
				return AppState.Jobs.IsOnJobOffer();
			}
		}

		public bool IsMessageVisible
		{
			get
			{
				return AppState.Messages.IsMessageVisible;
			}
		}

		public bool IsPassengerTipViewVisible
		{
			get
			{
				return AppState.Jobs.IsPassengerTipViewVisible;
			}
		}

		/// <summary>
		/// Raises only on a real change, because VoIP updates can repeat the same dialog
		/// visibility.
		/// </summary>
		public bool IsCallControlsVisible
		{
			get
			{
				return _IsCallControlsVisible;
			}
			set
			{
				if (_IsCallControlsVisible != value)
				{
					_IsCallControlsVisible = value;
					RaisePropertyChanged(() => IsCallControlsVisible);
				}
			}
		}

		/// <summary>
		/// The top menu is tinted with the confirm colour only while the hidden-call indicator is
		/// on; otherwise it is transparent.
		/// </summary>
		public Color TopMenuBackgroundColor
		{
			get
			{
				if (!ShowHiddenCallControlIndicator)
				{
					return Color.Transparent;
				}
				return Color_Confirm;
			}
		}

		public bool ShowHiddenCallControlIndicator
		{
			get
			{
				return _ShowHiddenCallControlIndicator;
			}
			// Also raises TopMenuBackgroundColor because that colour is derived from this flag.
			private set
			{
				if (_ShowHiddenCallControlIndicator != value)
				{
					_ShowHiddenCallControlIndicator = value;
					RaisePropertyChanged(() => ShowHiddenCallControlIndicator);
					RaisePropertyChanged(nameof(TopMenuBackgroundColor));
				}
			}
		}

		public bool IsFastestFingerOfferVisible
		{
			get
			{
				return _IsFastestFingerOfferVisible;
			}
			set
			{
				_IsFastestFingerOfferVisible = value;
				RaisePropertyChanged(() => IsFastestFingerOfferVisible);
			}
		}

		public bool IsFastestFingerLostVisible
		{
			get
			{
				return _IsFastestFingerLostVisible;
			}
			set
			{
				_IsFastestFingerLostVisible = value;
				RaisePropertyChanged(() => IsFastestFingerLostVisible);
			}
		}

		public bool IsLogoffButtonVisible
		{
			get
			{
				// We don't allow logoff if in NoManualLogon mode (autologon only) unless Admin
				return _IsLogoffButtonVisible && (!AppState.ConfigModules.VehicleSettings.DriverLogonSettings.NoManualLogon || IsAdmin);
			}
			set
			{
				_IsLogoffButtonVisible = value;
				RaisePropertyChanged(() => IsLogoffButtonVisible);
			}
		}

		public bool IsAudioToggleVisible
		{
			get
			{
				return _IsAudioToggleVisible;
			}
			set
			{
				_IsAudioToggleVisible = value;
				RaisePropertyChanged(() => IsAudioToggleVisible);
			}
		}

		/// <summary>
		/// Derived, so the status, connection and disconnect handlers raise it explicitly whenever
		/// login state or device connection changes.
		/// </summary>
		public bool IsRoofLightControlVisible
		{
			get
			{
				// With no driver-togglable device, the control still appears while an LORRIRIA BLE 8035
				// is configured but disconnected, so the driver can tap it to see the alert.
				return IsLoggedOn && (AppState.Devices.ConnectedRoofLightControlDevices.Any(x => x.DriverToggleEnabled) || (IsRoofLightDisconnected && AppState.Devices.IsLorririaBle8035Configured));

			}
		}

		/// <summary>
		/// Read straight from vehicle state; the auto roof light and connection handlers raise
		/// these three together.
		/// </summary>
		public bool IsRoofLightAvailable => AppState.Vehicle.IsRoofLightAvailable;
		public bool IsRoofLightOn => AppState.Vehicle.IsRoofLightOn;
		public bool IsRoofLightOff => !AppState.Vehicle.IsRoofLightOn;

		/// <summary>
		/// Raised on the main thread whenever the internet connection changes.
		/// </summary>
		public string VehicleStatusText
		{
			get
			{
				return AppState.Vehicle.VehicleStatusString;
			}
		}

		public string TitleText
		{
			get
			{
				return _TitleText;
			}
			set
			{
				_TitleText = value;
				RaisePropertyChanged(() => TitleText);
			}
		}

		public string SubTitleText
		{
			get
			{
				return _SubTitleText;
			}
			set
			{
				_SubTitleText = value;
				RaisePropertyChanged(() => SubTitleText);
			}
		}

		public bool IsLargeMapVisible
		{
			get
			{
				return _IsLargeMapVisible;
			}
			set
			{
				_IsLargeMapVisible = value;
				RaisePropertyChanged(() => IsLargeMapVisible);
			}
		}

		public bool IsSmallMapVisible
		{
			get
			{
				return _IsSmallMapVisible;
			}
			set
			{
				_IsSmallMapVisible = value;
				RaisePropertyChanged(() => IsSmallMapVisible);
			}
		}

		private bool _IsAutoCenterSelected = true;
		/// <summary>
		/// Holds the driver's choice; setting it forces IsAutoCenterOn to match, which briefly
		/// shows the on/off text. SwitchAutoCenterOffQuietly turns auto-center off without changing
		/// this choice.
		/// </summary>
		public bool IsAutoCenterSelected
		{
			get => _IsAutoCenterSelected;
			set
			{
				_IsAutoCenterSelected = value;
				IsAutoCenterOn = value;
			}
		}

		/// <summary>
		/// Every set, even to the same value, raises the dependent properties and shows the on/off
		/// text again.
		/// </summary>
		public bool IsAutoCenterOn
		{
			get
			{
				return _IsAutoCenterOn;
			}
			set
			{
				_IsAutoCenterOn = value;
				RaisePropertyChanged(() => IsAutoCenterOn);
				RaisePropertyChanged(() => IsAutoCenterOff);
				RaisePropertyChanged(() => AutoCenterText);
				ShowAutoCenterText = true;
			}
		}

		public bool IsAutoCenterOff
		{
			get
			{
				return !IsAutoCenterOn;
			}
		}

		public string AutoCenterText
		{
			get
			{
				if (IsAutoCenterOn)
				{
					return AppState.Language.Auto_Center_Switched_On;
				}
				return AppState.Language.Auto_Center_Switched_Off;
			}
		}

		/// <summary>
		/// Setting true restarts the hide timer, so toggles made less than 2 seconds apart keep the
		/// text up until 2 seconds after the last one. The timer callback then sets it false.
		/// </summary>
		public bool ShowAutoCenterText
		{
			get
			{
				return _ShowAutoCenterText;
			}
			set
			{
				_ShowAutoCenterText = value;
				if (value)
				{
					_HideShowAutoCenterText.Restart(false);
				}
				RaisePropertyChanged(() => ShowAutoCenterText);
			}
		}

		private void SwitchOffShowAutoCenterText()
		{
			ShowAutoCenterText = false;
		}

		/// <summary>
		/// These page checks read the current page type, so they stay correct only because the
		/// page-changed handler raises all properties.
		/// </summary>
		public bool IsCoverViewVisible
		{
			get
			{
				return AppState.PageNav.CurrentViewModelType == typeof(CoverViewModel);
			}
		}

		public bool IsNotHomeView
		{
			get
			{
				return AppState.PageNav.CurrentViewModelType != typeof(HomeViewModel);
			}
		}

		public bool IsNotJobView
		{
			get
			{
				return AppState.PageNav.CurrentViewModelType != typeof(JobViewModel);
			}
		}

		public bool IsNotPlotView
		{
			get
			{
				return AppState.PageNav.CurrentViewModelType != typeof(PlotViewModel);
			}
		}

		public bool IsNotCoverView
		{
			get
			{
				return AppState.PageNav.CurrentViewModelType != typeof(CoverViewModel);
			}
		}

		public bool IsNotStatsView
		{
			get
			{
				return AppState.PageNav.CurrentViewModelType != typeof(StatsViewModel);
			}
		}

		public string FareTextLabel
		{
			get
			{
				return AppState.Language.Fare;
			}
		}

		public string FareText
		{
			get
			{
				return _FareText;
			}
			set
			{
				_FareText = value;
				RaisePropertyChanged(() => FareText);
			}
		}

		/// <summary>
		/// The list is replaced rather than changed in place, so bindings see a property change.
		/// </summary>
		private List<PlottedCar> _CarsInFront = new List<PlottedCar>();

		public List<PlottedCar> CarsInFront
		{
			get => _CarsInFront;
			set
			{
				_CarsInFront = value;
				RaisePropertyChanged(() => CarsInFront);
			}
		}

		/// <summary>
		/// Visible only on the plot page, and only when the vehicle says to show cars in front.
		/// </summary>
		public bool IsCarsInFrontVisible => AppState.Vehicle.ShowCarsInFront && AppState.PageNav.CurrentViewModelType == typeof(PlotViewModel);

		public bool IsCarsInFrontHelpVisible { get; private set; } = false;
		/// <summary>
		/// Shows the help line for 5 seconds when the strip is visible on entering a page. The
		/// delay is not cancelled, so the first pending delay to finish hides it.
		/// </summary>
		private async Task DisplayCarsInFrontHelpAsync()
		{
			if (IsCarsInFrontVisible)
			{
				IsCarsInFrontHelpVisible = true;
				RaisePropertyChanged(() => IsCarsInFrontHelpVisible);
				await Task.Delay(5000);
				IsCarsInFrontHelpVisible = false;
				RaisePropertyChanged(() => IsCarsInFrontHelpVisible);
			}
		}

		/// <summary>
		/// Checked in order: conditions already toggled on gives the plain label; fleet not
		/// configured for conditions gives the plain label; a current plot with cars in front that
		/// must not display conditions gives the plain label. Anything else, including having no
		/// current plot, adds the tap-for-conditions hint.
		/// </summary>
		public string CarsInFrontHelpText
		{
			get => _ShowQueueConditions ? AppState.Language.Cars_In_Front : // Tapped to show queue conditions
				!AppState.ConfigModules.VehicleSettings.PlotSettings.ShowCarConditionsInFront ? AppState.Language.Cars_In_Front // If not configured to show conditions
				: AppState.Vehicle.TryGetCurrentPlot(out PlotData plot)
					&& plot.HasCarsInFront
					&& !plot.DisplayVehicleConditionsCarsInFront ? AppState.Language.Cars_In_Front // But we aren't showing them
					: AppState.Language.Cars_In_Front + " (" + AppState.Language.Tap_For_Conditions + ")"; // Standard cars in front, and indicate to tap to display conditions
		}

		/// <summary>
		/// Rebuilds the strip only when it is visible, a current plot has cars in front, and area
		/// statistics exist for the primary fleet and the plot's rank. It shows a few leading cars,
		/// a collapsed marker for the middle, and always the last two cars directly ahead.
		/// Otherwise it empties the list.
		/// </summary>
		private void RefreshCarsInFront()
		{
			if (IsCarsInFrontVisible
				 && AppState.Vehicle.TryGetCurrentPlot(out PlotData plot)
				 && plot.HasCarsInFront
				 && AppState.Vehicle.FleetAreaStatistics.TryGetAreaStats(AppState.Vehicle.PrimaryFleetSequenceNumber, plot.AreaRankNumber, out ClientProtocol.Payload.AreaStats areaStats))
			{
				// Four leading cars are listed only when the plot allows vehicle numbers. With
				// zero, only the two cars directly ahead stay visible and the rest collapse into
				// the marker.
				var numberOfCarsInFrontToDisplay = plot.DisplayVehicleNumbersCarsInFront ? 4 : 0;
				var minimumJobQueueToShow = 2;

				// Take PlottedCars infront of us not including our own position
				var infrontOfUs = areaStats.PlottedCars.Take(plot.PositionForFleet - 1).ToArray();
				// Always display most immediate cars in front. This will be a minimum of minimumJobQueueToShow
				var lastInfrontOfUs = Math.Min(numberOfCarsInFrontToDisplay, infrontOfUs.Length - minimumJobQueueToShow);

				// Example: position 9 gives 8 cars ahead, and min(4, 8-2) = 4, so cars 1-4 are
				// listed, cars 7-8 are listed and 8-4-2 = 2 are concealed as "...(2)...". With 3
				// ahead, min(4, 1) = 1 gives one leading car plus the last two. With 1 ahead, min
				// is -1, so Take yields nothing and TakeLast yields the single car.
				var firstTakeCars = infrontOfUs.Take(lastInfrontOfUs).ToArray();
				var secondTakeCars = infrontOfUs.TakeLast(minimumJobQueueToShow).ToArray();
				var numberOfConceliedCars = Math.Max(0, infrontOfUs.Length - firstTakeCars.Length - secondTakeCars.Length);

				// Conditions appear only when the driver has toggled them on, the plot permits
				// them and the fleet setting enables them.
				var showConditions = _ShowQueueConditions
					&& plot.DisplayVehicleConditionsCarsInFront
					&& AppState.ConfigModules.VehicleSettings.PlotSettings.ShowCarConditionsInFront; // show conditions
				// Leading cars are labelled by their queue place ("#1", "#2", ...) rather than
				// their car number, while the trailing cars keep CarNumber.
				var carsInFront = firstTakeCars
					.Select((v, i) => new PlottedCar()
					{
						CarNumber = "#" + (i + 1).ToString(),
						JobConditions = v.JobConditions,
						ShowCondition = showConditions,
						VehicleID = v.VehicleID
					}).ToList();
				if (numberOfConceliedCars > 0)
				{
					// The marker carries VehicleID -1 to stand for the hidden middle; a single
					// hidden car shows as "..." without a count.
					carsInFront.Add(new PlottedCar()
					{
						CarNumber = (numberOfConceliedCars > 1) ? "...(" + numberOfConceliedCars.ToString() + ")..." : "...",
						VehicleID = -1
					});
				}
				carsInFront.AddRange(secondTakeCars.Select(v => new PlottedCar()
				{
					CarNumber = v.CarNumber,
					JobConditions = v.JobConditions,
					ShowCondition = showConditions,
					VehicleID = v.VehicleID
				}));
				CarsInFront = carsInFront;
			}
			else
			{
				// Replaces the list only when it is non-empty, so repeated refreshes while hidden
				// raise no notifications.
				if (CarsInFront.Count > 0)
				{
					CarsInFront = new List<PlottedCar>();
				}
			}
		}


		#region Constructor


		public MainViewModel()
		{
			// The 2000 ms interval is what makes the auto-center text disappear 2 seconds after
			// being shown.
			_HideShowAutoCenterText = new PCLTimer(null, SwitchOffShowAutoCenterText, 2 * 1000u);

			AppState.InternetConnectionChanged += AppState_InternetConnectionChanged;

			UpdateTime();
		}


		/// <summary>
		/// Undoes only what the constructor set up; subscriptions made in Prepare are removed in
		/// ViewDestroy.
		/// </summary>
		public void Dispose()
		{
			AppState.InternetConnectionChanged -= AppState_InternetConnectionChanged;
			_HideShowAutoCenterText.Dispose();
		}



		/// <summary>
		/// Subscribes to AppState events before reporting the initial roof light state, so the
		/// status handler runs with the view model already wired.
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();

			AppState.CommsUdp.CarsInFrontUpdateReceived += CommsUdp_CarsInFrontUpdateReceived;

			AppState.PageNav.PageChanged += NavigationSingleton_PageChanged;

			AppState.SoftMeter.DisplayedFareUpdated += SoftMeter_DisplayedFareUpdated;

			AppState.Messages.MessagesModified += MessageState_MessagesModified;

			AppState.Jobs.JobOfferChanged += JobState_JobOfferChanged;
			AppState.Jobs.DispatchRingChanged += JobState_DispatchRingChanged;
			AppState.Vehicle.AutoRoofLightStateChanged += Vehicle_AutoRoofLightStateChanged;
			AppState.Devices.RoofLightControlConnectionStatusChanged += Devices_RoofLightControlConnectionStatusChanged;

			DispatchRingLost += MainViewModel_DispatchRingLost;
			ScreenOffChanged += MainViewModel_ScreenOffChanged;

			if (AppState.NativeSystem.TryGetVoipClient(out IVoipClient voipClient))
			{
				voipClient.VoipUpdate += VoipClient_VoipUpdate;
			}

			AppState.SettlementWeb.CheckPendingTripData();

			StartMemoryWatcher();

			// Reuse the status handler to set the initial roof light state. The status counts as
			// connected only when the LORRIRIA BLE 8035 is configured, so an unconfigured device starts
			// as disconnected.
			bool isRoofLightConnected = AppState.Devices.IsLorririaBle8035Configured && AppState.Devices.IsRoofLightControlConnected;
			Devices_RoofLightControlConnectionStatusChanged(this, isRoofLightConnected);
		}

		/// <summary>
		/// Delivers an alert deferred during a metered trip. The flag is cleared first so
		/// NotifyRoofLightDisconnected passes its pending check, and that method sets the flag
		/// again if the meter is still on and not maximized.
		/// </summary>
		public override void ViewAppeared()
		{
			base.ViewAppeared();

			if (_IsPendingRoofLightDisconnectedNotification)
			{
				_IsPendingRoofLightDisconnectedNotification = false;
				NotifyRoofLightDisconnected();
			}

		}

		/// <summary>
		/// Starts auto logoff without awaiting it, then mirrors each subscription made in Prepare.
		/// The VoIP client is looked up again, so its handler is removed only if the client can
		/// still be obtained.
		/// </summary>
		public override void ViewDestroy(bool viewFinishing = true)
		{
			base.ViewDestroy(viewFinishing);

			AppState.Vehicle.AutoLogoffAsync(VehicleState.LogoffReason.AutoLogoff_AppClosed);

			AppState.CommsUdp.CarsInFrontUpdateReceived -= CommsUdp_CarsInFrontUpdateReceived;

			AppState.PageNav.PageChanged -= NavigationSingleton_PageChanged;

			AppState.SoftMeter.DisplayedFareUpdated -= SoftMeter_DisplayedFareUpdated;

			AppState.Messages.MessagesModified -= MessageState_MessagesModified;

			AppState.Jobs.JobOfferChanged -= JobState_JobOfferChanged;
			AppState.Jobs.DispatchRingChanged -= JobState_DispatchRingChanged;
			AppState.Vehicle.AutoRoofLightStateChanged -= Vehicle_AutoRoofLightStateChanged;
			AppState.Devices.RoofLightControlConnectionStatusChanged -= Devices_RoofLightControlConnectionStatusChanged;

			DispatchRingLost -= MainViewModel_DispatchRingLost;
			ScreenOffChanged -= MainViewModel_ScreenOffChanged;

			if (AppState.NativeSystem.TryGetVoipClient(out IVoipClient voipClient))
			{
				voipClient.VoipUpdate -= VoipClient_VoipUpdate;
			}

			Logger.SaveDataLog();
		}

		/// <summary>
		/// Runs a background loop while IsAdmin stays true, refreshing MemoryText every 10 seconds,
		/// and clears the text once admin is lost. Bytes are divided by 1,000,000 with up to two
		/// decimals, so 1,234,567,890 free bytes reads "1234.57 MB" above the total. Without device
		/// info both lines read "0 MB".
		/// </summary>
		private void StartMemoryWatcher()
		{
			Task.Run(async () =>
			{
				while (IsAdmin)
				{
					var (freeBytes, totalBytes) = AppState.NativeSystem.TryGetDeviceInfo(out IDeviceInfo? deviceInfo) ? deviceInfo.GetMemory()
						: (0, 0); // Set the default values if TryGetDeviceInfo fails
					MemoryText = $"{(decimal)freeBytes / 1000000:0.##} MB" + Environment.NewLine + $"{(decimal)totalBytes / 1000000:0.##} MB";
					await Task.Delay(10 * 1000);
				}
				MemoryText = "";
			});
		}

		/// <summary>
		/// Starts a watcher on each admin change; when admin was just lost, the new loop skips its
		/// body and only clears the text.
		/// </summary>
		protected override void CityFleetSettings_AdminAuthenticationChanged(object sender, bool isAdmin)
		{
			base.CityFleetSettings_AdminAuthenticationChanged(sender, isAdmin);
			StartMemoryWatcher();
		}

		/// <summary>
		/// Job offer and message visibility come from state that may have changed while the app was
		/// hidden, so they are raised again when it reappears.
		/// </summary>
		protected override void NavigationSingleton_AppVisibilityChanged(object sender, bool isAppVisible)
		{
			base.NavigationSingleton_AppVisibilityChanged(sender, isAppVisible);

			if (isAppVisible)
			{
				RaisePropertyChanged(() => IsJobOfferVisible);
				RaisePropertyChanged(() => IsMessageVisible);
			}
		}

		/// <summary>
		/// A status change can alter the title, the queue position and login state, and the roof
		/// light control depends on login.
		/// </summary>
		protected override void VehicleState_VehicleStatusChanged(object sender, VehicleStatusFlag vehicleStatus)
		{
			base.VehicleState_VehicleStatusChanged(sender, vehicleStatus);
			SetTitle();
			RefreshCarsInFront();
			RaisePropertyChanged(nameof(IsRoofLightControlVisible));
		}

		protected override void JobState_CurrentJobChanged(object sender, JobState.JobChangeData jobChangeData)
		{
			base.JobState_CurrentJobChanged(sender, jobChangeData);
			SetTitle();
		}

		/// <summary>
		/// A visible job offer replaces both fastest-finger views.
		/// </summary>
		protected void JobState_JobOfferChanged(object sender, JobData jobData)
		{
			RaisePropertyChanged(() => IsJobOfferVisible);

			if (IsJobOfferVisible)
			{
				IsFastestFingerOfferVisible = false;
				IsFastestFingerLostVisible = false;
			}
		}

		/// <summary>
		/// A non-null ring shows the offer and hides the lost view. A null ring hides only the
		/// offer, leaving the lost view as DispatchRingLost last set it.
		/// </summary>
		private void JobState_DispatchRingChanged(object sender, DispatchRingResponse dispatchRing)
		{
			if (dispatchRing != null)
			{
				IsFastestFingerOfferVisible = true;
				IsFastestFingerLostVisible = false;
			}
			else
			{
				IsFastestFingerOfferVisible = false;
			}
		}

		private void MainViewModel_DispatchRingLost(object sender, bool isFastestFingerLostVisible)
		{
			IsFastestFingerLostVisible = isFastestFingerLostVisible;
		}

		private void MainViewModel_ScreenOffChanged(object sender, bool isScreenOff)
		{
			IsScreenOff = isScreenOff;
		}

		private void MessageState_MessagesModified(object sender, MessageData messageData)
		{
			// Updating all properties hte the simplest option.
			RaiseAllPropertiesChanged();
		}

		/// <summary>
		/// Ignores the value passed in and reads from the meter: the IVT layout shows the running
		/// total, and other layouts show flag fall plus fare, formatted for the current culture.
		/// </summary>
		private void SoftMeter_DisplayedFareUpdated(object sender, decimal fareCents)
		{
			FareText = Money.CentsToCurrencyString(
				AppState.CityFleetSettings.SoftMeterLayout == SoftMeterLayoutType.Ivt
				? AppState.SoftMeter.MeterTotals.TotalCents
				: AppState.SoftMeter.FlagFallAndFare,
				AppState.CurrentCulture,
				true);
		}

		private void Vehicle_AutoRoofLightStateChanged(object sender, EventArgs e)
		{
			RaisePropertyChanged(() => IsRoofLightAvailable);
			RaisePropertyChanged(() => IsRoofLightOn);
			RaisePropertyChanged(() => IsRoofLightOff);
		}

		/// <summary>
		/// Also called directly from Prepare to apply the initial connection state.
		/// </summary>
		private void Devices_RoofLightControlConnectionStatusChanged(object sender, bool isConnected)
		{
			RaisePropertyChanged(() => IsRoofLightControlVisible);
			RaisePropertyChanged(() => IsRoofLightAvailable);
			RaisePropertyChanged(() => IsRoofLightOn);
			RaisePropertyChanged(() => IsRoofLightOff);
			CheckAndNotifyRoofLightDisconnected(isConnected);
		}

		private void CommsUdp_CarsInFrontUpdateReceived(object? sender, EventArgs e)
		{
			RefreshCarsInFront();
		}

		/// <summary>
		/// Sets button and logo visibility from the new page type, starts the cars-in-front help
		/// timer and updates the title. It may redirect to payment, then raises all properties
		/// because many getters read the current page.
		/// </summary>
		private void NavigationSingleton_PageChanged<TParameter>(object sender, NavigationFrame<TParameter> navigationFrame)
		{
			IsBackButtonVisible = _BackButtonPageTypes.Contains(navigationFrame.ViewModelType);
			IsStatusTextVisible = _StatusTextPageTypes.Contains(navigationFrame.ViewModelType);
			IsLogoVisible = (navigationFrame.ViewModelType == typeof(HomeViewModel)) || (navigationFrame.ViewModelType == typeof(LoginViewModel));
			IsLogoffButtonVisible = (navigationFrame.ViewModelType == typeof(HomeViewModel));
			IsAudioToggleVisible = AppState.ConfigModules.VehicleSettings.AudioSettings.ArePassengerAnnouncementsEnabled && AppState.Devices.IsPaymentTerminalConnected && _AudioButtonPages.Contains(navigationFrame.ViewModelType);
			_ = DisplayCarsInFrontHelpAsync();

			// The frame's parameter is passed only here, so the past-job page can record which job
			// it shows.
			SetTitle(navigationFrame.Parameter);

			if (AppState.NativeSystem.IsNavigationAppRunning)
			{
				AppState.NativeSystem.IsNavigationAppRunning = false;
			}

			// While the current trip's meter has finished and has no location event messages,
			// moving to any page outside the permitted set sends the driver back. The target is
			// price editing when the price may be changed, otherwise payment.
			if (AppState.Jobs.TryGetCurrentJob(out JobData currentJobData) && currentJobData.IsMeterFinished && !currentJobData.HasLocationEventMessages && !_PermittedPagesOnPayment.Contains(navigationFrame.ViewModelType))
			{
				if (currentJobData.CanUserModifyPrice)
				{
					_ = AppState.PageNav.NavigateAsync<PriceOnCompletionViewModel>(false);
				}
				else
				{
					_ = AppState.PageNav.NavigateAsync<PaymentViewModel>(false);
				}
			}

			// Updating all properties hte the simplest option.
			RaiseAllPropertiesChanged();
		}

		/// <summary>
		/// When a queried call is answered, the pending query is cancelled:
		/// - customer call -> cancel
		/// - otherwise -> reject arrival
		/// Also updates the visibility of the call controls.
		/// </summary>
		private void VoipClient_VoipUpdate(object sender, CurrentCallState lastVoipState)
		{
			// Acts only on the change into InCall for a queried call, compared with the previous
			// state before it is overwritten below, so repeated InCall updates send no further
			// cancel.
			if (lastVoipState.IsQuery && this.lastVoipState.State != VoipState.InCall && lastVoipState.State == VoipState.InCall)
			{
				if (lastVoipState.IsCustomerCall)
				{
					AppState.CommsUdp.SendCancelQuery(CancelQuery.CommitPhoneCall.QueryCancelReason.CancelCustomer);
				}
				else
				{
					AppState.CommsUdp.SendCancelQuery(CancelQuery.CommitPhoneCall.QueryCancelReason.RejectArrival);
				}
			}

			this.lastVoipState = lastVoipState;
			IsCallControlsVisible = lastVoipState.IsVoipDialogVisible;
			// The indicator means a call is active but its dialog is hidden; silent calls and
			// alarms do not light it.
			ShowHiddenCallControlIndicator = !lastVoipState.IsSilent && !lastVoipState.InAlarm && lastVoipState.State == VoipState.InCall && !lastVoipState.IsVoipDialogVisible;
		}

		private void AppState_InternetConnectionChanged(object sender, bool connected)
		{
			// The raise is run through ExecuteOnMainThreadAsync rather than directly in the
			// handler.
			AppState.ExecuteOnMainThreadAsync(() => RaisePropertyChanged(nameof(VehicleStatusText)));
		}

		/// <summary>
		/// Turns auto-center off without showing the on/off text and without changing
		/// IsAutoCenterSelected.
		/// </summary>
		public void SwitchAutoCenterOffQuietly()
		{
			_IsAutoCenterOn = false;
			RaisePropertyChanged(() => IsAutoCenterOn);
			RaisePropertyChanged(() => IsAutoCenterOff);
			RaisePropertyChanged(() => AutoCenterText);
		}

		/// <summary>
		/// Chooses the title from the current page's type name rather than the frame's, using
		/// localized strings. Some pages use shorter wording on phones. A null or unlisted page
		/// falls to the default and gets an empty title. The returned page name is not used by the
		/// callers shown.
		/// </summary>
		private string SetTitle(object? parameters = null)
		{
			string? pageName = AppState.PageNav.CurrentViewModelType?.Name;
			switch (pageName)
			{
				case nameof(PastJobViewModel):
					// Only the page-changed handler passes parameters; other callers reuse the
					// remembered past job.
					if (parameters is JobParameter jobParameter)
					{
						_LastViewedPastJob = jobParameter;
					}
					if (AppState.Jobs.TryGetJob(_LastViewedPastJob.JobIndex, true, out JobData jobData))
					{
						TitleText = AppState.Language.Trip + " #" + jobData.JobNumber;
					}
					else
					{
						TitleText = AppState.Language.Past_Trip;
					}
					break;


				case nameof(ReceiptViewModel):
					TitleText = AppState.Language.Customer_Receipt;
					break;

				case nameof(AccountViewModel):
					TitleText = AppState.Language.Account;
					break;

				case nameof(CoverViewModel):
					TitleText = GlobalState.IsPhone ? AppState.Language.Trips : AppState.Language.Available_Trips;
					break;

				case nameof(CreditCardViewModel):
					TitleText = AppState.Language.Credit_Card;
					break;

				case nameof(DevicesViewModel):
					TitleText = AppState.Language.Devices;
					break;

				case nameof(DisclaimerViewModel):
					TitleText = AppState.Language.Disclaimer;
					break;

				case nameof(EndOfShiftReconciliationViewModel):
					TitleText = AppState.Language.End_Of_Shift_Reconciliation;
					break;

				case nameof(JobHistoryViewModel):
					TitleText = GlobalState.IsPhone ? AppState.Language.History : AppState.Language.Trip_History;
					break;

				case nameof(JobViewModel):
					TitleText = AppState.Language.My_Trips;
					break;

				case nameof(MessageHistoryViewModel):
					TitleText = AppState.Language.Messages;
					break;

				case nameof(PaymentViewModel):
					TitleText = AppState.SoftMeter.HideSoftmeterFareDisplay ? AppState.Language.Payments_View_Hide_Fare_Breakdown_Title : AppState.Language.Payments_View_Title;
					break;

				case nameof(PlotViewModel):
					TitleText = AppState.Language.Plot;
					break;

				case nameof(PriceOnCompletionViewModel):
					TitleText = GlobalState.IsPhone ? AppState.Language.Price : AppState.Language.Finalize_Price;
					break;
				case nameof(PaymentVerificationViewModel):
					// The security-code title appears only while the current job's payment awaits
					// verification; otherwise the title is blank.
					if (AppState.Jobs.TryGetCurrentJob(out JobData jobState) && jobState.IsPaymentAwaitingVerification)
					{
						TitleText = AppState.Language.Validate_Security_Code;
					}
					else
					{
						TitleText = "";
					}
					break;

				case nameof(SettingsViewModel):
					TitleText = AppState.Language.Settings;
					break;

				case nameof(SetupViewModel):
					TitleText = AppState.Language.Setup;
					break;

				case nameof(SignatureValidationViewModel):
					TitleText = AppState.Language.Signature_Validation;
					break;

				case nameof(StatsViewModel):
					TitleText = AppState.Language.Statistics;
					break;

				case nameof(TermsAndConditionsViewModel):
					TitleText = GlobalState.IsPhone ? AppState.Language.Terms_Conditions : AppState.Language.Terms_And_Conditions;
					break;

				case nameof(VoiceReferralViewModel):
					TitleText = AppState.Language.Voice_Referral;
					break;

				case nameof(SignatureViewModel):
					TitleText = AppState.Language.Signature_Validation;
					break;

				case nameof(FormsWizardViewModel):
					TitleText = AppState.Language.Question;
					break;

				case nameof(BrowserViewModel):
					// The browser page is titled Settings when it was opened from settings, and
					// Driver Portal otherwise.
					TitleText = AppState.PageNav.PreviousViewModelType?.Name switch
					{
						nameof(SettingsViewModel) => AppState.Language.Settings,
						_ => AppState.Language.Driver_Portal,
					};
					break;

				case nameof(ExternalAvailabilityViewModel):
					TitleText = AppState.Language.External_System;
					break;

				case nameof(BELBENIASelectExtrasViewModel):
					TitleText = AppState.Language.Passengers_Extras;
					break;

				case nameof(BELBENIASelectPassengersViewModel):
					TitleText = AppState.Language.Select_Passengers;
					break;

				case nameof(BELBENIASelectFareViewModel):
					TitleText = AppState.Language.Select_Meter_Tariff;
					break;

				case nameof(MobileSupervisorViewModel):
					TitleText = AppState.Language.Mobile_Supervisor;
					break;
				case nameof(PermissionsViewModel):
					TitleText = GlobalState.IsPhone ? AppState.Language.Permissions : AppState.Language.Permissions_Required;
					break;

				case nameof(WaitForShiftResultViewModel):
					TitleText = AppState.Language.Retrieving_Shift_Details;
					break;

				case nameof(LoginViewModel):
					// Left blank until a dispatch system has been selected.
					TitleText = AppState.Vehicle.SelectedDispatchSystem != null ? $"{AppState.Language.Login} - {AppState.Vehicle.SelectedDispatchSystem.name}" : "";
					break;
				case nameof(DeviceVerificationViewModel):
					TitleText = AppState.Vehicle.SelectedDispatchSystem != null ? $"{AppState.Language.Device_Verification} - {AppState.Vehicle.SelectedDispatchSystem.name}" : "";
					break;
				case nameof(DriverEnquiryViewModel):
					TitleText = AppState.Language.DriverEnquiry;
					break;
				case nameof(TollSelectionViewModel):
					TitleText = AppState.Language.ActionRequired;
					break;

				case nameof(JobBridgeViewModel):
					// Uses the first connected job bridge's PIN title when bridges are supported;
					// otherwise it uses a generic action-required title.
					TitleText = AppState.Devices.IsJobBridgeSupported
						&& AppState.Devices.ConnectedJobBridges.FirstOrDefault() is IJobBridge jobBridge
						? jobBridge.PinInputTitle
						: AppState.Language.ActionRequired;
					break;

				default:
					TitleText = "";
					break;
			}

			return pageName;
		}

		/// <summary>
		/// Alerts only on the change from connected to disconnected while logged on. A reconnection
		/// drops any deferred alert. The finally block updates the disconnected flag and control
		/// visibility even if alerting throws.
		/// </summary>
		private void CheckAndNotifyRoofLightDisconnected(bool connected)
		{
			try
			{
				if (AppState.Vehicle.IsLoggedOn)
				{
					if (!IsRoofLightDisconnected && !connected) // Notify driver when roof light disconnected is first detected
					{
						NotifyRoofLightDisconnected();
					}
				}
				if (connected) // Clear any pending disconnect notification if reconnected before notification displayed
				{
					_IsPendingRoofLightDisconnectedNotification = false;
				}
			}
			catch (Exception ex)
			{
				Logger.LogException(EventName, $"CheckAndNotifyRoofLightDisconnected({connected}) encounter exception", ex);
			}
			finally
			{
				IsRoofLightDisconnected = !connected;
				RaisePropertyChanged(nameof(IsRoofLightDisconnected));
				RaisePropertyChanged(nameof(IsRoofLightControlVisible));
			}
		}

		/// <summary>
		/// Skips when not logged on or when an alert is already pending or unacknowledged. It then
		/// asks the device layer whether the roof light is disconnected, and either defers the
		/// alert during a metered trip or shows it immediately.
		/// </summary>
		private void NotifyRoofLightDisconnected()
		{
			try
			{
				if (!AppState.Vehicle.IsLoggedOn)// Don't notify if not logged on
				{
					return;
				}

				if (_IsPendingRoofLightDisconnectedNotification || _IsPendingRoofLightDisconnectedAcknowledgement)// If a pending notification or acknowledgement already exists skip this call
				{
					return;
				}

				if (AppState.Devices.IsLorririaBle8035Disconnected(out var isEssential, out string? headline, out string? description))

				{// If the roof light is disconnected then notify the driver
					if (AppState.Jobs.IsMeterOn && AppState.SoftMeter.Visibility != SoftMeter.SoftMeterVisibility.Maximized)
					{//  If not completed/paid on a job (and meter not maximized) hold notification until that job is complete and the driver views that screen
						_IsPendingRoofLightDisconnectedNotification = true;
						return;
					}
					// Notify Driver

					_IsPendingRoofLightDisconnectedAcknowledgement = true;
					// Essential and non-essential disconnects differ in the Acknowledge button
					// colour and the priority message type; both buttons clear the acknowledgement
					// flag.
					if (isEssential)
					{
						AppState.Messages.DisplayImmediateNotification(headline, description, [new(AppState.Language.Acknowledge, Color.FromArgb(0, 109, 0), () => _IsPendingRoofLightDisconnectedAcknowledgement = false)], -1, null, PriorityMessageType.Bang);
					}
					else
					{
						AppState.Messages.DisplayImmediateNotification(headline, description, [new(AppState.Language.Acknowledge, Color.FromArgb(237, 36, 36), () => _IsPendingRoofLightDisconnectedAcknowledgement = false)], -1, null, PriorityMessageType.Cross);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.LogException(EventName, "NotifyRoofLightDisconnected encounter exception", ex);
			}
		}


		#endregion




		#region ICommands


		/// <summary>
		/// The parameter names a view model type in this namespace. Type.GetType with no assembly
		/// name resolves only types in the calling assembly or the core library, and names that do
		/// not resolve do nothing.
		/// </summary>
		public ICommand NavButtonCommand
		{
			get
			{
				return new MvxCommand<object>((param) =>
				{
					var type = Type.GetType("TaxiTabletUniversal.Core.ViewModels." + param.ToString());
					if (type != null)
					{
						_ = AppState.PageNav.NavigateAsync(type, false);
					}
				});
			}
		}

		public ICommand ShowLargerMapCommand
		{
			get
			{
				return new MvxAsyncCommand(async () => await AppState.PageNav.NavigateAsync<PlotViewModel>(false));
			}
		}

		public ICommand MinimizeMeterCommand
		{
			get
			{
				return new MvxCommand(() =>
				{
					// Any state other than Maximized becomes Maximized. All properties are raised
					// because the meter flags, the label and the layout views depend on it.
					AppState.SoftMeter.Visibility = AppState.SoftMeter.Visibility switch
					{
						SoftMeter.SoftMeterVisibility.Maximized => SoftMeter.SoftMeterVisibility.Minimized,
						_ => SoftMeter.SoftMeterVisibility.Maximized
					};
					RaiseAllPropertiesChanged();
				});
			}
		}

		public ICommand ShowCallControlCommand
		{
			get
			{
				// Re-shows a hidden call dialog first. Otherwise, when the status text contains
				// the current job's number, it jumps to the job page.
				return new MvxAsyncCommand(async () =>
				{
					if (ShowHiddenCallControlIndicator && AppState.NativeSystem.TryGetVoipClient(out IVoipClient voipClient)) // Redisplay voip dialog
					{
						voipClient.HideVoipDialog(false);
					}
					else if (AppState.Jobs.TryGetCurrentJob(out JobData jobData) && AppState.Vehicle.VehicleStatusString.Contains(jobData.JobNumber.ToString())) // Shortcut to view of current job
					{
						await AppState.PageNav.NavigateAsync<JobViewModel>(false);
					}
				});
			}
		}

		/// <summary>
		/// Ignored unless the strip is visible; otherwise it flips the conditions toggle and
		/// rebuilds both the help text and the list.
		/// </summary>
		public ICommand ToggleConditionsVisibility
		{
			get
			{
				return new MvxCommand(() =>
				{
					if (IsCarsInFrontVisible)
					{
						_ShowQueueConditions = !_ShowQueueConditions;
						RaisePropertyChanged(nameof(CarsInFrontHelpText));
						RefreshCarsInFront();
					}
				});
			}
		}

		public ICommand ToggleRoofLightCommand
		{
			get
			{
				return new MvxCommand(() =>
				{
					// Flips the override to the opposite of the current light state, passing the
					// meter tariff. Taps closer than 2 seconds are dropped, so taps at 0 s and 1.5
					// s make one change and a tap at 2.0 s makes a second.
					if (AppState.Vehicle.IsRoofLightAvailable)
					{
						if ((DateTime.UtcNow - _LastRoofLightToggleTimeUTC).TotalSeconds >= 2)// Wait at least 2 seconds since last click
						{
							_LastRoofLightToggleTimeUTC = DateTime.UtcNow;
							AppState.Vehicle.OverrideRoofLight(!AppState.Vehicle.IsRoofLightOn, AppState.SoftMeter.TariffNumber);
							RaisePropertyChanged(nameof(IsRoofLightOff));
							RaisePropertyChanged(nameof(IsRoofLightOn));
						}
					}
				});
			}
		}

		public ICommand ToggleRoofLightDisconnectedCommand
		{
			get
			{
				// Lets the driver tap the control while disconnected to see the alert again.
				// NotifyRoofLightDisconnected's own checks still apply, so nothing appears while
				// an alert is unacknowledged.
				return new MvxCommand(NotifyRoofLightDisconnected);
			}
		}

		#endregion

	}
}
