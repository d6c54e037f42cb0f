/*
 * Closes the current shift and asks the devices for shift details, then repeats that request on a
 * timer while the page shows a waiting state. When the timer's timeout fires, the page switches to
 * a failed state, and further attempts happen only through Try Again. Log off stops the timer,
 * then either stops waiting for meter shift data or, when not logged on, returns home.
 */
using MvvmCross.Commands;
using System.Windows.Input;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class WaitForShiftResultViewModel : BasePageViewModel
    {
        bool isWaiting;
        bool isRetryVisible;

        public bool IsWaiting 
        {
            get
            {
                return isWaiting;
            }
            set 
            {
                isWaiting = value;
                // Raising every property also refreshes IsFailed, which is derived from IsWaiting
                // and has no setter.
                RaiseAllPropertiesChanged();
            }
        }
        public bool IsFailed 
        {
            get 
            {
                return !IsWaiting;
            }
        }

        public string InstructionText => AppState.Language.Retrieve_Shift_Details_Instructions;
        public string FailedText => AppState.Language.Retrieve_Shift_Details_Failed;
        public string RetryText => AppState.Language.Try_Again;
        public string LogoffText => AppState.Language.Log_Off;

        private readonly PCLTimer _RetryTimer;

        public WaitForShiftResultViewModel()
            : base()
        {
            // Ticks call RetryTimer_Tick, and RetryTimeout is passed as the second callback. The
            // timer is created here but only started by CloseShiftAndWaitForShiftInfo.
            _RetryTimer = new PCLTimer(RetryTimer_Tick, RetryTimeout, 10000, 3);
        }

        public override void Prepare()
        {
            base.Prepare();

            this.CloseShiftAndWaitForShiftInfo();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            // Stopped so retry requests do not continue after the view is gone.
            _RetryTimer.Stop();
        }

        private void CloseShiftAndWaitForShiftInfo()
        {
            IsWaiting = true;

            // If we don't retrieve this shift the job can't be correctly taken off the tablet
            AppState.Devices.CloseShiftAndRetrieveShiftDetails();

            // The request was just sent directly, so the timer starts without an immediate tick.
            _RetryTimer.Start(startImmediately: false);
        }

        public ICommand RetryCommand => new MvxCommand(() =>
        {
            // Retries only while logged on; otherwise the page goes home.
            if (AppState.Vehicle.IsLoggedOn)
            {
                this.CloseShiftAndWaitForShiftInfo();
            }
            else
            {
                AppState.PageNav.GoHomeAsync();
            }
        });

        /// <summary>
        /// ticksRemaining is ignored; every tick repeats the same request.
        /// </summary>
        private void RetryTimer_Tick(int ticksRemaining)
        {
            AppState.Devices.CloseShiftAndRetrieveShiftDetails();
        }

        private void RetryTimeout()
        {
            // Moves from the retrying from the background to the red flash and only retry when they hit try again
            IsWaiting = false;
        }

        public ICommand CompleteLogoffCommand => new MvxAsyncCommand(async () =>
        {
            // Stop the timer if we are about to log off.
            _RetryTimer.Stop();

            if (AppState.Vehicle.IsLoggedOn)
            {
                // This call is awaited, whereas GoHomeAsync in the other branch is not.
                await AppState.Vehicle.StopWaitingForMeterShiftDataAsync();
            }
            else
            {
                AppState.PageNav.GoHomeAsync();
            }
        });
    }
}
