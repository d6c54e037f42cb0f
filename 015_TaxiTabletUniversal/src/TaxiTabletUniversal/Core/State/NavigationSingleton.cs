/*
 * Keeps the app's own back stack of navigation frames and drives the MvvmCross navigation service
 * from it, so the screen shown follows the frame on top. Changes to the stack run under one
 * reentrant semaphore. After most changes, RefreshViewAsync navigates to the top frame, raises
 * PageChanged and updates the back button state. When the stack is empty, it falls back to
 * GoHomeAsync, which picks a start page from permissions, setup, logon and consent state. While no
 * driver is logged on, pages outside a permitted set are replaced by the vehicle's initial view
 * model, and a refresh in the background first asks subscribers to bring the app forward.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Microsoft.VisualStudio.Threading;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Core.ViewModels.DALRIVIO;
using TaxiTabletUniversal.Core.ViewModels.BELBENIA;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.State
{
    /// <summary>
    /// Reached only through Instance; the private constructor keeps it to one object shared by all
    /// callers.
    /// </summary>
    public sealed class NavigationSingleton
    {
        /// <summary>
        /// Current Navigation Frame if Back Stack is not null, otherwise the initial view model for Vehicle
        /// </summary>
        public bool TryGetCurrentFrame(out NavigationFrame<object> currentFrame)
        {
            // The out frame is filled with the initial view model even when the stack is empty,
            // but the return value reports false, so callers can tell a real frame from the
            // fallback.
            var hasFrame = _BackStack.TryPeek(out currentFrame);

            if (!hasFrame)
            {
                currentFrame = new NavigationFrame<object>(AppState.Vehicle.InitialViewModelType, null);
            }

            return hasFrame;
        }

        public Type CurrentViewModelType
        {
            // Because the fallback frame is discarded here, this is null while the back stack is
            // empty.
            get { return TryGetCurrentFrame(out var currentFrame) ? currentFrame.ViewModelType : default; }
        }

        /// <summary>
        /// Lags by one navigation request: it holds the type asked for by the NavigateAsync call
        /// before the latest one, whether or not that type was pushed or swapped for the initial
        /// view model.
        /// </summary>
        public Type PreviousViewModelType { get; private set; }

        public bool IsOnPaymentView
        {
            get { return CurrentViewModelType == typeof(PaymentViewModel); }
        }

        public bool IsAppInForeground
        {
            get
            {
                return _IsAppInForeground;
            }
            set
            {
                // Only a real change raises AppVisibilityChanged, so repeated writes of the same
                // value are silent.
                if (_IsAppInForeground != value)
                {
                    _IsAppInForeground = value;
                    AppVisibilityChanged?.Invoke(this, value);

                    if (value)
                    {
                        // Returning to the foreground re-shows the top frame; the task is not
                        // awaited, so the setter returns at once.
                        _ = RefreshViewAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Recomputed after each successful refresh from _BackButtonDisabledPages.
        /// </summary>
        public bool IsBackButtonEnabled { get; set; } = true;

        public event EventHandler<NavigationFrame<object>> PageChanged;
        public event EventHandler<Action> BringAppToForegroundRequested;
        public event EventHandler<bool> AppVisibilityChanged;

        /// <summary>
        /// Pages on which the back button is turned off once they are shown.
        /// </summary>
        private readonly HashSet<Type> _BackButtonDisabledPages = new HashSet<Type>()
        {
            typeof(AccountViewModel),
            typeof(AirportPickupSignageViewModel),
            typeof(CreditCardViewModel),
            typeof(DevicesViewModel),
            typeof(EndOfShiftReconciliationViewModel),
            typeof(JobOfferViewModel),
            typeof(LocationEventFareCollectionViewModel),
            typeof(LocationEventMeterFinishedViewModel),
            typeof(LocationEventNoJobViewModel),
            typeof(LocationEventPassengerPropertySelectViewModel),
            typeof(LogoViewModel),
            typeof(PaymentVerificationViewModel),
            typeof(SoftMeterTariffSelectionViewModel),
            typeof(BELBENIADropoffViewModel),
            typeof(BELBENIANoJobViewModel),
            typeof(BELBENIASelectExtrasViewModel),
            typeof(BELBENIASelectFareViewModel),
            typeof(BELBENIASelectPassengersViewModel),
            typeof(NoJobLegQueryViewModel),
        };

        /// <summary>
        /// Pages that may be pushed while no driver is logged on; any other request while logged
        /// off is replaced by the vehicle's initial view model.
        /// </summary>
        private readonly HashSet<Type> _PermittedLogoffPages = new HashSet<Type>()
        {
            typeof(PermissionsViewModel),
            typeof(SetupViewModel),
            typeof(DispatchSystemSelectionViewModel),
            typeof(DisclaimerViewModel),
            typeof(TermsAndConditionsViewModel),
            typeof(LoginViewModel),
            typeof(DeviceVerificationViewModel),
            typeof(DevicesViewModel),
            typeof(EndOfShiftReconciliationViewModel),
            typeof(FormsWizardViewModel),
            typeof(MessageViewModel),
            typeof(JobOfferViewModel),
            typeof(DispatchRingOfferViewModel),
            typeof(DispatchRingLostViewModel),
            typeof(WaitForShiftResultViewModel)
        };

        /// <summary>
        /// Used as the source name for logged exceptions.
        /// </summary>
        private const string EventName = nameof(NavigationSingleton);

        [DisallowNull]
        private IMvxNavigationService _NavigationService;
        private readonly ConcurrentStack<NavigationFrame<object>> _BackStack = new();
        /// <summary>
        /// Freeform reentrancy lets code already holding the lock call methods that take it again,
        /// such as GoHomeAsync calling NavigateAsync or CloseCurrentViewAsync calling
        /// TryGoBackAsync, without deadlocking.
        /// </summary>
        private readonly ReentrantSemaphore _BackStackLock = ReentrantSemaphore.Create(1, null, ReentrantSemaphore.ReentrancyMode.Freeform);
        private bool _IsAppInForeground;
        /// <summary>
        /// Type and time of the last navigation issued by a refresh, used to drop repeats within
        /// five seconds; starting at DateTime.MinValue means the first refresh to HomeViewModel is
        /// never dropped.
        /// </summary>
        private (DateTime Time, Type Type) _LastRefreshView = (DateTime.MinValue, typeof(HomeViewModel));
        /// <summary>
        /// Type requested by the latest NavigateAsync, moved into PreviousViewModelType by the next
        /// call.
        /// </summary>
        private Type? _PreviousViewModelType_Pending;

        private bool TryGetNavigationService([NotNullWhen(true)] out IMvxNavigationService navigationService)
        {
            // Resolution is lazy and cached: once a service is found it is kept, and any exception
            // from the container is swallowed, so callers just see false and can try again later.
            try
            {
                if (_NavigationService is null)
                {
                    if (AppState.TryResolveIoCProvider<IMvxNavigationService>(out var iMvxNavigationService))
                    {
                        _NavigationService = iMvxNavigationService;
                    }
                }
            }
            catch { }

            navigationService = _NavigationService;

            return navigationService is not null;
        }

        public static NavigationSingleton Instance { get; } = new NavigationSingleton();

        private NavigationSingleton()
        {
            // Early resolution attempt; a failure here is tolerated because each later use tries
            // again.
            TryGetNavigationService(out var navigationService);

            if (GlobalState.IsStoreApp)
            {
                // Only store builds listen for message changes.
                AppState.Messages.MessagesModified += Messages_MessagesModified;
            }
        }

        public async Task<bool> TryGoBackAsync()
        {
            var result = false;

            await _BackStackLock.ExecuteAsync(() =>
            {
                // The bottom frame is never popped, so going back from a single-frame stack
                // returns false and leaves the stack as is.
                if (_BackStack.Count >= 2)
                {
                    _BackStack.TryPop(out _);
                    result = true;
                }

                return Task.CompletedTask;
            });

            // Runs even when nothing was popped, and is not awaited, so the view may still be
            // changing when the result is returned.
            _ = RefreshViewAsync();

            return result;
        }

        public async Task CloseCurrentViewAsync(Type viewModelType)
        {
            var isMatch = false;

            await _BackStackLock.ExecuteAsync(async () =>
            {
                // Compared inside the lock so the top frame cannot change between this check and
                // the pop.
                isMatch = CurrentViewModelType == viewModelType;

                if (isMatch)
                {
                    // With only one frame left there is nothing to go back to, so the start page
                    // is chosen from scratch instead.
                    if (!await TryGoBackAsync())
                    {
                        await GoHomeAsync();
                    }
                }
            });

            if (!isMatch)
            {
                // A mismatch leaves the stack alone but still re-shows the current top frame.
                await RefreshViewAsync();
            }
        }

        public async Task RemoveAllInstancesFromBackStackAsync(Type viewModelType)
        {
            var wasVisible = false;

            await _BackStackLock.ExecuteAsync(() =>
            {
                if (_BackStack.Any(x => x.ViewModelType == viewModelType))
                {
                    // Only removing the top frame changes what is on screen, so only then is a
                    // refresh needed.
                    wasVisible = _BackStack.TryPeek(out var frame) && frame.ViewModelType == viewModelType;

                    // Enumerating a ConcurrentStack goes from top to bottom, so the filtered list
                    // is reversed before PushRange, which pushes in array order and leaves the
                    // last element on top; for a stack C, B, C, A (top first) minus C, the array
                    // becomes A, B and B ends up on top again.
                    var newStackEntries = _BackStack.Where(x => x.ViewModelType != viewModelType).Reverse().ToArray();
                    _BackStack.Clear();

                    // If every frame matched, the stack stays empty and the following refresh
                    // falls back to GoHomeAsync.
                    if (newStackEntries.Length != 0)
                    {
                        _BackStack.PushRange(newStackEntries);
                    }
                }

                return Task.CompletedTask;
            });

            if (wasVisible)
            {
                await RefreshViewAsync();
            }
        }

        public bool TryBringAppToForeground(Action onAppRestored = null)
        {
            var result = false;

            try
            {
                // Copying the delegate to a local keeps it from becoming null between the check
                // and the call.
                if (BringAppToForegroundRequested is EventHandler<Action> eventHandler)
                {
                    eventHandler.Invoke(this, onAppRestored);
                    // True means a subscriber took the request, not that the app is already
                    // visible; calling onAppRestored is left to that subscriber.
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Error on bring app to foreground", ex);
            }

            return result;
        }

        public async Task NavigateIvtSoftMeterViewModelAsync()
        {
            // Bypasses the back stack: the view is shown directly on the main thread, no frame is
            // pushed and PageChanged is not raised, so the next refresh returns to the top frame.
            // Without a navigation service nothing happens.
            if (TryGetNavigationService(out var navigationService))
            {
                await AppState.ExecuteOnMainThreadAsync(async () =>
                {
                    await navigationService.Navigate(typeof(IvtSoftMeterViewModel));
                });
            }
        }

        public async Task NavigateSoftmeterViewModelAsync()
        {
            // Same stack bypass as the IVT soft meter method: no frame, no PageChanged, and
            // nothing happens without a navigation service.
            if (TryGetNavigationService(out var navigationService))
            {
                await AppState.ExecuteOnMainThreadAsync(async () =>
                {
                    await navigationService.Navigate(typeof(SoftMeterViewModel));
                });
            }
        }

        public async Task NavigateAsync(Type viewModelType, bool clearBackStack = false)
        {
            // Goes through the generic overload with a null parameter.
            await this.NavigateAsync<object?>(viewModelType, null, clearBackStack);
        }

        public async Task NavigateAsync<TViewModel>(bool clearBackStack = false)
            where TViewModel : IMvxViewModel
        {
            await this.NavigateAsync<object?>(typeof(TViewModel), null, clearBackStack);
        }

        public async Task NavigateAsync<TViewModel, TParameter>(TParameter parameter, bool clearBackStack = false, bool exitViewWhenLoadingFinished = false)
            where TViewModel : IMvxViewModel
        {
            // Read before navigating; while the stack is empty this is null.
            var exitingViewModelType = CurrentViewModelType;
            await this.NavigateAsync<TParameter>(typeof(TViewModel), parameter, clearBackStack);

            // The screen navigated away from leaves the back stack once the new one is shown, so
            // going back skips it.
            if (exitViewWhenLoadingFinished && exitingViewModelType != typeof(TViewModel))
            {
                await RemoveAllInstancesFromBackStackAsync(exitingViewModelType);
            }
        }

        public async Task NavigateAsync<TParameter>(Type viewModelType, TParameter parameter, bool clearBackStack = false)
        {
            // A null type is ignored entirely: no stack change and no refresh.
            if (viewModelType is not null)
            {
                await _BackStackLock.ExecuteAsync(() =>
                {
                    PreviousViewModelType = _PreviousViewModelType_Pending;
                    _PreviousViewModelType_Pending = viewModelType;

                    if (clearBackStack)
                    {
                        // After clearing, CurrentViewModelType is null, so the check below always
                        // lets the new frame be pushed.
                        _BackStack.Clear();
                    }

                    if (AppState.Vehicle.IsLoggedOn || _PermittedLogoffPages.Contains(viewModelType))
                    {
                        // Asking again for the page already on top pushes nothing, so the existing
                        // frame and its parameter stay as they are.
                        if (viewModelType != CurrentViewModelType)
                        {
                            _BackStack.Push(new NavigationFrame<object>(viewModelType, parameter));
                        }
                    }
                    else
                    {
                        // Logged off and not permitted: the request is replaced by the initial
                        // view model, pushed without the same-page check.
                        viewModelType = AppState.Vehicle.InitialViewModelType;
                        _BackStack.Push(new NavigationFrame<object>(viewModelType, null));
                    }

                    return Task.CompletedTask;
                });

                // Every accepted request refreshes, even when nothing was pushed; the five-second
                // repeat check in the refresh then decides whether to navigate again.
                await RefreshViewAsync();
            }
        }

        public async Task GoHomeAsync()
        {
            await _BackStackLock.ExecuteAsync(async () =>
            {
                // The checks run in priority order, so the first unmet requirement wins:
                // permissions, server setup, dispatch system choice (its list comes from the
                // server's Web API), disclaimer, terms, then the pre-shift check, and only then Home.
                if (AppState.Permissions.IsUserActionRequiredToProceed)
                {
                    await this.NavigateAsync<PermissionsViewModel>(true);
                }
                else if (string.IsNullOrWhiteSpace(AppState.StorageSecure.DispatchServerUri))
                {
                    await this.NavigateAsync<SetupViewModel>(true);
                }
                else if (AppState.Vehicle.IsAssetlessLogonEnabled && !AppState.Vehicle.IsLoggedOn && !AppState.Storage.LastDispatchSystem.IsValid)
                {
                    await this.NavigateAsync<DispatchSystemSelectionViewModel>(true);
                }
                else if (AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDisclaimerInUse && !AppState.Vehicle.IsDisclaimerAccepted)
                {
                    await this.NavigateAsync<DisclaimerViewModel>(true);
                }
                else if (AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDriverTermsAndConditionsInUse && !AppState.Vehicle.IsTermsAndConditionsAccepted)
                {
                    await this.NavigateAsync<TermsAndConditionsViewModel>(true);
                }
                else if (AppState.Vehicle.IsLoggedOn)
                {
                    if (!AppState.Vehicle.IsPreShiftReportCompleted)
                    {
                        if (AppState.Vehicle.IsDefectReportEnabled || AppState.Vehicle.ShiftStartOdometerReadingsRequired || AppState.Vehicle.ShiftStartDisplaySoftmeterTotals)
                        {
                            // The static mode is set before navigating so the wizard opens as the
                            // pre-shift form; unlike the other branches, this one keeps the back
                            // stack.
                            FormsWizardViewModel.FormUsage = FormUsageType.PreShift;
                            await this.NavigateAsync<FormsWizardViewModel, FormWizardParameter>(default);
                        }
                        else
                        {
                            await this.NavigateAsync<HomeViewModel>(true);
                        }
                    }
                    else
                    {
                        await this.NavigateAsync<HomeViewModel>(true);
                    }
                }
                else
                {
                    // Logged off with every consent met: restart from the vehicle's initial view
                    // model on a cleared stack.
                    await NavigateAsync(AppState.Vehicle.InitialViewModelType, true);
                }
            });
        }

        private void Messages_MessagesModified(object sender, MessageData e)
        {
            // A non-null message opens MessageViewModel only in enterprise builds; null closes it
            // if it is on top and otherwise just refreshes.
            if (e is not null)
            {
                if (GlobalState.IsEnterpriseApp)
                {
                    _ = NavigateAsync(typeof(MessageViewModel));
                }
            }
            else
            {
                _ = CloseCurrentViewAsync(typeof(MessageViewModel));
            }
        }

        private async Task RefreshViewAsync()
        {
            // if the app is in the foreground;
            // OR if TryBringAppToForeground is unsuccessful
            // BEGIN

            if (IsAppInForeground || !TryBringAppToForeground(onAppRestored: () => { _ = RefreshCurrentFrameAsync(); }))
            {
                // Reached in the foreground, or when no subscriber took the foreground request or
                // it threw; otherwise the refresh waits for the subscriber to run onAppRestored.
                await RefreshCurrentFrameAsync();
            }
            // END

            async Task RefreshCurrentFrameAsync()
            {
                // An empty stack means no page is set, so the start page is worked out by
                // GoHomeAsync.
                if (TryGetCurrentFrame(out var currentFrame))
                {
                    // try and retrieve INavigationService from container and notify it

                    if (TryGetNavigationService(out var navigationService))
                    {
                        // prevent from triggering navigation flow multiple times to the same viewmodel
                        if (_LastRefreshView.Type == currentFrame.ViewModelType)
                        {
                            // Example: a refresh to HomeViewModel 3 seconds after the previous one
                            // returns here without navigating; the parameter is not compared, so a
                            // new parameter for the same type is dropped too.
                            if ((DateTime.UtcNow - _LastRefreshView.Time).TotalSeconds < 5)
                            {
                                return;
                            }
                        }

                        // Recorded before navigating, so a navigation that throws still blocks
                        // repeats for five seconds.
                        _LastRefreshView = (DateTime.UtcNow, currentFrame.ViewModelType);

                        try
                        {
                            if (currentFrame.HasParameter)
                            {
                                await navigationService.Navigate(currentFrame.ViewModelType, currentFrame.Parameter);
                            }
                            else
                            {
                                await navigationService.Navigate(currentFrame.ViewModelType);
                            }

                            // Set only after Navigate completes; on failure the previous value
                            // stays.
                            IsBackButtonEnabled = _BackButtonDisabledPages.Contains(currentFrame.ViewModelType) == false;

                            PageChanged?.Invoke(this, currentFrame);

                            if (AppState.Vehicle.IsInTestAlarmMode
                                && currentFrame.ViewModelType != typeof(SettingsViewModel) && currentFrame.ViewModelType != typeof(DevicesViewModel))
                            {
                                // Any page other than settings or devices cuts a running alarm
                                // test to at most five seconds: 30 seconds left becomes 5, while 3
                                // left stays 3.
                                AppState.Vehicle.SetAlarmTestTimeRemaining(Math.Min(AppState.Vehicle.AlarmTestSecondsLeft, 5));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Navigation errors are logged and swallowed, and PageChanged is not
                            // raised for that frame.
                            Logger.LogException(EventName, "Error on refresh views", ex);
                        }
                    }
                }
                else
                {
                    await GoHomeAsync();
                }
            }
        }
    }
}
