/*
 * Shows the passenger extras for one leg of a job and routes onward once they are chosen. Prepare
 * finds the leg by JobLegIndex among the job's locations, without requiring it to be the current
 * access location, and closes the view when the job or leg is missing. The extras command then
 * routes by location kind, always for the same job number and leg. Pickups that are intermediate
 * stops go to tariff selection, first pickups go to passenger selection, and drop-offs go to the
 * drop-off fare-split screen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core.ViewModels.BELBENIA
{
    public class BELBENIASelectExtrasViewModel : BasePageViewModel<JobLocationParameter>
    {
        public JobLocation? SelectedJobLocation { get; set; }
        /// <summary>
        /// The job number captured by Prepare and reused for every onward navigation.
        /// </summary>
        private ulong _CurrentJobNumber { get; set; }

        public bool ShowCustomerText => SelectedJobLocation?.HasCustomerName ?? false;
        public string CustomerText => SelectedJobLocation?.CustomerName ?? "";
        public string InstructionsText => AppState.Language.Passengers_Extras_Instructions + " " + SelectedJobLocation + (SelectedJobLocation?.IsPickup == true ? AppState.Language.Pickup : AppState.Language.Drop_Off);
        /// <summary>
        /// Cancel is offered only at pickups; it is false when nothing is loaded.
        /// </summary>
        public bool IsCancelVisible => SelectedJobLocation?.IsPickup ?? false;
        /// <summary>
        /// Reads the location's list directly, so it depends on Prepare having found the leg.
        /// </summary>
        public List<BelbeniaPassengerExtra> PassengerExtras => SelectedJobLocation.BELBENIAExtras;


        public BELBENIASelectExtrasViewModel() { }

        public override void Prepare(JobLocationParameter jobLocationParameter)
        {
            if (AppState.Jobs.TryGetJob(jobLocationParameter.JobNumber, includeAbandonedJobs: true, out JobData jobData))
            {

                // FirstOrDefault picks the first location whose leg index matches; with no match
                // it yields null, handled just below. The job number is stored even in that case.
                SelectedJobLocation = jobData.JobPacket.JobLocations.FirstOrDefault(x => x.JobLegIndex == jobLocationParameter.JobLegIndex);
                _CurrentJobNumber = jobLocationParameter.JobNumber;
                if (SelectedJobLocation is null)
                {
                    Logger.LogWarning(EventName, "BELBENIA SelectExtras: SelectedJobLocation is null", new Dictionary<string, object?>() { { "Data", jobLocationParameter } });
                    AppState.PageNav.CloseCurrentViewAsync(GetType());
                    return;
                }
            }
            else
            {
                Logger.LogWarning(EventName, $"BELBENIA SelectExtras: Did not find a job #{jobLocationParameter.JobNumber}", new Dictionary<string, object?>() { { "Data", jobLocationParameter } });
                AppState.PageNav.CloseCurrentViewAsync(GetType());
            }
        }

        /// <summary>
        /// Navigation tasks are discarded rather than awaited. With no location loaded nothing
        /// happens.
        /// </summary>
        public ICommand ExtrasSelectedCommand => new MvvmCross.Commands.MvxCommand(() =>
                                                {
                                                    if (SelectedJobLocation is not null)
                                                    {
                                                        if (SelectedJobLocation.IsPickup)
                                                        {
                                                            // Check to see if this is the first Belbenia Job
                                                            if (SelectedJobLocation.IsIntermediateStop)
                                                            {
                                                                _ = AppState.PageNav.NavigateAsync<BELBENIASelectFareViewModel, JobLocationParameter>(new JobLocationParameter() { JobNumber = _CurrentJobNumber, JobLegIndex = SelectedJobLocation.JobLegIndex }, false);
                                                            }
                                                            else
                                                            {
                                                                _ = AppState.PageNav.NavigateAsync<BELBENIASelectPassengersViewModel, JobLocationParameter>(new JobLocationParameter() { JobNumber = _CurrentJobNumber, JobLegIndex = SelectedJobLocation.JobLegIndex }, false);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Any location that is not a pickup goes to the
                                                            // drop-off screen.
                                                            _ = AppState.PageNav.NavigateAsync<BELBENIADropoffViewModel, JobLocationParameter>(new JobLocationParameter() { JobNumber = _CurrentJobNumber, JobLegIndex = SelectedJobLocation.JobLegIndex }, false);
                                                        }
                                                    }
                                                });

        public ICommand CancelCommand => new MvvmCross.Commands.MvxCommand(() =>
                                                    {
                                                        // Leaves for the job screen without clearing the
                                                        // back stack.
                                                        _ = AppState.PageNav.NavigateAsync<JobViewModel>(clearBackStack: false);
                                                    });
    }
}
