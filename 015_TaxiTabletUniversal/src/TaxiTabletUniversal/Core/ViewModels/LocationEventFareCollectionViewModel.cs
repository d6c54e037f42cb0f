/*
 * Page model that, in Prepare, takes the current job's current access location and closes itself
 * with a logged warning if no job or no such location is found. Perform runs that location's
 * perform action and then closes the view. Cancel clears the location's processing flag and
 * navigates to the job page. CanCancel is true whenever Perform is unavailable, and otherwise only
 * for a location that is neither first nor last and whose meter is not finished.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core.ViewModels;

public class LocationEventFareCollectionViewModel : BasePageViewModel
{
	public JobLocation SelectedJobLocation { get; [param: DisallowNull] private set; }

	public string TitleText => AppState.Language.Passengers;

	public string PassengerTypeText => AppState.Language.Passenger_Type_Abbr;

	public string FareTypeText => AppState.Language.Fare_Type;

	public string PerformText => AppState.Language.Perform;

	public bool CanPerform => SelectedJobLocation != null && SelectedJobLocation.CanPerform;

	/// <summary>
	/// Example: a location that can perform and is the first stop gives CanPerform true and
	/// IsFirstLocation true, so CanCancel is false.
	/// </summary>
	public bool CanCancel =>
		!CanPerform ||
		(
			SelectedJobLocation != null &&
			!SelectedJobLocation.IsFirstLocation &&
			!SelectedJobLocation.IsLastLocation &&
			!SelectedJobLocation.JobData.IsMeterFinished
		);

	public LocationEventFareCollectionViewModel() : base() { }

	public override void Prepare()
	{
		base.Prepare();

        if (AppState.Jobs.TryGetCurrentJob(out var job))
        {
			if (job.TryGetCurrentAccessLocation(out var jobLocation))
			{
				SelectedJobLocation = jobLocation;
			}
			else
			{
                Logger.LogWarning(EventName, "SelectedJobLocation is null");
                // The close call is not awaited, so Prepare returns with SelectedJobLocation still
                // null before the view closes.
                AppState.PageNav.CloseCurrentViewAsync(GetType());
			}
        }
		else
        {
            Logger.LogWarning(EventName, "Location event fare collection did not find a job");
            AppState.PageNav.CloseCurrentViewAsync(GetType());
        }
	}

	public ICommand PerformCommand =>
		new MvxAsyncCommand(async () =>
		{
			// SelectedJobLocation stays null if Prepare found nothing, and then only the close
			// runs.
			if (SelectedJobLocation != null)
			{
				await SelectedJobLocation.PerformAsync();
			}

			await AppState.PageNav.CloseCurrentViewAsync(GetType());
		});

	public ICommand CancelCommand =>
		new MvxAsyncCommand(async () =>
		{
            if (SelectedJobLocation != null)
            {
                SelectedJobLocation.IsProcessingPerform = false;
            }

            await AppState.PageNav.NavigateAsync<JobViewModel>(false);
		});
}
