/*
 * Shows the passengers of one job leg before the fare is chosen. Prepare finds the leg by
 * JobLegIndex among the job's locations and closes the view when the job or leg is missing.
 * PassengersSelectedCommand then moves to tariff selection for the same job and leg. BackCommand
 * only acts at a first pickup, returning to extras when the leg has any and to the job screen
 * otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core.ViewModels.BELBENIA
{
    public class BELBENIASelectPassengersViewModel : BasePageViewModel<JobLocationParameter>
    {
        public JobLocation? SelectedJobLocation { get; set; }
        /// <summary>
        /// Falls back to a new empty list when no location is loaded, so bindings never see null.
        /// </summary>
        public List<LocationEventDynamicPassengerInfo> SelectedLocationEventPassengers => SelectedJobLocation?.LocationEventPassengers ?? new List<LocationEventDynamicPassengerInfo>();


        public string CustomerText => SelectedJobLocation?.CustomerName ?? "";
        public string InstructionsText => AppState.Language.Passenger_Select_Instructions;
        public string PassengerTypeText => AppState.Language.Passenger_Type;

        public bool ShowCustomerText => SelectedJobLocation?.HasCustomerName ?? false;

        public BELBENIASelectPassengersViewModel() { }

        /// <summary>
        /// Unlike on the drop-off screen, the leg need not be the job's current access location;
        /// the first location with a matching JobLegIndex is used.
        /// </summary>
        public override void Prepare(JobLocationParameter jobLocationParameter)
        {
            if (AppState.Jobs.TryGetJob(jobLocationParameter.JobNumber, includeAbandonedJobs: true, out JobData jobData))
            {
                SelectedJobLocation = jobData.JobPacket.JobLocations.FirstOrDefault(x => x.JobLegIndex == jobLocationParameter.JobLegIndex);
                if (SelectedJobLocation is null)
                {
                    Logger.LogWarning(EventName, $"BELBENIA SelectPassengers: SelectedJobLocation is null", new Dictionary<string, object?>() { { "Data", jobLocationParameter } });
                    AppState.PageNav.CloseCurrentViewAsync(GetType());
                    return;
                }
            }
            else
            {
                Logger.LogWarning(EventName, $"BELBENIA SelectPassengers: Did not find a job #{jobLocationParameter.JobNumber}", new Dictionary<string, object?>() { { "Data", jobLocationParameter } });
                AppState.PageNav.CloseCurrentViewAsync(GetType());
            }
        }

        /// <summary>
        /// Only passes through to the base class.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// For a drop-off, an intermediate pickup, or when no location is loaded, this command does
        /// nothing.
        /// </summary>
        public ICommand BackCommand => new MvvmCross.Commands.MvxCommand(() =>
                                                    {
                                                        if (SelectedJobLocation is not null && SelectedJobLocation.IsPickup && !SelectedJobLocation.IsIntermediateStop)
                                                        {
                                                            //If first Belbenia, go back to Select Extras
                                                            if (SelectedJobLocation.BELBENIAExtras.Count > 0)
                                                            {
                                                                AppState.PageNav.NavigateAsync<BELBENIASelectExtrasViewModel, JobLocationParameter>(new JobLocationParameter() { JobNumber = SelectedJobLocation.JobData.JobNumber, JobLegIndex = SelectedJobLocation.JobLegIndex });
                                                            }
                                                            else
                                                            {
                                                                AppState.PageNav.NavigateAsync<JobViewModel>(clearBackStack: false);
                                                            }
                                                        }
                                                    });

        /// <summary>
        /// The job number comes from the location's own JobData rather than from a stored field.
        /// Navigation is not awaited.
        /// </summary>
        public ICommand PassengersSelectedCommand => new MvvmCross.Commands.MvxCommand(() =>
                                                                    {
                                                                        if (SelectedJobLocation is not null)
                                                                        {
                                                                            AppState.PageNav.NavigateAsync<BELBENIASelectFareViewModel, JobLocationParameter>(new JobLocationParameter() { JobNumber = SelectedJobLocation.JobData.JobNumber, JobLegIndex = SelectedJobLocation.JobLegIndex });
                                                                        }
                                                                    });
    }
}
