/*
 * Backs the driver's current-job screen with properties, overlay flags and commands. Most
 * properties are recomputed on every get from AppState: the current job, configuration, device
 * state and language strings. Because computed values do not notify on their own, event handlers
 * and commands raise PropertyChanged for the properties they affect. Prepare subscribes to
 * vehicle, job, VoIP and location events, and ViewDestroy removes the same subscriptions. Two
 * keypads built in the constructor feed the delay minutes and the Vellazo manual-extra cents. A
 * 30-second timer refreshes the time-on-job text while the meter is started.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using CommunityToolkit.Mvvm.Input;


using MvvmCross.Commands;
using MvvmCross.ViewModels;

using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

using JobState = TaxiTabletUniversal.Core.State.JobState;

using Timer = TaxiTabletUniversal.Shared.PCLTimer;
using MessageResponse = TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket.MessageResponse;


namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// Nearly every job getter calls AppState.Jobs.TryGetCurrentJob again and falls back to "",
    /// false or an empty collection when there is no current job, so bindings stay valid between
    /// jobs.
    /// </summary>
    public class JobViewModel : BasePageViewModel
    {
        /// <summary>
        /// Starts at DateTime.MinValue, so the first location change always refreshes at once.
        /// Afterwards it holds the time of the latest refresh, or of one already scheduled, which
        /// can lie up to 10 seconds in the future.
        /// </summary>
        private DateTime LastLocationRefresh_UTC;
        private bool _IsPaymentViewVisible;
        private bool _IsOnboardJobListViewVisible;
        private bool _IsNewQueryMenuVisisble;
        private bool _IsLocationEventMessagesMenuVisible;
        /// <summary>
        /// Its callback only raises TimeOnJobText. It is started in Prepare and on a job change
        /// whose job has the meter started, and stopped on any other job change.
        /// </summary>
        private readonly Timer JobDurationTimer;
        private bool _IsTollDialogVisible;
        private bool _IsDelayDialogVisible;
        private bool _IsPromotionDetailVisible;
        private bool _isVellazoFreeFormatKeyboardVisible; // Used to control the Vellazo free format input keyboard

        public JobViewModel()
        {
            // The interval is 30000 ms, so the hh:mm duration text changes at most 30 seconds
            // after the minute rolls over.
            JobDurationTimer = new Timer(() => RaisePropertyChanged(() => TimeOnJobText), 30000);

            // The getter and setter pair bind the keypad to ETAMinutesString. Any edit longer than
            // three characters is dropped and the old value is kept, so the delay entry holds at
            // most three digits (999 minutes).
            ETAKeypadItems = KeypadObject.CreateIntegerKeypad(() => ETAMinutesString, value =>
            {
                if (value.Length <= 3)
                    ETAMinutesString = value;
            });

            // The digit callback shifts the amount one decimal place: 123 plus key 4 gives 1234
            // cents. Digits are accepted only while the value is below 100000, so the largest
            // reachable value is 99999 * 10 + 9 = 999999.
            KeypadItems = KeypadObject.CreateIntegerKeypadArray(value =>
            {
                if (VellazoLocalManualExtrasPriceCents < 100000)
                    VellazoLocalManualExtrasPriceCents = VellazoLocalManualExtrasPriceCents * 10 + value;
            }, () =>
            {
                // Backspace drops the last digit, for example 1234 / 10 = 123 by integer division
                // before the decimal cast, so Truncate leaves it unchanged. The third callback
                // clears the amount to 0.
                VellazoLocalManualExtrasPriceCents = (int)Math.Truncate((decimal)(VellazoLocalManualExtrasPriceCents / 10));
            }, () => VellazoLocalManualExtrasPriceCents = 0);
        }

        /// <summary>
        /// The tariff change control is shown only when at least one tariff exists, the meter is
        /// running and the extras dialog is closed. The extras commands raise this property by name
        /// because it does not notify itself.
        /// </summary>
        public bool IsVellazoMeterTariffChangeVisible => AppState.VellazoMeter.AvailableTariffs.Count() > 0 && AppState.VellazoMeter.IsMeterRunning && !IsVellazoExtrasDialogVisible;
        public string AddPromotionText => AppState.Language.Add_Promotion;
        /// <summary>
        /// The button that opens the payment view is shown whenever any one of the ORed option
        /// buttons would be visible.
        /// </summary>
        public bool IsShowPaymentViewButtonVisible => IsMidTripPaymentButtonVisible || IsStartMultiHireButtonVisible || IsAddRideShareVisible || IsDriverFixedPriceButtonVisible || IsAddPromotionButtonVisible || IsAccountButtonVisible || IsPaymentVerificationButtonVisible || IsCardButtonVisible;
        /// <summary>
        /// Read once when the view model is built, so raising PropertyChanged for Queries rebinds
        /// the same list rather than re-reading the settings.
        /// </summary>
        public List<QueryReason> Queries { get; } = AppState.ConfigModules.QuerySettings.QueryReasons;

        #region Job Data

        /// <summary>
        /// Returns false when there is no current job, otherwise the flag carried in the job
        /// packet.
        /// </summary>
        public bool IsTimeBooking
        {
            get
            {
                if (AppState.Jobs.TryGetCurrentJob(out JobData currentJob))
                {
                    return currentJob.JobPacket.IsTimeBooking;
                }
                return false;
            }
        }

        // Vellazo extras
        public bool IsVellazoExtraButtonVisible => !IsVellazoExtrasDialogVisible && AppState.VellazoMeter.IsMeterRunning;
        /// <summary>
        /// A plain auto-property with no notification. Every command that changes it raises its
        /// name, and the dependent button and tariff properties, itself.
        /// </summary>
        public bool IsVellazoExtrasDialogVisible { get; set; }
        /// <summary>
        /// Switches to the requested-arrival wording when the job packet carries location event
        /// messages. It also yields the pickup wording when there is no current job.
        /// </summary>
        public string RequestedPickupText => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.JobPacket.HasLocationEventMessages ? AppState.Language.Requested_Arrival + ": " : AppState.Language.Requested_Pickup + ": ";
     
        public string FleetLabel => AppState.Language.Fleet;
        
        public string PromotionName => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) ? currentJob.PromotionName : "";
        public string PromotionLabel => AppState.Language.Promotion;
        public string RemovePromotionText => AppState.Language.Remove_Promotion;
        public string PromotionDetailsText => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) ? currentJob.PromotionText("\n") : "";
        public string FixedPriceText => $"{AppState.Language.Fixed_Price}:";
        public string MeterOnText => AppState.Language.Meter_On_Short;
        public string StreetHailOnboardText => AppState.Language.Street_Hail_Onboard;

        /// <summary>
        /// With no outstanding query, the label is the query wording for jobs with location event
        /// messages and the trip-issues wording otherwise. While a query is outstanding, it shows
        /// either the waiting-for-connection or the waiting-on-operator text, depending on whether
        /// a customer call is outstanding.
        /// </summary>
        public string NewQueryText
        {
            get
            {
                return !AppState.Vehicle.HasOutstandingQuery
                    ? AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.HasLocationEventMessages ? AppState.Language.Query : AppState.Language.Trip_Issues
                    : AppState.Vehicle.HasOutstandingCustomerCall ? AppState.Language.Waiting_for_connection : AppState.Language.Waiting_on_Operator_short;
            }
        }

        public string HoldText => AppState.Language.Hold;
        public string PaymentsText => AppState.Language.Payments;
        public string ActiveTripsText => AppState.Language.Active_Trips;

        public string ValidatePaymentText => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) || !currentJob.IsPaymentAwaitingVerification ? "" : AppState.Language.Validate_Security_Code;
        public bool IsNewQueryMenuVisisble
        {
            // The stored flag is ANDed with "no outstanding query", so the menu reads as hidden
            // while waiting on the operator even if the flag is still set. The setter also raises
            // NewQueryText because the label tracks the same state.
            get => _IsNewQueryMenuVisisble && !AppState.Vehicle.HasOutstandingQuery;
            set
            {
                _IsNewQueryMenuVisisble = value;
                this.RaisePropertyChanged(() => IsNewQueryMenuVisisble);
                this.RaisePropertyChanged(() => NewQueryText);
            }
        }

        /// <summary>
        /// True when the base has no VoIP, when no VoIP client exists, or when the client reports
        /// itself free. A busy call therefore disables queries only on VoIP-capable bases.
        /// </summary>
        public bool QueriesEnabled => !AppState.Vehicle.BaseSupportsVoip || (!AppState.NativeSystem.TryGetVoipClient(out IVoipClient voipClient) || voipClient.IsFree);

        /// <summary>
        /// When street hails are hidden by configuration, this returns a new array of dispatched
        /// bookings only. Otherwise it returns the jobs' onboard list as is.
        /// IsMoreThanOneJobOnBoard counts the unfiltered list.
        /// </summary>
        public IList<JobData> OnboardJobs => AppState.ConfigModules.VehicleSettings.JobSettings.DoNotShowStreetHails ? AppState.Jobs.OnboardJobs.Where(x => x.IsDispatchedBooking).ToArray() : AppState.Jobs.OnboardJobs;

        public IList<VellazoExtra> VellazoExtras => AppState.VellazoMeter.AvailableExtras;
        public bool IsMoreThanOneJobOnBoard => AppState.Jobs.OnboardJobs.Length > 1;
        /// <summary>
        /// This setter and the two below raise PropertyChanged on every assignment, even when the
        /// value does not change.
        /// </summary>
        public bool IsPaymentViewVisible
        {
            get => _IsPaymentViewVisible;
            set
            {
                _IsPaymentViewVisible = value;
                this.RaisePropertyChanged(() => IsPaymentViewVisible);
            }
        }

        public bool IsOnboardJobListViewVisible
        {
            get => _IsOnboardJobListViewVisible;
            set
            {
                _IsOnboardJobListViewVisible = value;
                this.RaisePropertyChanged(() => IsOnboardJobListViewVisible);
            }
        }

        public bool IsPromotionDetailVisible
        {
            get => _IsPromotionDetailVisible;
            set
            {
                _IsPromotionDetailVisible = value;
                this.RaisePropertyChanged(() => IsPromotionDetailVisible);
            }
        }

        /// <summary>
        /// Requires drivers to be allowed to add promotions, a current job with a valid job number,
        /// and no discount or promotion already in the packet.
        /// </summary>
        public bool IsAddPromotionButtonVisible => AppState.ConfigModules.VehicleSettings.JobSettings.IsDriverAddedPromotionAllowed && AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.HasValidJobNumber && !currentJob.JobPacket.IsDiscountOrPromotionPresent;

        public bool IsRemovePromotionButtonVisible => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.IsDriverAddedPromotionPresent;

        public bool IsPromotionVisible => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.IsDiscountOrPromotionPresent;

        public bool ArePaymentOptionsPresent => IsPaymentVerificationButtonVisible || IsCardButtonVisible || IsAccountButtonVisible;
        public string MeterOnTimeText => (IsMeterSupported ? AppState.Language.Meter_On : AppState.Language.Picked_Up) + ": ";
        public string JobStartTimeText => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) ? "" : currentJob.JobStartText;
        public string DurationText => $"{AppState.Language.Duration}:";
        /// <summary>
        /// Formats the job's minutes as hours and minutes: 125 minutes gives "02:05". The hh
        /// specifier shows only the hours component, so 1500 minutes gives "01:00". With no job,
        /// the text is "?:??".
        /// </summary>
        public string TimeOnJobText => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) ? TimeSpan.FromMinutes(currentJob.JobDuration_Min).ToString(@"hh\:mm") : "?:??";
        public bool IsFlatRatePresent => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.IsFixedPrice;
        /// <summary>
        /// Empty unless the current job is fixed price. The price is formatted with the app's
        /// current culture.
        /// </summary>
        public string FlatRateText => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) || !currentJob.IsFixedPrice ? "" : Money.DecimalToCurrencyString(currentJob.FixedPrice, AppState.CurrentCulture);
        public bool CanShowCurrentJob => AppState.Jobs.CanDisplayCurrentJobToDriver;
        public bool IsAbbreviatedJob => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.IsAbbreviatedJob;
        public string AbbreviatedTripInstructionsText => AppState.Language.Abbreviated_Trip_Instruction;
        public string RetrieveFullTripDetailsText => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) || !currentJob.IsRetrievingJobData ? AppState.Language.Retrieve_Trip_Details : AppState.Language.Retrieve_Trip_Details_In_Progress;
        public string MultiplyText => "×";
        public bool RetrieveFullTripDetailsButtonEnabled => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) || !currentJob.IsRetrievingJobData;
        public bool HasPayBackLevel => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.JobPacket.HasPayBackLevel && currentJob.JobPacket.PayBackLevel > 0;
        /// <summary>
        /// Empty unless the packet has a pay-back level above zero, matching the HasPayBackLevel
        /// test so the text and its visibility agree.
        /// </summary>
        public string PayBackLevel => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) || !currentJob.JobPacket.HasPayBackLevel || currentJob.JobPacket.PayBackLevel <= 0 ? string.Empty : $"{currentJob.JobPacket.PayBackLevel.ToString()}";

        /// <summary>
        /// Any one attribute (fleet text, payment method, product type or service level) is enough
        /// to show the attribute area.
        /// </summary>
        public bool HasJobAttributes => ShowJobFleetText || HasPaymentMethod || HasProductType || HasServiceLevel;
        public bool HasProductType => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.JobPacket.HasProductType;
        public string ProductType => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) || !currentJob.JobPacket.HasProductType ? string.Empty : $"{currentJob.JobPacket.ProductType}";
        public string ProductTypeIconText => $"{AppState.Language.Product_Abbreviation}";
        public bool HasServiceLevel => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.JobPacket.HasServiceLevel;
        public string ServiceLevel => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) || !currentJob.JobPacket.HasServiceLevel ? string.Empty : $"{currentJob.JobPacket.ServiceLevel}";
        public string ServiceLevelIconText => $"{AppState.Language.Service_Abbreviation}";
        public bool HasPaymentMethod => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.JobPacket.HasPaymentMethod;
        public string PaymentMethod => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) || !currentJob.JobPacket.HasPaymentMethod ? string.Empty : $"{currentJob.JobPacket.PaymentMethod}";
        public bool HasIvtRcci => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.IsIvtCnp;
        public string IvtRcciText => AppState.Language.Network_Booking;
        public string PaymentMethodIconText => $"{AppState.Language.Payment_Abbreviation}";
        /// <summary>
        /// Needs a current job that is not a street hail, a non-blank job-sheet layout in the fleet
        /// settings, and a connected printer.
        /// </summary>
        public bool ShowJobSheetPrintButton => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && !string.IsNullOrWhiteSpace(AppState.CityFleetSettings.JobSheetReceiptLayoutXml) && AppState.Devices.IsPrinterConnected && !currentJob.IsStreetHail;
        /// <summary>
        /// Shown only when the current job may be displayed to the driver and has at least one toll
        /// event.
        /// </summary>
        public bool ShowTollButton => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && AppState.Jobs.CanDisplayJobToDriver(currentJob) && currentJob.TollEvents.Count > 0;
        public string TollsLabel => $"{AppState.Language.Tolls}:";
        public string TollsHeaderText => $"{AppState.Language.Tolls}";
        public string ChangeTollsButtonText => AppState.Language.Tolls_edit_or_show;
        public string PromoText => AppState.Language.Promotion_Short;
        public string TollGantryNameText => AppState.Language.Gantry_Name;
        public string TollChargeText => AppState.Language.Toll_Charge;
        public string TotalText => AppState.Language.Total;
        public string AddPassengerText => "Add Rider";
        public string RcciText => AppState.Language.RCCI;
        public string TotalTollText => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) ? "" : Money.CentsToCurrencyString(currentJob.TollCents, AppState.CurrentCulture);

        /// <summary>
        /// Raises only on a real change. Prepare and ViewDestroy assign false to make sure the
        /// dialog starts and ends closed.
        /// </summary>
        public bool IsTollDialogVisible
        {
            get => _IsTollDialogVisible;
            set
            {
                if (value != _IsTollDialogVisible)
                {
                    _IsTollDialogVisible = value;
                    RaisePropertyChanged(() => IsTollDialogVisible);
                }
            }
        }

        public bool AddTollsToRunningFare => AppState.ConfigModules.VehicleSettings.MeterSettings.AddTollsToRunningFare;

        /// <summary>
        /// With no job, returns a new empty list, so a bound list never sees null.
        /// </summary>
        public List<ClientProtocol.Tolls.TollEvent> Tolls => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) ? new List<ClientProtocol.Tolls.TollEvent>() : currentJob.TollEvents;
        public string PrintJobSheetText => AppState.Language.Print_Job_Sheet;
        public bool IsCallOutVisible => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.IsCallOutVisible;

        /// <summary>
        /// Appends the used/total count only after the first call-out: for used 1 and total 3 the
        /// text ends in " (1/3)". When used is 0, the plain label is shown.
        /// </summary>
        public string CallOutButtonText
        {
            get
            {
                var text = AppState.Language.Call_Out;
                if (AppState.Jobs.TryGetCurrentJob(out JobData currentJob))
                {
                    var (used, total) = currentJob.CallOutsRemaining();

                    if (used > 0)
                    {
                        text += $" ({used.ToString()}/{total.ToString()})";
                    }
                }
                return text;
            }
        }

        public bool IsLocationEventMessagesMenuVisible
        {
            get => _IsLocationEventMessagesMenuVisible;
            set
            {
                _IsLocationEventMessagesMenuVisible = value;
                this.RaisePropertyChanged(() => IsLocationEventMessagesMenuVisible);
            }
        }

        public List<LocationEventMessage> LocationEventMessages => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) ? new List<LocationEventMessage>() : currentJob.LocationEventMessages;
        /// <summary>
        /// Mirrors ValidatePaymentText: both depend on the job's payment awaiting verification.
        /// </summary>
        public bool IsPaymentVerificationButtonVisible => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.IsPaymentAwaitingVerification;

        /// <summary>
        /// At least one authorization service (ride card or manual) must support both manual entry
        /// and balance check. The job must have no location event messages and no RCCI. If a card
        /// is already pending, the button only shows when the service matching that card type
        /// allows card removal.
        /// </summary>
        public bool IsCardButtonVisible => (AppState.CityFleetSettings.RideCardAuthorizationService.IsManualEntrySupported && AppState.CityFleetSettings.RideCardAuthorizationService.IsBalanceCheckSupported || AppState.CityFleetSettings.ManualAuthorizationService.IsManualEntrySupported && AppState.CityFleetSettings.ManualAuthorizationService.IsBalanceCheckSupported) && AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && !currentJob.JobPacket.HasLocationEventMessages && !currentJob.IsRcciPresent && (currentJob.PendingCreditCard == null ? true :
                currentJob.PendingCreditCard.IsRideCard ? AppState.CityFleetSettings.RideCardAuthorizationService.IsCardRemovalAllowed : AppState.CityFleetSettings.ManualAuthorizationService.IsCardRemovalAllowed);

        /// <summary>
        /// Needs a base connection, advanced accounts enabled and a displayable current job. Then
        /// either an account can be added (account jobs allowed, or an account card prefix
        /// configured) or one can be removed.
        /// </summary>
        public bool IsAccountButtonVisible => AppState.CommsUdp.IsConnectedToBase && !AppState.CityFleetSettings.NoAdvancedAccounts && AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && AppState.Jobs.CanDisplayJobToDriver(currentJob) && ((currentJob.CanAddAccount && (AppState.ConfigModules.VehicleSettings.JobSettings.IsAccountJobAllowed || !string.IsNullOrEmpty(AppState.CityFleetSettings.AccountCardsPrefix))) || currentJob.CanRemoveAccount);

        public bool IsAddRideShareVisible => AppState.CityFleetSettings.IsSharedRideSupported;

        /// <summary>
        /// Derived from JobFleetText, so it is empty, and the text hidden, whenever there is no job
        /// or the job has no fleet text.
        /// </summary>
        public bool ShowJobFleetText => !string.IsNullOrEmpty(JobFleetText);

        public string JobFleetText => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) ? "" : currentJob.JobFleetText;

        public string FleetIconText => $"{AppState.Language.Fleet_Abbreviation}";

        /// <summary>
        /// Street hails always show the requested-pickup row. Bookings show it only when their
        /// first pickup location asks for the requested arrival time.
        /// </summary>
        public bool ShowJobRequestedPickup => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && (currentJob.IsStreetHail || currentJob.FirstPickupLocation.ShowJobRequestedArrivalTime);

        /// <summary>
        /// GIRO bookings whose current access location has a requested arrival time show that time.
        /// Every other case falls back to the job's request time text, or "" without a job.
        /// </summary>
        public string JobTimeText
        {
            get
            {
                if (!AppState.Jobs.TryGetCurrentJob(out JobData currentJob))
                {
                    return "";
                }

                if (currentJob.IsGIROBooking && currentJob.TryGetCurrentAccessLocation(out JobLocation currentLocation) && currentLocation.HasRequestedArrivalTime)
                {
                    return currentLocation.RequestedArrivalTimeText;
                }
                return currentJob.JobRequestTimeText;
            }
        }

        /// <summary>
        /// With no job or no pending account, the label offers to add: the add-account text when
        /// account jobs are allowed, the add-card text otherwise. A pending account with an empty
        /// CardType offers account removal; one with a card type offers card removal.
        /// </summary>
        public string AccountButtonText
        {
            get
            {
                if (!AppState.Jobs.TryGetCurrentJob(out JobData currentJob) || currentJob.PendingAccount == null)
                {
                    return !AppState.ConfigModules.VehicleSettings.JobSettings.IsAccountJobAllowed ? AppState.Language.Add_Card : AppState.Language.Add_Account;
                }
                if (string.IsNullOrEmpty(currentJob.PendingAccount.CardType))
                {
                    return AppState.Language.Remove_Account;
                }
                else
                {
                    return AppState.Language.Remove_Card;
                }
            }
        }

        public string CardButtonText
        {
            get
            {
                // While a credit card is pending, the label is the remove text plus the card's
                // mask on a second line. Otherwise it is the add-card text.
                return AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.IsCreditCardPending ? AppState.Language.Remove + "\n" + currentJob.PendingCreditCard?.CardNumberMask : AppState.Language.Add_Card;
            }
        }

        /// <summary>
        /// Returns the job's own collection, so changes to it reach the view. Without a job, it
        /// returns a new empty collection, which makes the refresh loops below do nothing.
        /// </summary>
        public ObservableCollection<JobLocation> VisibleJobLocations => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) ? new ObservableCollection<JobLocation>() : currentJob.VisibleJobLocations;

        public bool HasJobConditions => !string.IsNullOrEmpty(JobConditionsText);

        public string JobConditionsText => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) ? "" : currentJob.JobPacket.JobConditionsText;

        /// <summary>
        /// While on a job the driver may see, the text is empty. While on a job that cannot be
        /// shown, it may hold a street-hail notice and, with more than one job onboard, a hint
        /// about Active Trips. When off all jobs, the text depends on whether GPS work is
        /// available.
        /// </summary>
        public string NoJobsText
        {
            get
            {
                if (AppState.Jobs.IsOnJob)
                {
                    if (AppState.Jobs.CanDisplayCurrentJobToDriver)
                    {
                        return "";
                    }

                    string noJobsText = string.Empty;
                    if (AppState.Jobs.TryGetCurrentJob(out JobData currentJobData) && currentJobData.IsStreetHail && AppState.ConfigModules.VehicleSettings.JobSettings.DoNotShowStreetHails)
                    {
                        noJobsText = AppState.Language.You_are_currently_on_a_hail;
                    }

                    if (IsMoreThanOneJobOnBoard)
                    {
                        noJobsText += "\n" + AppState.Language.Use_Active_Trips_button_to_see_your_next_scheduled_trips;
                    }
                    return noJobsText;
                }

                return AppState.Vehicle.IsGpsWorkAvailable
                    ? AppState.Language.You_do_not_presently_have_any_active_trips
                    : AppState.Language.You_do_not_presently_have_any_active_tripsnnGo_On_Duty_to_be_offered_trips;
            }
        }

        public bool IsDispatchedBookingOnBoard => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.IsDispatchedBooking;
        public bool IsMeterOnForCurrentJob => AppState.Jobs.IsMeterOnForCurrentJob;
        /// <summary>
        /// TAXA435 bookings count as charging only once the meter has started charging. Other jobs
        /// count as charging as soon as the meter runs.
        /// </summary>
        public bool IsMeterChargingForCurrentJob => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && (currentJob.IsTAXA435Booking ? currentJob.HasMeterStartedCharging : currentJob.IsMeterRunning);
        public string MeterButtonText => !IsMeterOnForCurrentJob ? AppState.Language.Pick_Up : AppState.Language.Drop_Off;
        /// <summary>
        /// Hidden only while the meter is on for the current job and the soft meter is running.
        /// </summary>
        public bool IsMeterButtonVisible => !IsMeterOnForCurrentJob || !AppState.SoftMeter.IsRunning;
        public bool IsStreetHail => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.IsStreetHail;
        public bool IsVisibleStreetHail => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.IsStreetHail && AppState.Jobs.CanDisplayJobToDriver(currentJob);
        public bool IsBooking => !IsStreetHail;

        /// <summary>
        /// JobLegIndex is zero-based, so index 0 of 3 locations is passed as 1 and 3 to the stop
        /// format string. The text is empty without a job or a current access location.
        /// </summary>
        public string LocationEventsStopInformationText => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) || !currentJob.TryGetCurrentAccessLocation(out JobLocation currentLocation) ? "" : string.Format(AppState.Language.Stop_n_out_of_n, currentLocation.JobLegIndex + 1, currentJob.JobPacket.JobLocations.Count);
        public bool HasLocationEventsStopInformation => !string.IsNullOrEmpty(LocationEventsStopInformationText);
        public bool ShowAirportSignageButton => AppState.CityFleetSettings.ShowAirportPickupSignage && AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.HasAccountName;

        #endregion Job Data

        #region Promotion Details

        /// <summary>
        /// The ETA shows only with the meter off, ETA enabled in settings and a job that has an
        /// ETA. The job must also have no current access location, or be still heading to an
        /// unarrived first location.
        /// </summary>
        public bool IsETAVisible => !AppState.Jobs.IsMeterOn && AppState.ConfigModules.VehicleSettings.JobSettings.ShowETA && AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.HasETA && (!currentJob.TryGetCurrentAccessLocation(out JobLocation currentLocation) || (currentLocation.IsFirstLocation && !currentLocation.IsArrived));

        public bool IsAdjustETAButtonVisible => AppState.ConfigModules.VehicleSettings.JobSettings.AllowAdjustETA;
        public string ETAPickupText => AppState.Language.ETA + ":";

        /// <summary>
        /// The stored ETA is UTC and is converted to device local time as 24-hour HH:mm.
        /// </summary>
        public string ETAToLocalTime => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) || !currentJob.HasETA ? "" : currentJob.TurnByTurnETAFirstPickupUtc.ToLocalTime().ToString("HH:mm");

        public string ETAButtonText => ETAPickupText + " " + ETAToLocalTime;
        public string DelayText => AppState.Language.Delay;

        /// <summary>
        /// The setter is private, so only the delay commands open or close the dialog. Opening it
        /// clears the minutes entry, which means the delay must be typed again each time.
        /// </summary>
        public bool IsDelayDialogVisible
        {
            get => _IsDelayDialogVisible;
            private set
            {
                if (_IsDelayDialogVisible != value)
                {
                    _IsDelayDialogVisible = value;

                    if (_IsDelayDialogVisible)
                    {
                        ETAMinutesString = "";
                    }

                    RaisePropertyChanged(() => IsDelayDialogVisible);
                }
            }
        }

        public string AdjustETAInstructionText => AppState.Language.Adjust_ETA_Instructions;

        /// <summary>
        /// Built once in the constructor and bound to ETAMinutesString through the keypad
        /// callbacks.
        /// </summary>
        public IList<KeypadObject> ETAKeypadItems { get; private set; }



        #endregion Promotion Details

        public int ManualExtraCents { get; set; }
        /// <summary>
        /// Formatted from the shared Vellazo cents: 1234 becomes the current-culture currency
        /// string for 12.34 when the currency has two decimal places.
        /// </summary>
        public string VellazoManualExtrasPrice => Money.CentsToCurrencyString(VellazoLocalManualExtrasPriceCents, AppState.CurrentCulture);

        /// <summary>
        /// The value lives on AppState.VellazoMeter, not in this view model, so it persists across
        /// instances. The setter raises both the cents and the formatted price only when the value
        /// actually changes.
        /// </summary>
        public int VellazoLocalManualExtrasPriceCents
        {
            get => AppState.VellazoMeter.ManualExtraCents;
            set
            {
                if (AppState.VellazoMeter.ManualExtraCents != value)
                {
                    AppState.VellazoMeter.ManualExtraCents = value;
                    RaisePropertyChanged(nameof(VellazoLocalManualExtrasPriceCents));
                    RaisePropertyChanged(nameof(VellazoManualExtrasPrice));
                }
            }
        }

        public string TariffLabelText => AppState.Language.Tariff;
        public string ExtraLabelText => AppState.Language.Extras;

        public IList<KeypadObject> KeypadItems { get; private set; }

        /// <summary>
        /// A public field set once during construction, so a language change afterwards does not
        /// reach it.
        /// </summary>
        public string ManualExtraLabelText = AppState.Language.Manual_Extras;

        private string eTAMinutesString = "";

        /// <summary>
        /// Raises on every assignment, including the clear done when the delay dialog opens.
        /// </summary>
        public string ETAMinutesString { get => eTAMinutesString; set { eTAMinutesString = value; RaisePropertyChanged(() => ETAMinutesString); } }

        public bool IsArriveTimeVisible => AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.FirstPickupLocation.HasArriveTime;

        public string ArriveTimeText => !AppState.Jobs.TryGetCurrentJob(out JobData currentJob) ? "" : currentJob.FirstPickupLocation.ArriveTimeText;

        public string ArrivedText => $"{AppState.Language.Arrived}: ";

        public override void Start()
        {
            base.Start();
        }

        public override Task Initialize()
        {
            return base.Initialize();
        }

        public override void ViewCreated()
        {
            base.ViewCreated();
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
        }

        /// <summary>
        /// Subscribes the handlers that ViewDestroy removes. Each += here needs its matching -=
        /// there, or a dead view model keeps receiving vehicle, job, VoIP and location events. The
        /// timer starts at once when a job is already metered.
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();
            IsTollDialogVisible = false;
            AppState.Vehicle.OutstandingQueryChanged += VehicleState_OutstandingQueryChanged;
            AppState.Jobs.QueryOnActiveTripRaised += Jobs_QueryOnActiveTripRaised;

            // Start a timer for updating any time elapsed
            if (AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.IsMeterStarted)
            {
                JobDurationTimer.Start(false);
            }

            if (AppState.NativeSystem.TryGetVoipClient(out IVoipClient voipClient))
            {
                voipClient.VoipUpdate += VoipClient_VoipUpdate;
            }

            AppState.Location.LocationChanged += Location_LocationChanged;
        }

        /// <summary>
        /// Undoes every subscription from Prepare and closes the query menu and toll dialog. The
        /// VoIP client is looked up again, so if it is no longer available its handler stays
        /// attached to the old client.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            IsTollDialogVisible = false;
            AppState.Vehicle.OutstandingQueryChanged -= VehicleState_OutstandingQueryChanged;
            AppState.Jobs.QueryOnActiveTripRaised -= Jobs_QueryOnActiveTripRaised;
            IsNewQueryMenuVisisble = false;
            IsTollDialogVisible = false;
            if (AppState.NativeSystem.TryGetVoipClient(out IVoipClient voipClient))
            {
                voipClient.VoipUpdate -= VoipClient_VoipUpdate;
            }

            AppState.Location.LocationChanged -= Location_LocationChanged;
        }

        /// <summary>
        /// Location refreshes are throttled to one per 10 seconds. Take the last refresh at t=0: an
        /// event at t=12 refreshes at once. An event at t=4 moves the mark to t=10, waits 6000 ms,
        /// then refreshes. A further event at t=7 finds the mark (t=10) not in the past and is
        /// dropped.
        /// </summary>
        private async void Location_LocationChanged(object sender, LocationData e)
        {
            var now = DateTime.UtcNow;
            if (LastLocationRefresh_UTC < now.AddSeconds(-10))
            {
                LastLocationRefresh_UTC = now;
                RefreshLocationDependentProperties();
                return;
            }
            if (LastLocationRefresh_UTC < now)
            {
                LastLocationRefresh_UTC = LastLocationRefresh_UTC.AddSeconds(10);
                await Task.Delay((int)(LastLocationRefresh_UTC - now).TotalMilliseconds);
                RefreshLocationDependentProperties();
            }
        }

        #region Data Refreshing

        /// <summary>
        /// Only lets each visible location recompute its location-dependent values; it does not
        /// rebind the collection itself.
        /// </summary>
        private void RefreshLocationDependentProperties()
        {
            foreach (JobLocation jobLocation in VisibleJobLocations)
            {
                jobLocation.RefreshLocationDependentProperties();
            }
        }

        /// <summary>
        /// A call state change can affect location rows, query availability and the query label, so
        /// all are raised together.
        /// </summary>
        private void VoipClient_VoipUpdate(object sender, CurrentCallState e)
        {
            RefreshAllLocations();
            RaisePropertyChanged(() => QueriesEnabled);
            RaisePropertyChanged(() => NewQueryText);
            RaisePropertyChanged(() => Queries); // refresh to see if query button is visible
        }

        /// <summary>
        /// Raises the collection first so the view picks up a new job's locations. Each location
        /// then re-raises all of its properties.
        /// </summary>
        private void RefreshAllLocations()
        {
            RaisePropertyChanged(() => VisibleJobLocations);
            foreach (JobLocation jobLocation in VisibleJobLocations)
            {
                jobLocation.RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// The timer start waits one second after the change, and the handler is async void, so a
        /// quick second job change can run its Stop before the first handler's Start. Location rows
        /// are rebuilt only for non-GIRO jobs on meter-on or location-perform changes. Arrival
        /// refreshes the ETA and arrive-time visibility.
        /// </summary>
        protected override async void JobState_CurrentJobChanged(object sender, JobState.JobChangeData jobChangeData)
        {
            base.JobState_CurrentJobChanged(sender, jobChangeData);

            JobData currentJob = jobChangeData.Job;
            if (currentJob?.IsMeterStarted == true)
            {
                await Task.Delay(1000);
                JobDurationTimer.Start(false);
            }
            else
            {
                JobDurationTimer.Stop();
            }

            if (currentJob != null && !currentJob.IsGIROBooking)
            {
                switch (jobChangeData.ChangeReason)
                {
                    case JobState.JobChangeReason.MeterOn:
                    case JobState.JobChangeReason.JobLocationPerform:
                        RefreshAllLocations();
                        break;
                }
            }

            if (currentJob != null && jobChangeData.ChangeReason == JobState.JobChangeReason.JobLocationArrive)
            {
                RaisePropertyChanged(() => IsETAVisible);
                RaisePropertyChanged(() => IsArriveTimeVisible);
            }
        }

        #endregion Data Refreshing

        #region Commands

        /// <summary>
        /// An outstanding query forces the query menu closed. The label is raised in every case so
        /// it switches between the query and waiting wording.
        /// </summary>
        private void VehicleState_OutstandingQueryChanged(object sender, bool e)
        {
            if (AppState.Vehicle.HasOutstandingQuery)
            {
                IsNewQueryMenuVisisble = false;
            }
            RaisePropertyChanged(() => NewQueryText);
            RaisePropertyChanged(() => NewQueryText);
        }

        /// <summary>
        /// Any swipe direction runs the navigate command of the first visible location; with no
        /// locations, the swipe is ignored.
        /// </summary>
        public override void VehicleState_SwipeDetected(object sender, TouchScreenSwipeDirection direction)
        {
            if (VisibleJobLocations.Count > 0)
            {
                VisibleJobLocations[0].NavigateCommand.Execute(null);
            }
        }

        /// <summary>
        /// Follows the same flow as NewQueryCommand, triggered from job state. While a query is
        /// pending, Yes cancels it, killing the phone call when the VoIP client is on a customer
        /// call, and hides the VoIP dialog. Otherwise the location-event menu opens, or the plain
        /// query menu toggles.
        /// </summary>
        private void Jobs_QueryOnActiveTripRaised(object sender, EventArgs e)
        {
            IsPaymentViewVisible = false;

            if (AppState.Vehicle.HasOutstandingQuery)
            {
                MessageResponse[] messageResponses =
                    new[] {
                        new MessageResponse(AppState.Language.No,Color_DefaultButton,() => {  }),
                        new MessageResponse(AppState.Language.Yes,Color_Confirm,() =>
                        {
                            if (AppState.NativeSystem.TryGetVoipClient(out IVoipClient voipClient))
                            {
                                if (voipClient.CurrentState.IsCustomerCall)
                                {
                                    AppState.CommsUdp.SendCancelQuery(MTDECoreTypes.PhoneCallQueryResponseStatus.QUERY_RESPONSE_KILL_PHONE_CALL);
                                }
                                else
                                {
                                    AppState.CommsUdp.SendCancelQuery(0);
                                }
                                voipClient.HideVoipDialog();
                            }
                            else
                            {
                                AppState.CommsUdp.SendCancelQuery(0);
                            }
                        }) };
                AppState.Messages.DisplayImmediateNotification(AppState.Language.Would_you_like_to_stop_waiting_for_the_operator, "", messageResponses);
            }
            else
            {
                if ((AppState.Jobs.SelectedActiveJob != null && AppState.Jobs.SelectedActiveJob.HasLocationEventMessages) || (AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.HasLocationEventMessages))
                {
                    IsLocationEventMessagesMenuVisible = true;
                    IsNewQueryMenuVisisble = false;
                }
                else
                {
                    IsNewQueryMenuVisisble = !IsNewQueryMenuVisisble;
                }
            }
        }   

        // Vellazo
        public ICommand VellazoExtraClickCommand => new MvxCommand<VellazoExtra>(vellazoExtra =>
        {
            // A null parameter from the binding is ignored.
            if (vellazoExtra is null)
            {
                return;
            }

            vellazoExtra.IsSelected = !vellazoExtra.IsSelected;

            // Deselecting needs no further work. Only a new selection clears the extras configured
            // as mutually exclusive with it.
            if (!vellazoExtra.IsSelected) return;

            // Deal with mutually exclusive extras
            List<int> mutuallyExclusiveExtras = AppState.ConfigModules.MeterExtrasModule.GetMutuallyExclusiveExtras(vellazoExtra.ExtraId);
            // A null or empty exclusion list from the extras module means the extra conflicts with
            // nothing.
            if (mutuallyExclusiveExtras == null || !mutuallyExclusiveExtras.Any()) return;

            foreach (VellazoExtra extra in VellazoExtras)
            {
                if (mutuallyExclusiveExtras.Contains(extra.ExtraId) && extra.IsSelected)
                {
                    extra.IsSelected = false;
                }
            }
        });

        /// <summary>
        /// The flag is set false and then negated, so this command always leaves the extras dialog
        /// open. Opening it this way skips the selection reset done by
        /// VellazoToggleExtrasDialogCommand.
        /// </summary>
        public ICommand ShowVellazoExtraCommand => new MvxCommand(() =>
        {
            IsVellazoExtrasDialogVisible = false;
            IsVellazoExtrasDialogVisible = !IsVellazoExtrasDialogVisible;
            RaisePropertyChanged(nameof(IsVellazoExtrasDialogVisible));
            RaisePropertyChanged(nameof(IsVellazoExtraButtonVisible));
            RaisePropertyChanged(nameof(IsVellazoMeterTariffChangeVisible));
        });

        /// <summary>
        /// Also raises the close-button visibility, which is the inverse of the keyboard flag and
        /// does not notify itself.
        /// </summary>
        public ICommand VellazoToggleFreeFormatExtrasKeyboardCommand => new MvxCommand(() =>
        {
            IsVellazoFreeFormatExtrasKeyboardVisible = !IsVellazoFreeFormatExtrasKeyboardVisible;
            RaisePropertyChanged(nameof(IsVellazoCloseExtraBtnVisible));
        });

        /// <summary>
        /// Opening the dialog resets every selection to its confirmed state, discarding unsaved
        /// clicks. Closing it hides the keyboard, commits selections as confirmed, then sends the
        /// totals to the device.
        /// </summary>
        public ICommand VellazoToggleExtrasDialogCommand => new MvxCommand(() =>
        {
            IsVellazoExtrasDialogVisible = !IsVellazoExtrasDialogVisible;
            RaisePropertyChanged(nameof(IsVellazoExtraButtonVisible));
            RaisePropertyChanged(nameof(IsVellazoExtrasDialogVisible));
            RaisePropertyChanged(nameof(IsVellazoMeterTariffChangeVisible));

            if (IsVellazoExtrasDialogVisible)
            {
                foreach (var extra in VellazoExtras)
                {
                    extra.IsSelected = extra.IsConfirmed;
                }
            }
            else
            {
                IsVellazoFreeFormatExtrasKeyboardVisible = false;
                foreach (var extra in VellazoExtras)
                {
                    // XOR is true only where the selected and confirmed states differ, so only
                    // changed extras are written.
                    if (extra.IsConfirmed ^ extra.IsSelected)
                    {
                        extra.IsConfirmed = extra.IsSelected;
                    }
                }

                // Sends two values in this order: the applied extras converted to cents, then the
                // manual extra cents from the keypad.
                DeviceManager.Instance.SetExtras(new List<int>
                {
                    Money.DecimalToCents(AppState.VellazoMeter.AppliedVellazoExtras, AppState.CurrentCulture),
                    VellazoLocalManualExtrasPriceCents
                });
            }
        });

        /// <summary>
        /// Navigates without awaiting a result. The tariff choice is made on the selection page.
        /// </summary>
        public ICommand ChangeVellazoMeterTariffCommand => new MvxCommand(async () =>
        {
            await AppState.PageNav.NavigateAsync<VellazoMeterTariffSelectionViewModel>(false);
        });

        /// <summary>
        /// Raises only on a change. The toggle command raises IsVellazoCloseExtraBtnVisible
        /// separately.
        /// </summary>
        public bool IsVellazoFreeFormatExtrasKeyboardVisible
        {
            get => _isVellazoFreeFormatKeyboardVisible;
            set
            {
                if (_isVellazoFreeFormatKeyboardVisible != value)
                {
                    _isVellazoFreeFormatKeyboardVisible = value;
                    RaisePropertyChanged(() => IsVellazoFreeFormatExtrasKeyboardVisible);
                }
            }
        }

        public bool IsVellazoCloseExtraBtnVisible => !IsVellazoFreeFormatExtrasKeyboardVisible;
        // End Vellazo

        public ICommand ShowPaymentViewCommand => new MvxCommand(() =>
        {
            // Opening or closing the payment view always closes the query menu, so the two
            // overlays are never left open together by this command.
            IsNewQueryMenuVisisble = false;
            IsPaymentViewVisible = !IsPaymentViewVisible;
        });

        /// <summary>
        /// Closes the payment view first. While a query is pending, it asks whether to stop waiting
        /// instead of opening a new query.
        /// </summary>
        public ICommand NewQueryCommand => new MvxCommand(() =>
        {
            IsPaymentViewVisible = false;

            if (AppState.Vehicle.HasOutstandingQuery)
            {
                MessageResponse[] messageResponses =
                    new[] {
                        new MessageResponse(AppState.Language.No,Color_DefaultButton,() => {  }),
                        new MessageResponse(AppState.Language.Yes,Color_Confirm,() =>
                        {
                            // A customer call is cancelled with the kill-phone-call status; every
                            // other case sends status 0. The VoIP dialog is hidden only when a
                            // client exists.
                            if (AppState.NativeSystem.TryGetVoipClient(out IVoipClient voipClient))
                            {
                                if (voipClient.CurrentState.IsCustomerCall)
                                {
                                    AppState.CommsUdp.SendCancelQuery(MTDECoreTypes.PhoneCallQueryResponseStatus.QUERY_RESPONSE_KILL_PHONE_CALL);
                                }
                                else
                                {
                                    AppState.CommsUdp.SendCancelQuery(0);
                                }
                                voipClient.HideVoipDialog();
                            }
                            else
                            {
                                AppState.CommsUdp.SendCancelQuery(0);
                            }
                        }) };
                AppState.Messages.DisplayImmediateNotification(AppState.Language.Would_you_like_to_stop_waiting_for_the_operator, "", messageResponses);
            }
            else
            {
                // The selected active job is checked before the current job, so location-event
                // messages on either one open the location-event menu instead of the query list.
                if ((AppState.Jobs.SelectedActiveJob != null && AppState.Jobs.SelectedActiveJob.HasLocationEventMessages) || (AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && currentJob.HasLocationEventMessages))
                {
                    IsLocationEventMessagesMenuVisible = true;
                    IsNewQueryMenuVisisble = false;
                }
                else
                {
                    IsNewQueryMenuVisisble = !IsNewQueryMenuVisisble;
                }
            }
        });

        public ICommand CloseQueryMenuCommand => new MvxCommand(() =>
        {
            IsNewQueryMenuVisisble = false;
        });

        public ICommand CloseLocationEventMessagesMenuCommand => new MvxCommand(() =>
        {
            IsLocationEventMessagesMenuVisible = false;
        });

        public ICommand AccountCommand => new MvxAsyncCommand(async () =>
        {
            // With an account pending, removal is immediate unless the base assigned the account
            // number; in that case, removal waits for the driver to confirm. Without a pending
            // account, this opens the account page. All properties are raised afterwards, since
            // payment buttons and labels depend on the account.
            if (AppState.Jobs.TryGetCurrentJob(out JobData currentJob))
            {
                if (currentJob.IsAccountPending)
                {
                    if (currentJob.IsBaseAssignedAccountNumberPresent)
                    {
                        MessageResponse[] messageResponses =
                            new[] {
                                new MessageResponse(AppState.Language.Confirm,Color_Confirm, () => { currentJob.RemovePendingAccount(); IsPaymentViewVisible = false; }),
                                new MessageResponse(AppState.Language.Cancel,Color_DefaultButton, () =>
                                {

                                }) };
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Remove_Booking_Account, AppState.Language.This_will_permanently_remove_the_account_from_this_booking, messageResponses);
                    }
                    else
                    {
                        currentJob.RemovePendingAccount();
                        IsPaymentViewVisible = false;
                    }
                }
                else
                {
                    await AppState.PageNav.NavigateAsync<AccountViewModel>(false);
                }
                RaiseAllPropertiesChanged();
            }
        });

        /// <summary>
        /// Waits for the job to fetch its abbreviated data, then raises every property. While the
        /// fetch runs, the job's retrieving flag disables the button and changes its label.
        /// </summary>
        public ICommand RetrieveFullTripDetailsCommand => new MvxAsyncCommand(async () =>
        {
            if (AppState.Jobs.TryGetCurrentJob(out JobData currentJob))
            {
                await currentJob.CheckAbbreviatedJobDataAsync();
                await RaiseAllPropertiesChanged();
            }
        });

        /// <summary>
        /// Removing a pending card also resets the payment screen on the device. Adding one goes
        /// through the credit card page. All properties are raised either way.
        /// </summary>
        public ICommand AddRemoveCardCommand => new MvxAsyncCommand(async () =>
        {
            if (AppState.Jobs.TryGetCurrentJob(out JobData currentJob))
            {
                if (currentJob.IsCreditCardPending)
                {
                    currentJob.RemovePendingCreditCard();
                    AppState.Devices.ResetPaymentScreen();
                }
                else
                {
                    await AppState.PageNav.NavigateAsync<CreditCardViewModel>(false);
                }

                RaiseAllPropertiesChanged();
            }
        });

        /// <summary>
        /// Only navigates while on a job; the page itself handles verification.
        /// </summary>
        public ICommand PaymentVerificationCommand => new MvxAsyncCommand(async () =>
        {
            if (AppState.Jobs.IsOnJob)
            {
                await AppState.PageNav.NavigateAsync<PaymentVerificationViewModel>(false);
            }
        });

        /// <summary>
        /// The job records the call-out. Visibility and the used/total label are raised because
        /// both are derived from the job's call-out count.
        /// </summary>
        public ICommand CallOutCommand => new MvxCommand(() =>
        {
            if (AppState.Jobs.TryGetCurrentJob(out JobData currentJob))
            {
                currentJob.CallOut();
                RaisePropertyChanged(() => IsCallOutVisible);
                RaisePropertyChanged(() => CallOutButtonText);
            }
        });

        public ICommand ShowOnboardJobsCommand => new MvxCommand(() =>
        {
            IsOnboardJobListViewVisible = true;
        });

        /// <summary>
        /// Closing the list also clears the query active job, so a later query no longer targets
        /// the job picked from the list.
        /// </summary>
        public ICommand CloseOnboardJobsCommand => new MvxCommand(() =>
        {
            IsOnboardJobListViewVisible = false;
            AppState.Jobs.SetQueryActiveJobCommand(null);
        });

        public ICommand PrintJobSheetCommand => new MvxCommand(() =>
        {
            if (AppState.Jobs.TryGetCurrentJob(out JobData currentJob))
            {
                AppState.Devices.PrintJobSheet(currentJob);
            }
        });

        public ICommand ShowTollsCommand => new MvxCommand(() =>
        {
            IsTollDialogVisible = true;
        });

        public ICommand CloseTollsDialogCommand => new MvxCommand(() =>
        {
            IsTollDialogVisible = false;
        });

        /// <summary>
        /// The account name of the current job is passed as the display name for the signage page.
        /// </summary>
        public ICommand ShowAirportPickupSignageCommand => new MvxAsyncCommand(async () =>
        {
            if (AppState.Jobs.TryGetCurrentJob(out JobData currentJob))
            {

                await AppState.PageNav.NavigateAsync<AirportPickupSignageViewModel, AirportPickupParameter>(new AirportPickupParameter
                {
                    DisplayName = currentJob.AccountName
                });
            }
        });

        /// <summary>
        /// The cost passed is the soft meter's flag fall and fare, or 0 when no fare distance has
        /// been covered, along with the total distance. The ride share is tagged with the local
        /// time as HH:mm:ss and automatic allocation.
        /// </summary>
        public ICommand AddRideShareCommand => new MvxCommand(() =>
        {
            if (AppState.Jobs.TryGetCurrentJob(out JobData currentJob))
            {
                decimal avgKmCost = AppState.SoftMeter.FareDistance > 0m ? AppState.SoftMeter.FlagFallAndFare : 0m;

                currentJob.AddRideShare(new RideShare(DateTime.Now.ToString("HH:mm:ss"), RideShare.AllocationTypeEnum.Automatic), avgKmCost, AppState.SoftMeter.TotalDistance);
            }
        });

        /// <summary>
        /// Toggles the dialog; opening it through the private setter clears the previous entry.
        /// </summary>
        public ICommand ShowDelayDialogCommand => new MvxCommand(() =>
        {
            IsDelayDialogVisible = !IsDelayDialogVisible;
        });

        public ICommand HideDelayDialogCommand => new MvxCommand(() =>
        {
            IsDelayDialogVisible = false;
        });

        /// <summary>
        /// Does nothing when there is no job or the entry does not parse: an empty entry, as left
        /// by opening the dialog, keeps the dialog open. For an entry of "15", the new ETA is UTC
        /// now plus 15 minutes.
        /// </summary>
        public ICommand SendDelayCommand => new MvxCommand(() =>
        {
            if (AppState.Jobs.TryGetCurrentJob(out JobData currentJob) && int.TryParse(ETAMinutesString, out int minutesLate))
            {
                currentJob.TurnByTurnETAFirstPickupUtc = DateTime.UtcNow.AddMinutes(minutesLate);

                // The update packet carries only the new ETA. It is queued with the job's inbound
                // info updates instead of being applied here.
                JobInfoUpdate jobInfoUpdate = TaxiTabletUniversal.Core.State.PacketFactory.Instance.PreparePacket<JobInfoUpdate>(new JobInfoUpdate(AppState.ConfigModules.CompressionCodes));
                jobInfoUpdate.ETA = currentJob.TurnByTurnETAFirstPickupUtc;

                AppState.Jobs.EnqueueInboundJobInfoUpdate(currentJob, jobInfoUpdate);

                // The button text is raised because the ETA stored on the job has changed; the
                // dialog then closes.
                this.RaisePropertyChanged(() => ETAButtonText);
                this.IsDelayDialogVisible = false;
            }
        });

        public ICommand AddPromotionCommand => new MvxAsyncCommand(async () =>
        {
            await AppState.PageNav.NavigateAsync<PromotionViewModel>(false);
        });

        /// <summary>
        /// Also hides the details panel so it does not show a promotion that was just removed.
        /// </summary>
        public ICommand RemovePromotionCommand => new MvxCommand(() =>
        {

            if (AppState.Jobs.TryGetCurrentJob(out JobData currentJob))
            {
                currentJob.RemovePromotion();
                IsPromotionDetailVisible = false;
            }
        });
        public ICommand ShowPromotionDetailsCommand => new MvxCommand(() =>
        {
            IsPromotionDetailVisible = true;
        });

        public ICommand HidePromotionDetailsCommand => new MvxCommand(() =>
        {
            IsPromotionDetailVisible = false;
        });
        #endregion Commands
    }
}
