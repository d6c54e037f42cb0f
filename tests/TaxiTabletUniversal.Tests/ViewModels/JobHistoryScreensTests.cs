using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class JobHistoryScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task A_completed_job_chosen_in_the_history_opens_as_the_past_job()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        var job = new JobData(new JobPacket { JobIndex = 91, JobNumber = 9100 }.ToByte(), 0);
        AppState.Jobs.CompletedJobs[job.JobIndex] = job;
        try
        {
            var history = await ShowAsync<JobHistoryViewModel>();
            Assert.Contains(job, history.Jobs);
            var after = app.Shown.Count;
            history.ShowJobCommand.Execute(job);
            var pastJob = Screen<PastJobViewModel>(after);
            Assert.Same(job, pastJob.SelectedJobData);
        }
        finally
        {
            AppState.Jobs.CompletedJobs.TryRemove(job.JobIndex, out _);
            await LogOffAsync(server);
        }
    }
}
