using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;

namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// The driver's completed trips, newest first; choosing one opens it as a past job (receipts,
    /// reprints). The base page refreshes the list whenever the job history changes.
    /// </summary>
    public class JobHistoryViewModel : BasePageViewModel
    {
        public string JobHistoryText => AppState.Language.Job_History;

        public IList<JobData> Jobs => AppState.Jobs.CompletedJobs.Values
            .OrderByDescending(job => job.MeterOffDateTime)
            .ToList();

        public bool IsHistoryEmpty => AppState.Jobs.CompletedJobs.IsEmpty;

        public ICommand ShowJobCommand => new MvxCommand<JobData>(job =>
        {
            if (job != null)
            {
                AppState.PageNav.NavigateAsync<PastJobViewModel, JobParameter>(new JobParameter(job.JobIndex, job.JobNumber, false));
            }
        });
    }
}
