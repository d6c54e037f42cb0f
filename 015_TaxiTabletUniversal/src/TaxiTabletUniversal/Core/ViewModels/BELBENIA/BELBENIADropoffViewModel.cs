/*
 * Drives the fare-split screen at a drop-off. It loads the job's current access location, lists
 * its passengers, and lets the driver enter the amount received from each one on a currency
 * keypad. Tapping a passenger marks it selected and copies its received cents into a shared entry
 * field, which the keypad then edits. AcceptNewValueCommand writes that field back to the
 * passenger, and CloseKeyboardCommand drops it. The private selected-passenger field alone decides
 * whether the number pad shows. The action command then either moves on to tariff selection or
 * performs the location event here.
 */
using DALRIVIO.Practices.Outcomes;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels.BELBENIA
{
    public class BELBENIADropoffViewModel : BasePageViewModel<JobLocationParameter>
    {
        /// <summary>
        /// The setter is marked DisallowNull for nullable analysis. The property is only assigned
        /// in Prepare and stays unset when the job or location lookup fails.
        /// </summary>
        public JobLocation SelectedJobLocation { get; [param: System.Diagnostics.CodeAnalysis.DisallowNull] set; }

        /// <summary>
        /// When the fleet setting to hide deductibles is on, passengers with UseDeductible true are
        /// filtered out into a new list; otherwise the location's own list is returned. Example:
        /// passengers A (UseDeductible true) and B (false) give [B] with the setting on and [A, B]
        /// with it off. With no location loaded a new empty list is returned.
        /// </summary>
        public List<LocationEventDynamicPassengerInfo> SelectedLocationEventPassengers
        {
            get
            {
                if (SelectedJobLocation is not null)
                {
                    if (AppState.CityFleetSettings.BELBENIADoNotDisplayDeductibles)
                        return SelectedJobLocation.LocationEventPassengers.Where(x => x.UseDeductible == false).ToList();
                    else
                        return SelectedJobLocation.LocationEventPassengers;
                }
                else
                    return new List<LocationEventDynamicPassengerInfo>();
            }
        }
        /// <summary>
        /// Built once in the constructor and bound to ReceivedAmountEnteredEntry_Cents through a
        /// getter and setter pair, so key presses read and write that property.
        /// </summary>
        public IList<KeypadObject> KeypadItems { get; private set; }

        public string InstructionsText => AppState.Language.BELBENIA_Payments_Split_Instructions;
        public string PassengerTypeText => AppState.Language.Passenger_Type;
        public string TotalAmountDueText => AppState.Language.Total_Amount_Due;
        public string CalculatedFareText => AppState.Language.Calculated_Fare;
        public string DeductibleText => AppState.Language.Deductible;
        public string ReceivedFareText => AppState.Language.Received_Fare;

        public bool ShowCustomerText => SelectedJobLocation?.HasCustomerName ?? false;
        public string CustomerText => SelectedJobLocation?.CustomerName ?? "";
        public string ActionButtonText => SelectedJobLocation is null || SelectedJobLocation.IsPickup || SelectedJobLocation.IsLastActiveLocation ? AppState.Language.Perform : AppState.Language.Next;

        /// <summary>
        /// The passenger whose amount is being edited. It is non-null exactly while the number pad
        /// is visible, and both the accept and close commands clear it.
        /// </summary>
        private LocationEventDynamicPassengerInfo? _SelectedLocationEventDynamicPassengerInfo = null;
        public bool IsNumberPadVisible => _SelectedLocationEventDynamicPassengerInfo != null;

        private string? _SelectedFieldLabel = null;
        public string? SelectedFieldLabel
        {
            get => _SelectedFieldLabel;
            set
            {
                _SelectedFieldLabel = value;
                RaisePropertyChanged(() => SelectedFieldLabel);
            }
        }

        public BELBENIADropoffViewModel()
        {
            // Key presses go through these two delegates to the ReceivedAmountEnteredEntry_Cents
            // property, whose setter also refreshes the formatted text.
            KeypadItems = KeypadObject.CreateCurrencyKeypad(() => ReceivedAmountEnteredEntry_Cents, x => ReceivedAmountEnteredEntry_Cents = x, 10000);
        }

        /// <summary>
        /// Looks the job up, abandoned jobs included, and takes its current access location. If
        /// either lookup fails, it logs the parameter and starts closing the view without awaiting
        /// it, leaving SelectedJobLocation unset.
        /// </summary>
        public override void Prepare(JobLocationParameter jobLocationParameter)
        {
            if (AppState.Jobs.TryGetJob(jobLocationParameter.JobNumber, includeAbandonedJobs: true, out JobData jobData) && jobData.TryGetCurrentAccessLocation(out JobLocation? jobLocation))
            {
                SelectedJobLocation = jobLocation;
            }
            else
            {
                Logger.LogWarning(EventName, $"BELBENIA Dropoff: Job #{jobLocationParameter.JobNumber} or CurrentAccessJobLocation was null", new Dictionary<string, object?>() { { "Data", jobLocationParameter } });
                AppState.PageNav.CloseCurrentViewAsync(GetType());
            }
        }

        /// <summary>
        /// Each read of a command property builds a new command instance. Unless this is the last
        /// active location, onboard jobs are persisted and the app navigates to tariff selection
        /// for the same job and leg, with this view exiting once loading finishes. At the last
        /// active location the perform happens here, with no fare selection. With no location
        /// loaded nothing happens.
        /// </summary>
        public ICommand BELBENIAPerformCommand => new MvvmCross.Commands.MvxAsyncCommand(async () =>
                                                {
                                                    if (SelectedJobLocation is not null)
                                                    {
                                                        if (SelectedJobLocation.IsLastActiveLocation == false)
                                                        {
                                                            AppState.Jobs.PersistOnboardJobs();
                                                            await AppState.PageNav.NavigateAsync<BELBENIASelectFareViewModel, JobLocationParameter>(new JobLocationParameter() { JobNumber = SelectedJobLocation.JobData.JobNumber, JobLegIndex = SelectedJobLocation.JobLegIndex }, exitViewWhenLoadingFinished: true);
                                                            return;
                                                        }
                                                        else
                                                        {
                                                            SelectedJobLocation.DoBELBENIAPerform();
                                                        }
                                                    }
                                                });

        public ICommand CancelCommand => new MvvmCross.Commands.MvxAsyncCommand(async () =>
                                                    {
                                                        // Returns to the job screen without clearing the
                                                        // back stack. Amounts already accepted stay on the
                                                        // passenger objects.
                                                        await AppState.PageNav.NavigateAsync<JobViewModel>(clearBackStack: false);
                                                    });

        /// <summary>
        /// Ignores null and passengers not included in the fare split. Otherwise it clears
        /// IsSelected on the previously chosen passenger, so at most one is highlighted. It then
        /// seeds the entry with that passenger's TotaReceived_cents (for example, 2500 already
        /// recorded shows 2500 on the keypad) and raises IsNumberPadVisible, because that property
        /// is computed from the private field.
        /// </summary>
        public ICommand ShowAmountKeyboardCommand => new MvvmCross.Commands.MvxCommand<LocationEventDynamicPassengerInfo>(ledpi =>
                                                    {
                                                        if (ledpi is not null && ledpi.IncludeInFareSplit == true)
                                                        {
                                                            if (_SelectedLocationEventDynamicPassengerInfo is not null)
                                                                _SelectedLocationEventDynamicPassengerInfo.IsSelected = false;
                                                            ledpi.IsSelected = true;
                                                            _SelectedLocationEventDynamicPassengerInfo = ledpi;
                                                            SelectedFieldLabel = "Received Amount from " + _SelectedLocationEventDynamicPassengerInfo.PassengerTypeText;
                                                            ReceivedAmountEnteredEntry_Cents = _SelectedLocationEventDynamicPassengerInfo.TotaReceived_cents;

                                                            RaisePropertyChanged(() => IsNumberPadVisible);
                                                        }
                                                    });

        /// <summary>
        /// Writes the entry back to the passenger chosen in ShowAmountKeyboardCommand, not to the
        /// command argument, then hides the pad. IsSelected is left as it was.
        /// </summary>
        public ICommand AcceptNewValueCommand => new MvvmCross.Commands.MvxCommand<LocationEventDynamicPassengerInfo>(ledpi =>
                                                        {
                                                            if (_SelectedLocationEventDynamicPassengerInfo is not null)
                                                            {
                                                                _SelectedLocationEventDynamicPassengerInfo.TotaReceived_cents = ReceivedAmountEnteredEntry_Cents;
                                                            }
                                                            _SelectedLocationEventDynamicPassengerInfo = null;
                                                            RaisePropertyChanged(() => IsNumberPadVisible);
                                                        });

        /// <summary>
        /// Hides the pad without writing back, so the passenger keeps its earlier amount. The entry
        /// field holds the discarded value until choosing the next passenger reseeds it.
        /// </summary>
        public ICommand CloseKeyboardCommand => new MvvmCross.Commands.MvxCommand(() =>
                                                        {
                                                            _SelectedLocationEventDynamicPassengerInfo = null;
                                                            RaisePropertyChanged(() => IsNumberPadVisible);
                                                        });

        private int _ReceivedAmountEnteredEntry_Cents = 0;
        /// <summary>
        /// The private setter raises both the cents and the formatted text, so the display stays in
        /// step with keypad edits.
        /// </summary>
        public int ReceivedAmountEnteredEntry_Cents
        {
            get => _ReceivedAmountEnteredEntry_Cents;
            private set
            {
                _ReceivedAmountEnteredEntry_Cents = value;
                RaisePropertyChanged(() => ReceivedAmountEnteredEntry_Cents);
                RaisePropertyChanged(() => ReceivedAmountEnteredEntryText);
            }
        }

        /// <summary>
        /// Formatting is left to Money.CentsToCurrencyString with the app's current culture.
        /// </summary>
        public string ReceivedAmountEnteredEntryText => Money.CentsToCurrencyString(ReceivedAmountEnteredEntry_Cents, AppState.CurrentCulture);
    }
}
