/*
 * Drives a page that offers three actions for the current job's current access location: cancel at
 * door, no-show and moving to the next stop, each behind a confirm dialog. Prepare must run first,
 * because it resolves that location or closes the page. On each appearance, ViewAppeared computes
 * how long the no-show option stays hidden and starts a one-per-second countdown. The timer's tick
 * callback feeds the remaining-seconds property and the text bound to it. Its time-up callback
 * makes the option available, which switches which of the info text or the no-show button is
 * visible.
 */
using MvvmCross.Commands;
using System.Windows.Input;
using System;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using System.Diagnostics.CodeAnalysis;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels;

public class LocationEventNoJobViewModel : BasePageViewModel
{
    /// <summary>
    /// Created once in the constructor with the tick and time-up callbacks; MaxTicks is set to the
    /// countdown length before each start in ViewAppeared.
    /// </summary>
    private readonly PCLTimer _NoShowAvailabilityTimer;

    /// <summary>
    /// Set only by Prepare, and stays null if the job or access location lookup failed, so the
    /// confirm handlers check it before use.
    /// </summary>
    public JobLocation? SelectedJobLocation { get; [param: DisallowNull] private set; }

    public string TitleText { get { return AppState.Language.NoJob; } }

    public string CancelAtDoorText { get { return AppState.Language.Cancel_At_Door; } }
    public string NoShowText { get { return AppState.Language.No_Show; } }
    public string MoveToNextLocationText { get { return AppState.Language.Move_To_Next_Stop; } }

    public string NoShowInformationText
    {
        get
        {
            // Reformats the remaining seconds as a TimeSpan on every read; the remaining-seconds
            // setter raises a change for this text so the shown countdown follows each tick.
            return $"{AppState.Language.No_Show_option_will_become_available_in} {TimeSpan.FromSeconds(NoShowAvailabilityTimerRemainingSeconds).ToStringWithHoursIfPresent()}";
        }
    }

    private bool _IsNoShowOptionAvailable;
    public bool IsNoShowOptionAvailable
    {
        get { return _IsNoShowOptionAvailable; }
        // Raises both visibility properties as well, since they are computed from this flag; it
        // notifies even when the value is unchanged.
        set
        {
            _IsNoShowOptionAvailable = value;
            RaisePropertyChanged(() => IsNoShowOptionAvailable);
            RaisePropertyChanged(() => IsNoShowInformationVisible);
            RaisePropertyChanged(() => IsNoShowOptionVisible);
        }
    }

    private double _NoShowAvailabilityTimerRemainingSeconds;
    public double NoShowAvailabilityTimerRemainingSeconds
    {
        get { return _NoShowAvailabilityTimerRemainingSeconds; }
        set
        {
            // The equality guard skips redundant notifications when a tick reports the same value.
            if(_NoShowAvailabilityTimerRemainingSeconds != value)
            {
				_NoShowAvailabilityTimerRemainingSeconds = value;
				RaisePropertyChanged(() => NoShowAvailabilityTimerRemainingSeconds);
				RaisePropertyChanged(() => NoShowInformationText);
			}
        }
    }

    /// <summary>
    /// These two are always opposites, so exactly one of the countdown text and the no-show button
    /// is visible.
    /// </summary>
    public bool IsNoShowInformationVisible { get { return !IsNoShowOptionAvailable; } }
    public bool IsNoShowOptionVisible { get { return IsNoShowOptionAvailable; } }


    public LocationEventNoJobViewModel() : base()
    {
        _NoShowAvailabilityTimer = new PCLTimer(NoShowAvailabilityTimer_Tick, NoShowAvailabilityTimer_TimeUp, 1000, 0);
    }

    public override void ViewAppeared()
    {
        base.ViewAppeared();

		// Determine if the No Show should be available
        _NoShowAvailabilityTimerRemainingSeconds = 0;
		_NoShowAvailabilityTimer.Stop();
		if (SelectedJobLocation is not null)
        {
            // If either time is missing, or arrival lies in the future, the timer is not started
            // and no-show becomes available immediately.
            if(SelectedJobLocation.HasArriveTime && SelectedJobLocation.HasRequestedArrivalTime)
            {
                DateTime now = DateTime.Now;
                if(now > SelectedJobLocation.ArriveTime)
                {
					TimeSpan timeBeforeNoShowAvailable = new TimeSpan(0, 5, 0);
					// An early arrival extends the wait to the requested time plus five minutes; a
					// late arrival waits five minutes from arrival.
					if (SelectedJobLocation.ArriveTime < SelectedJobLocation.RequestedArrivalTime_local)
					{
                        timeBeforeNoShowAvailable += (SelectedJobLocation.RequestedArrivalTime_local - SelectedJobLocation.ArriveTime);
					}

					TimeSpan timeSinceArriveTime = now - SelectedJobLocation.ArriveTime;

					// Example: arrived 10:00, requested 10:03, now 10:02 gives a wait of 8 min
					// minus 2 min elapsed, so 360 seconds; the int cast drops fractional seconds.
					int secondsUntilNoShowAvailable = timeBeforeNoShowAvailable > timeSinceArriveTime ? (int)(timeBeforeNoShowAvailable.TotalSeconds - timeSinceArriveTime.TotalSeconds) : 0;
                    if (secondsUntilNoShowAvailable > 0)
                    {
						NoShowAvailabilityTimerRemainingSeconds = secondsUntilNoShowAvailable;
						_NoShowAvailabilityTimer.MaxTicks = secondsUntilNoShowAvailable;
						_NoShowAvailabilityTimer.Start();
					}
                }
            }
        }
		// The option is available whenever no countdown is running, including all the early-exit
		// cases above.
		IsNoShowOptionAvailable = !_NoShowAvailabilityTimer.IsRunning;
	}

	public override void ViewDisappeared()
    {
        base.ViewDisappeared();

		// Stopping here keeps tick and time-up callbacks from firing while the page is hidden;
		// ViewAppeared restarts the countdown if still needed.
		_NoShowAvailabilityTimer.Stop();
	}

    public override void Prepare()
    {
        base.Prepare();

        // Both lookups must succeed for a location to be selected; otherwise the page logs a
        // warning and closes itself.
        if(AppState.Jobs.TryGetCurrentJob(out JobData? nullableCurrentJob) && nullableCurrentJob.TryGetCurrentAccessLocation(out JobLocation? nullableCurrentAccessLocation))
        {
            SelectedJobLocation = nullableCurrentAccessLocation;
        }
        else
        {
            Logger.LogWarning(EventName, "CurrentJob or Current Access Location was null");
        
            AppState.PageNav.CloseCurrentViewAsync(GetType());
        }
    }

    public ICommand CancelAtDoorCommand
    {
        get
        {
            // Each read of the property builds a new command; the Cancel response does nothing,
            // and only Confirm sends the CancelledAtDoor event, without closing this page.
            return new MvxCommand(() => 
            {
                MessageResponse[] messageResponses =
                [
                    new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { return; }),
                    new MessageResponse(AppState.Language.Confirm, Color_Confirm, () =>
                    {
                        if (SelectedJobLocation is not null)
                        {
                            AppState.CommsUdp.SendLocationEvent(SelectedJobLocation.JobData, SelectedJobLocation, LocationEventType.CancelledAtDoor, 0);
                        }
                    }),
                ];

                AppState.Messages.DisplayImmediateNotification($"{CancelAtDoorText}?", string.Empty, messageResponses);
            });
        }
    }

    public ICommand NoShowCommand
    {
        get
        {
            return new MvxCommand(() =>
            {
                MessageResponse[] messageResponses =
                [
                    new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { return; }),
                    new MessageResponse(AppState.Language.Confirm, Color_Confirm, () =>
                    {
                        if (SelectedJobLocation is not null)
                        {
                            // Sends the NoShow location event with a final argument of 0; the page
                            // stays open.
                            AppState.CommsUdp.SendLocationEvent(SelectedJobLocation.JobData, SelectedJobLocation, LocationEventType.NoShow, 0);
                        }
                    }),
                ];

                AppState.Messages.DisplayImmediateNotification($"{NoShowText}?", string.Empty, messageResponses);
            });
        }
    }

    public ICommand MoveToNextLocationCommand
    {
        get
        {
            return new MvxCommand(() =>
            {
                MessageResponse[] messageResponses =
                [
                    new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { return; }),
                    new MessageResponse(AppState.Language.Confirm, Color_Confirm, () =>
                    {
                        if (SelectedJobLocation is not null)
                        {
                            // Marks the location as no-job, then closes the page and persists
                            // onboard jobs; the close and persist run even when no location was
                            // selected.
                            SelectedJobLocation.IsNoJob = true;
                        }
                        AppState.PageNav.CloseCurrentViewAsync(GetType());
                        AppState.Jobs.PersistOnboardJobs();
                    }),
                ];

                AppState.Messages.DisplayImmediateNotification($"{MoveToNextLocationText}?", string.Empty, messageResponses);
            });
        }
    }

    public ICommand CancelCommand
    {
        get
        {
            return new MvxCommand(() =>
            {
                AppState.PageNav.CloseCurrentViewAsync(GetType());
            });
        }
    }

    private void NoShowAvailabilityTimer_Tick(int remainingSeconds)
    {
        // Receives the timer's remaining seconds, which updates the bound countdown text through
        // the setter.
        NoShowAvailabilityTimerRemainingSeconds = remainingSeconds;
    }

    private void NoShowAvailabilityTimer_TimeUp()
    {
        // Setting the flag swaps visibility from the countdown text to the no-show button.
        IsNoShowOptionAvailable = true;
    }
}
