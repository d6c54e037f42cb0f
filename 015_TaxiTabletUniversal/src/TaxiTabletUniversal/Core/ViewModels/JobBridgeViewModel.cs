/*
 * Lets the driver key in a job PIN and submit it to the first connected job bridge device. The
 * constructor reads the PIN length limits and prompt from that device and builds the numeric
 * keypad. Submit runs SubmitPinAsync under a one-slot semaphore whose count also drives the
 * waiting state. Button enablement, colours and the connectivity banner are getters, recomputed
 * whenever RefreshControlsState raises them: on PIN changes, on view appearance, on connectivity
 * changes and around each submit. On success a pending PIN job is stored on the vehicle, and the
 * page goes back when the vehicle reports it is waiting for that job.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Interfaces;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// Job bridge phone number submission page's view model.
    /// </summary>
    public class JobBridgeViewModel : BasePageViewModel
    {
        private const string EventName = nameof(JobBridgeViewModel);
        private const string Bullet = "•";

        private readonly int _pinMinInputLength;
        private readonly int _pinMaxInputLength;
        /// <summary>
        /// One slot: CurrentCount is 0 exactly while a submit holds it, which is what
        /// IsWaitingSubmitPinResponse reports. A second submit waits for the first to release.
        /// </summary>
        private readonly SemaphoreSlim _pinSubmitLock = new SemaphoreSlim(1, 1);
        private readonly string _pinInputMessage = string.Empty;
        private int _jobPin;

        /// <summary>
        /// Initializes a new instance of the <see cref="JobBridgeViewModel"/> class.
        /// </summary>
        public JobBridgeViewModel()
        {
            // With no connected bridge the limits stay 0 and the prompt stays empty, which
            // switches off the length check in IsSubmitButtonEnabled.
            var jobBridge = AppState.Devices.ConnectedJobBridges?.FirstOrDefault() as IJobBridge;
            _pinMinInputLength = jobBridge?.PinMinInputLength ?? 0;
            _pinMaxInputLength = jobBridge?.PinMaxInputLength ?? 0;
            _pinInputMessage = jobBridge?.PinInputMessage ?? string.Empty;

            // Keypad input is dropped while a submit is pending. The upper bound is a run of nines
            // as long as the maximum length, so a maximum of 4 gives 9999. With no maximum, or
            // with a length such as 10 whose run of nines does not fit in an int, the bound is
            // int.MaxValue.
            NumericKeypadItems = KeypadObject.CreateIntegerKeypad(() => JobPin, e =>
                {
                    if (!IsWaitingSubmitPinResponse)
                    {
                        JobPin = e;
                    }
                },
                _pinMaxInputLength > 0 && int.TryParse("9".PadRight(_pinMaxInputLength, '9'), out int val)
                    ? val
                    : int.MaxValue);

            CancelCommand = new MvxAsyncCommand(AppState.PageNav.TryGoBackAsync);
            SubmitCommand = new MvxAsyncCommand(SubmitPinAsync);
        }

        /// <summary>
        /// Gets collection of numeric keypad items.
        /// </summary>
        public IList<KeypadObject> NumericKeypadItems { get; private set; }

        /// <summary>
        /// Gets command executing on cancel job bridge request action.
        /// </summary>
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Gets command executing on submit job bridge request action.
        /// </summary>
        public ICommand SubmitCommand { get; private set; }

        /// <summary>
        /// Gets submit button text.
        /// </summary>
        public string SubmitButtonText => AppState.Language.Submit;

        /// <summary>
        /// Gets submit button text color.
        /// </summary>
        public Color SubmitButtonTextColor
        {
            get
            {
                // Greyed whenever the submit button cannot be used. The first test repeats the
                // start of IsSubmitButtonEnabled, and SubmitButtonBackgroundColor follows the same
                // two steps.
                if (IsWaitingSubmitPinResponse || !IsDispatchAndInternetAvailable || AppState.Jobs.IsMeterOn)
                {
                    return Color_MidGrey;
                }

                if (!IsSubmitButtonEnabled)
                {
                    return Color_MidGrey;
                }

                return Color_White;
            }
        }

        /// <summary>
        /// Gets submit button background color.
        /// </summary>
        public Color SubmitButtonBackgroundColor
        {
            get
            {
                if (IsWaitingSubmitPinResponse || !IsDispatchAndInternetAvailable || AppState.Jobs.IsMeterOn)
                {
                    return Color_DefaultButtonDisabled;
                }

                if (!IsSubmitButtonEnabled)
                {
                    return Color_DefaultButtonDisabled;
                }

                return Color_Confirm;
            }
        }

        /// <summary>
        /// Gets cancel button text.
        /// </summary>
        public string CancelButtonText => AppState.Language.Cancel;

        /// <summary>
        /// Gets whether submit button is enabled.
        /// </summary>
        public bool IsSubmitButtonEnabled
        {
            get
            {
                if (IsWaitingSubmitPinResponse || !IsDispatchAndInternetAvailable || AppState.Jobs.IsMeterOn)
                {
                    return false;
                }

                // The length check applies only when a limit is configured, and it compares the
                // digits of JobPinText with the minimum. Since the PIN is held as an int, leading
                // zeros are lost: with a minimum of 4, keying 0123 leaves 123 and the button stays
                // disabled.
                if (_pinMinInputLength > 0 || _pinMaxInputLength > 0)
                {
                    return (JobPinText?.Length ?? 0) >= _pinMinInputLength;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets whether cancel button is enabled.
        /// </summary>
        public bool IsCancelButtonEnabled => !IsWaitingSubmitPinResponse;

        /// <summary>
        /// Gets whether job bridge view model is waiting for response from submit pin action.
        /// </summary>
        public bool IsWaitingSubmitPinResponse => _pinSubmitLock.CurrentCount == 0;

        /// <summary>
        /// Gets whether mobile has base connection and internet connectivity.
        /// </summary>
        public bool IsDispatchAndInternetAvailable => HasInternetConnection && AppState.CommsUdp.IsConnectedToBase;

        /// <summary>
        /// Gets whether banner in job bridge page is visible.
        /// </summary>
        public bool IsBannerVisible => !IsDispatchAndInternetAvailable;

        /// <summary>
        /// Gets banner text.
        /// </summary>
        public string BannerText => !IsDispatchAndInternetAvailable ? AppState.Language.JobBridgeNoBaseConnectivity : string.Empty;

        /// <summary>
        /// Gets pin input message text.
        /// </summary>
        public string PinInputMessageText => _pinInputMessage;

        /// <summary>
        /// Gets or sets job pin number.
        /// </summary>
        public int JobPin
        {
            get => _jobPin;
            set
            {
                // Every change to the PIN refreshes the buttons, since their enablement and
                // colours depend on its length.
                SetProperty(ref _jobPin, value);
                RefreshControlsState();
            }
        }

        /// <summary>
        /// Gets or sets job pin number as text.
        /// </summary>
        public string JobPinText
        {
            // Zero or below reads as empty text; setting text that is not an integer leaves the
            // PIN unchanged.
            get => JobPin > 0 ? JobPin.ToString() : string.Empty;
            set
            {
                if (int.TryParse(value, out int nPin))
                {
                    JobPin = nPin;
                }
            }
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            RefreshControlsState();
        }

        /// <summary>
        /// Connectivity changes alter IsDispatchAndInternetAvailable, which gates the submit button
        /// and the banner.
        /// </summary>
        protected override void Comms_BaseConnectivityChanged(object sender, ConnectionStatus status)
        {
            base.Comms_BaseConnectivityChanged(sender, status);
            RefreshControlsState();
        }

        protected override void AppState_InternetConnectivityChanged(object sender, bool e)
        {
            base.AppState_InternetConnectivityChanged(sender, e);
            RefreshControlsState();
        }

        /// <summary>
        /// Refreshes all UI controls's state.
        /// </summary>
        private void RefreshControlsState()
        {
            // Only raises notifications; the keys' enabled state is set separately by
            // RefreshKeypadState.
            RaisePropertyChanged(nameof(JobPinText));
            RaisePropertyChanged(nameof(HasInternetConnection));
            RaisePropertyChanged(nameof(IsDispatchAndInternetAvailable));
            RaisePropertyChanged(nameof(IsBannerVisible));
            RaisePropertyChanged(nameof(BannerText));
            RaisePropertyChanged(nameof(IsWaitingSubmitPinResponse));
            RaisePropertyChanged(nameof(IsSubmitButtonEnabled));
            RaisePropertyChanged(nameof(IsCancelButtonEnabled));
            RaisePropertyChanged(nameof(SubmitButtonTextColor));
            RaisePropertyChanged(nameof(SubmitButtonBackgroundColor));
        }

        /// <summary>
        /// Refreshes numeric keypad control's state.
        /// </summary>
        private void RefreshKeypadState()
        {
            // Called while the lock is held to disable every key, and again after release to
            // enable them.
            bool bKeypadEnabled = !IsWaitingSubmitPinResponse;
            foreach (var keypad in NumericKeypadItems)
            {
                keypad.IsEnabled = bKeypadEnabled;
            }
        }

        /// <summary>
        /// Performs submit pin action.
        /// </summary>
        private async Task SubmitPinAsync()
        {
            // The vehicle's pending PIN job is cleared once the lock is acquired and before any
            // validation, so an earlier pending job is dropped even if this submit is rejected.
            await _pinSubmitLock.WaitAsync();
            AppState.Vehicle.ClearPendingRequestPinJob();
            
            try
            {
                // The lock is held here, so these refreshes show the waiting state: submit and
                // cancel are disabled and the keypad is locked.
                RefreshControlsState();
                RefreshKeypadState();

                // Each early return still passes through finally, which releases the lock and
                // restores the controls.
                if (JobPin <= 0)
                {
                    Logger.LogWarning(EventName, "JobBridge invalid pin");
                    return;
                }

                if (!AppState.Devices.IsJobBridgeSupported)
                {
                    Logger.LogWarning(EventName, "JobBridge device is not supported");
                    return;
                }

                var device = AppState.Devices.ConnectedJobBridges?.FirstOrDefault() as IJobBridge;
                if (device == null)
                {
                    Logger.LogWarning(EventName, "JobBridge device is not found");
                    return;
                }

                (bool success, string errorMessage, string[] missingData) result = await device.RequestJobAsync(JobPin);
                // On failure the alert body is the device's alert message followed either by the
                // returned error or by one bulleted line per missing item, such as "• Name" and "•
                // Phone". Nothing is stored on the vehicle.
                if (!result.success)
                {
                    var builder = new StringBuilder();
                    builder.AppendLine(device.AlertMessage);
                    if (!string.IsNullOrEmpty(result.errorMessage))
                    {
                        builder.AppendLine(result.errorMessage);
                    }
                    else
                    {
                        result.missingData?.ToList().ForEach(m => builder.AppendLine($"{Bullet} {m}"));
                    }

                    AppState.Messages.DisplayImmediateNotification(device.AlertTitle, builder.ToString(), -1, PriorityMessageType.Bang);
                    Logger.LogWarning(EventName, $"JobBridge request job with PIN {JobPin} failed");
                    return;
                }
                else
                {
                    Logger.LogInformation(EventName, $"JobBridge request job with PIN {JobPin} succeeded");
                }

                // Only reached on success; hands the PIN text, the device's timeout seconds,
                // waiting message and timeout title and message to the vehicle state.
                AppState.Vehicle.SetPendingRequestPinJob(JobPinText, 
                    device.MeterOnTimeoutSeconds,
                    device.WaitingPinJobMessage,
                    device.JobTimeoutTitle,
                    device.JobTimeoutMessage);
            }
            catch (Exception e)
            {
                // Exceptions, including one from RequestJobAsync, are logged and not rethrown, so
                // the command itself completes normally.
                Logger.LogException(EventName, "Error on SubmitPinAsync, " + e.Message, e);
            }
            finally
            {
                // The lock is released before refreshing, so the controls and keypad read as no
                // longer waiting.
                _pinSubmitLock.Release();
                RefreshControlsState();
                RefreshKeypadState();

                // Going back depends on the vehicle's waiting flag rather than on this submit's
                // result, and JobBridgeCommand is asked to re-evaluate before navigating.
                if (AppState.Vehicle.IsWaitingPinRequestedJob)
                {
                    ((MvxCommand)JobBridgeCommand).RaiseCanExecuteChanged();
                    AppState.PageNav.TryGoBackAsync();
                }
            }
        }
    }
}
