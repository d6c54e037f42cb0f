/*
 * Page model for the end-of-trip screen. Prepare looks the job up first by its index, then by its
 * job number, and closes the view with a warning if neither lookup finds it. Perform runs the
 * job's current access location's perform action, if there is one, and closes the view in every
 * case.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using MvvmCross.Commands;

namespace TaxiTabletUniversal.Core.ViewModels;

public class LocationEventMeterFinishedViewModel : BasePageViewModel<JobParameter>
{
	public JobData SelectedJob { get; [param: DisallowNull] private set; }

	public string TitleText => AppState.Language.End_Of_Trip;

	public string MessageText => AppState.Language.Taximeter_is_off_Please_press_Perform_button_to_finalize_booking;

	public string PerformText => AppState.Language.Perform;

	public LocationEventMeterFinishedViewModel() : base() { }

	public override void Prepare(JobParameter jobParameter)
	{
		if (AppState.Jobs.TryGetJob(jobParameter.JobIndex, true, out var job))
		{
			SelectedJob = job;
		}
		else if (AppState.Jobs.TryGetJob(jobParameter.JobNumber, true, out var job2))
		{
			SelectedJob = job2;
		}
		else
		{
			Logger.LogWarning("Meter", "Did not find a job");
			AppState.PageNav.CloseCurrentViewAsync(GetType());
		}
	}

	public ICommand PerformCommand =>
		new MvxAsyncCommand(async () =>
		{
			// SelectedJob stays null when both lookups failed, so this check skips performing.
			if (SelectedJob != null && SelectedJob.TryGetCurrentAccessLocation(out var jobLocation))
			{
				await jobLocation.PerformAsync();
			}

			await AppState.PageNav.CloseCurrentViewAsync(GetType());
		});
}
