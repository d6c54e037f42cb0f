/*
 * Lets a driver choose which pickup location of a job a query refers to, and then sends the query
 * with that leg. Prepare resolves the job and the query reason from the navigation parameter and
 * closes the page if either is missing. ViewAppeared clears any earlier selection, so Confirm
 * stays disabled until a location is chosen. Confirm opens a notification whose confirm button
 * closes the page and sends the query through AppState.CommsUdp; for VoIP bases with a client it
 * also shows the VoIP dialog. The cancel paths return to the job page.
 */
using MvvmCross.Commands;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.ViewModels;

/// <summary>
/// Used to store a job leg query when leg position is required but there are no leg positions.
/// </summary>
public struct JobQueryParameter(ulong jobNumber, int queryId)
{
    /// <summary>
    /// Prepare looks this up with abandoned jobs excluded, and matches QueryId against the
    /// configured query reasons.
    /// </summary>
    public ulong JobNumber { get; set; } = jobNumber;

    public int QueryId { get; set; } = queryId;
}

public class NoJobLegQueryViewModel : BasePageViewModel<JobQueryParameter>
{
    #region Fields

    /// <summary>
    /// Set only by Prepare. If a lookup fails the field stays null, and ConfirmCommand checks both
    /// fields before doing anything.
    /// </summary>
    [DisallowNull]
    private JobData? _CurrentJob = null;

    [DisallowNull]
    private QueryReason? _QueryReason = null;

    private JobLocation? _selectedJobLocation = null;

    public JobLocation? SelectedJobLocation
    {
        get { return _selectedJobLocation; }
        set
        {
            // CanConfirm is raised as well because it is derived from the selection.
            _selectedJobLocation = value;
            RaisePropertyChanged(() => SelectedJobLocation);
            RaisePropertyChanged(() => CanConfirm);
        }
    }
    #endregion

    #region Constructors 

    public NoJobLegQueryViewModel() : base()
    {
    }

    #endregion

    #region Properties
    public string SelectJobLegText
    {
        get
        {
            return AppState.Language.Select_Job_Leg;
        }
    }

    public IList<JobLocation> PickupLocations
    {
        get
        {
            // An empty list is returned when no job was resolved, so no leg can be picked.
            return _CurrentJob?.PickupLocations ?? [];
        }
    }

    public bool CanConfirm
    {
        get
        {
            return SelectedJobLocation != null;
        }
    }

    #endregion

    #region Events
    public override void Prepare(JobQueryParameter jobQueryParameter)
    {
        if (AppState.Jobs.TryGetJob(jobQueryParameter.JobNumber, includeAbandonedJobs: false, out var job))
        {
            _CurrentJob = job;

            if (AppState.ConfigModules.QuerySettings.TryGetQueryReason(jobQueryParameter.QueryId, out var queryReason))
            {
                _QueryReason = queryReason;
            }
            else
            {
                Logger.LogWarning(EventName, "Did not find the query reason", new Dictionary<string, object> { { "Data", jobQueryParameter } });
                // The close is started without awaiting, and Prepare returns with _QueryReason
                // still null.
                _ = AppState.PageNav.CloseCurrentViewAsync(GetType());
            }
        }
        else
        {
            Logger.LogWarning(EventName, $"Did not find the job #{jobQueryParameter.JobNumber}", new Dictionary<string, object> { { "Data", jobQueryParameter } });

            _ = AppState.PageNav.CloseCurrentViewAsync(GetType());
        }
    }
    #endregion 

    #region ViewModel events 

    public override void ViewAppeared()
    {
        base.ViewAppeared();

        // Clears any selection left from an earlier visit, so CanConfirm is false until a location
        // is chosen on this visit.
        SelectedJobLocation = null;
    }

    #endregion

    #region Commands

    public ICommand SelectJobLocationCommand
    {
        get
        {
            return new MvxCommand<JobLocation>(selectedJobLocation =>
            {
                SelectedJobLocation = selectedJobLocation;
            });
        }
    }

    public ICommand ConfirmCommand
    {
        get
        {
            return new MvxCommand(() =>
            {
                if (_QueryReason != null && _CurrentJob != null && SelectedJobLocation != null)
                {
                    // The confirm label and the notification title depend on BaseSupportsVoip. The
                    // leg sent is JobLegIndex plus one; for example, a location with JobLegIndex 0
                    // is sent as 1. The fields are read when the button is pressed, not when the
                    // notification opens.
                    MessageResponse[] messageResponses =
                    [
                        new(AppState.Language.Cancel, Color_DefaultButton, async () => await AppState.PageNav.NavigateAsync<JobViewModel>(clearBackStack: false)),
                        new(AppState.Vehicle.BaseSupportsVoip ? AppState.Language.Call_Operator : AppState.Language.Send_Message, Color_Confirm,
                        () => SendQuerySelectedLegAndNavigateToJobPage(_QueryReason!.VoiceRequestReasonNumber, _CurrentJob!.JobIndex, SelectedJobLocation!.JobLegIndex + 1))
                    ];

                    AppState.Messages.DisplayImmediateNotification(AppState.Vehicle.BaseSupportsVoip ? AppState.Language.Call_Operator : AppState.Language.Send_Message + "?", _QueryReason.MessageText, messageResponses);
                }
            });
        }
    }

    /// <summary>
    /// Sends the query with the selected job leg
    /// </summary>
    private void SendQuerySelectedLegAndNavigateToJobPage(int voiceRequestReasonNumber, ushort jobIndex, int jobLegIndex)
    {
        AppState.PageNav.CloseCurrentViewAsync(GetType());

        // Stationary time is cast to int, which drops any fraction; the query carries the job's
        // index rather than its job number.
        AppState.CommsUdp.SendQuery(voiceRequestReasonNumber, jobIndex, (int)AppState.Location.StationaryTime_Seconds, jobLegIndex);

        if (AppState.Vehicle.BaseSupportsVoip && AppState.NativeSystem.TryGetVoipClient(out var voipClient))
        {
            // The VoIP dialog is shown only for VoIP bases with an available client, marked as an
            // outstanding query.
            voipClient.HideVoipDialog(hide: false, IsOutstandingQuery: true, setToIdle: false);
        }
    }

    public ICommand CancelCommand
    {
        get
        {
            return new MvxAsyncCommand(async () =>
            {
                // Returns to the job page and keeps the back stack.
                await AppState.PageNav.NavigateAsync<JobViewModel>(clearBackStack: false);
            });
        }
    }

    #endregion
}
