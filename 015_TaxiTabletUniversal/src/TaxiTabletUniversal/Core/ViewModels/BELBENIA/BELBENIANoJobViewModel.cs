/*
 * Confirms a no-job at the current access location of a job. Prepare loads that location. The
 * confirm command marks the drop-off locations as no jobs and reports a NoShow location event.
 * While a current access location remains, it also turns the meter off and settles the job. It
 * then persists the onboard jobs and closes the view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels.BELBENIA
{
    public class BELBENIANoJobViewModel : BasePageViewModel<JobLocationParameter>
    {
        public JobLocation SelectedJobLocation { get; [param: System.Diagnostics.CodeAnalysis.DisallowNull] set; }

        /// <summary>
        /// Returns null, not an empty list, when no location is loaded.
        /// </summary>
        public List<LocationEventDynamicPassengerInfo> SelectedLocationEventPassengers => SelectedJobLocation?.LocationEventPassengers;
        private ulong _CurrentJobNumber { get; set; }

        public string InstructionsText => AppState.Language.Please_Confirm_the_No_Job;
        public string ActionButtonText => AppState.Language.Confirm;


        public BELBENIANoJobViewModel() { }

        /// <summary>
        /// Uses the same lookup as the drop-off screen: the job (abandoned ones included) must
        /// exist and have a current access location. Otherwise the parameter is logged and closing
        /// starts without being awaited.
        /// </summary>
        public override void Prepare(JobLocationParameter jobLocationParameter)
        {
            if (AppState.Jobs.TryGetJob(jobLocationParameter.JobNumber, includeAbandonedJobs: true, out JobData jobData) && jobData.TryGetCurrentAccessLocation(out JobLocation? jobLocation))
            {
                SelectedJobLocation = jobLocation;
                _CurrentJobNumber = jobLocationParameter.JobNumber;
            }
            else
            {
                Logger.LogWarning(EventName, $"BELBENIA NoJob: Job #{jobLocationParameter.JobNumber} or CurrentAccessJobLocation was null", new Dictionary<string, object?>() { { "Data", jobLocationParameter } });
                AppState.PageNav.CloseCurrentViewAsync(GetType());
            }
        }

        /// <summary>
        /// The drop-off locations are marked before the NoShow event is sent. The settlement block
        /// runs only if the job still reports a current access location after that marking.
        /// Persisting and closing happen whenever a location is loaded, whether or not that block
        /// ran.
        /// </summary>
        public ICommand BELBENIANoJobCommand => new MvvmCross.Commands.MvxCommand(() =>
                                                {
                                                    if (SelectedJobLocation is not null)
                                                    {

                                                        SelectedJobLocation.JobData.MarkDropoffLocationsAsNoJobs(SelectedJobLocation);

                                                        AppState.CommsUdp.SendLocationEvent(SelectedJobLocation.JobData, SelectedJobLocation, LocationEventType.NoShow);

                                                        // Do Break Meter and Finalize Job.
                                                        if (SelectedJobLocation.JobData.TryGetCurrentAccessLocation(out JobLocation jobLocation))
                                                        {
                                                            // The meter stops without cancelling the fare, then
                                                            // finalizing is attempted.
                                                            AppState.SoftMeter.MeterOff(cancelFare: false);
                                                            AppState.Jobs.TryFinalizeJobOrShare(SelectedJobLocation.JobData);

                                                            // Any positive remainder is booked as a cash payment
                                                            // labelled with the Remainder text. For example, a
                                                            // RemainderDue_Total of 12.50 adds one 12.50 cash
                                                            // payment, while zero or a negative total adds none.
                                                            if (SelectedJobLocation.JobData.RemainderDue_Total > 0)
                                                            {
                                                                CashPaymentDetails cashPaymentDetails = new CashPaymentDetails(SelectedJobLocation.JobData.RemainderDue_Total, decimal.Zero, AppState.Language.Remainder);
                                                                SelectedJobLocation.JobData.AddCashPayment(cashPaymentDetails);
                                                            }

                                                            // If MeterOffDateTime is still DateTime.MinValue,
                                                            // the job is sent to deallocation as Completed
                                                            // without awaiting it. Otherwise finalizing is
                                                            // attempted again, now that the payment has been
                                                            // added.
                                                            if (SelectedJobLocation.JobData.MeterOffDateTime== DateTime.MinValue)
                                                                _ = AppState.Jobs.TryDeallocateJobAsync(SelectedJobLocation.JobData.JobIndex, JobStatusType.Completed);
                                                            else
                                                                AppState.Jobs.TryFinalizeJobOrShare(SelectedJobLocation.JobData);
                                                        }

                                                        AppState.Jobs.PersistOnboardJobs();
                                                        AppState.PageNav.CloseCurrentViewAsync(GetType());
                                                    }
                                                });

        public ICommand CancelCommand => new MvvmCross.Commands.MvxCommand(() =>
                                                    {
                                                        // Returns to the job screen without clearing the
                                                        // back stack; the navigation task is not awaited.
                                                        AppState.PageNav.NavigateAsync<JobViewModel>(clearBackStack: false);
                                                    });
    }
}
