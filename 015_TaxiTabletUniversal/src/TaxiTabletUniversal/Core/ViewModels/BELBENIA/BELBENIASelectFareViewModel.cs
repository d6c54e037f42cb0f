/*
 * Lets the driver choose the soft-meter tariff for the next leg of a job location and then perform
 * the location event. Prepare finds the location by leg index and preselects the meter's current
 * tariff, except on the first location. The SelectedTariff setter copies the chosen tariff's
 * number and id onto the location, so choosing a tariff is also what records it. PerformCommand
 * only acts once a tariff is chosen. BackCommand mirrors the forward route through the extras,
 * passengers and drop-off screens.
 */
using DALRIVIO.Practices.Outcomes;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels.BELBENIA
{
    public class BELBENIASelectFareViewModel : BasePageViewModel<JobLocationParameter>
    {
        /// <summary>
        /// Private here, unlike on the sibling screens; only Prepare assigns it.
        /// </summary>
        private JobLocation? SelectedJobLocation { get; set; }

        public string TariffText => AppState.Language.Tariff;
        public string PerformText => AppState.Language.Perform;
        /// <summary>
        /// Gates the perform button and is raised by the SelectedTariff setter.
        /// </summary>
        public bool CanPerform => SelectedTariff is not null;


        public bool ShowCustomerText => SelectedJobLocation?.HasCustomerName ?? false;
        public string CustomerText => SelectedJobLocation?.CustomerName ?? "";
        public string InstructionsText => AppState.Language.Fare_Select_Instructions;


        /// <summary>
        /// Read live from the soft meter on each get, not cached.
        /// </summary>
        public IList<SoftMeterTariff> Tariffs => AppState.SoftMeter.AvailableTariffs;

        private SoftMeterTariff? _selectedTariff = null;
        public SoftMeterTariff? SelectedTariff
        {
            get => _selectedTariff;
            // Choosing a tariff writes its TariffNumber and TariffId (cast to uint) onto the
            // location's next-leg fields. Setting null, or setting before a location is loaded,
            // only updates the field, and any earlier next-leg values stay on the location.
            // Example: selecting tariff number 2 stores 2 in NextLegTariffNumber.
            set
            {
                _selectedTariff = value;

                if (value is not null && SelectedJobLocation is not null)
                {
                    SelectedJobLocation.NextLegTariffNumber = value.TariffNumber;
                    SelectedJobLocation.NextLegTariffId = (uint)value.TariffId;
                }

                RaisePropertyChanged(() => SelectedTariff);
                RaisePropertyChanged(() => CanPerform);
            }
        }

        public BELBENIASelectFareViewModel() { }

        public override void Prepare(JobLocationParameter jobLocationParameter)
        {
            if (AppState.Jobs.TryGetJob(jobLocationParameter.JobNumber, includeAbandonedJobs: true, out JobData jobData))
            {
                SelectedJobLocation = jobData.JobPacket.JobLocations.FirstOrDefault(x => x.JobLegIndex == jobLocationParameter.JobLegIndex);
                if (SelectedJobLocation is null)
                {
                    Logger.LogWarning(EventName, $"BELBENIA SelectFare: SelectedJobLocation is null", new Dictionary<string, object?>() { { "Data", jobLocationParameter } });
                    AppState.PageNav.CloseCurrentViewAsync(GetType());
                    return;
                }
                // SelectedJobLocation must be assigned before this point so the setter can copy
                // the preselected tariff onto it. On later locations the meter's current tariff
                // becomes the default and is written to the location right away.
                if (SelectedJobLocation.IsFirstLocation == false)
                {
                    SelectedTariff = AppState.SoftMeter.CurrentTariff;
                }
                else
                {
                    // Don't preselect on first leg
                    SelectedTariff = null;
                }
            }
            else
            {
                Logger.LogWarning(EventName, $"BELBENIA SelectFare: Did not find a job #{jobLocationParameter.JobNumber}", new Dictionary<string, object?>() { { "Data", jobLocationParameter } });
                AppState.PageNav.CloseCurrentViewAsync(GetType());
            }
        }

        /// <summary>
        /// Checks the backing field, so a null selection performs nothing. All bindings are
        /// refreshed either way, so the view re-reads every property after the perform.
        /// </summary>
        public ICommand PerformCommand => new MvvmCross.Commands.MvxCommand(() =>
                                                        {
                                                            if (_selectedTariff is not null && SelectedJobLocation is not null)
                                                            {
                                                                SelectedJobLocation.DoBELBENIAPerform();
                                                            }
                                                            RaiseAllPropertiesChanged();
                                                        });


        /// <summary>
        /// Routes back by location kind. An intermediate pickup returns to extras if it has any,
        /// otherwise to the job screen; a first pickup returns to passenger selection; a drop-off
        /// returns to the fare-split screen. Navigation tasks are not awaited.
        /// </summary>
        public ICommand BackCommand => new MvvmCross.Commands.MvxCommand(() =>
                                                            {
                                                                if (SelectedJobLocation is not null)
                                                                {
                                                                    if (SelectedJobLocation.IsPickup)
                                                                    {
                                                                        if (SelectedJobLocation.IsIntermediateStop)
                                                                        {
                                                                            //If intermediate Belbenia, go back to Select Extras
                                                                            if (SelectedJobLocation.BELBENIAExtras.Count > 0)
                                                                            {
                                                                                AppState.PageNav.NavigateAsync<BELBENIASelectExtrasViewModel, JobLocationParameter>(new JobLocationParameter() { JobNumber = SelectedJobLocation.JobData.JobNumber, JobLegIndex = SelectedJobLocation.JobLegIndex });
                                                                            }
                                                                            else
                                                                            {
                                                                                AppState.PageNav.NavigateAsync<JobViewModel>(clearBackStack: false);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // If first pickup, go back to passengers
                                                                            AppState.PageNav.NavigateAsync<BELBENIASelectPassengersViewModel, JobLocationParameter>(new JobLocationParameter() { JobNumber = SelectedJobLocation.JobData.JobNumber, JobLegIndex = SelectedJobLocation.JobLegIndex });
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        AppState.PageNav.NavigateAsync<BELBENIADropoffViewModel, JobLocationParameter>(new JobLocationParameter() { JobNumber = SelectedJobLocation.JobData.JobNumber, JobLegIndex = SelectedJobLocation.JobLegIndex });
                                                                    }
                                                                }
                                                            });
    }
}
