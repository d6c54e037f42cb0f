/*
 * Shows a countdown while the vehicle is on hold and lets the driver resume. Prepare seeds the
 * seconds from the vehicle's hold time and subscribes to its hold-timer event, whose handler keeps
 * the count current. ViewDestroy removes that subscription again. The resume command stops the
 * hold timer and then finishes the hold.
 */
using System;
using System.Windows.Input;
using MvvmCross.Commands;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class HoldViewModel : BasePageViewModel
    {
        private int _SecondsRemaining;

        public string OnHoldText { get { return AppState.Language.On_Hold; } }
        public string ResumeText { get { return AppState.Language.Resume; } }

        /// <summary>
        /// Also raises a change for TimeRemainingText, since that text is computed from this value
        /// and has no setter of its own.
        /// </summary>
        public int SecondsRemaining { get { return _SecondsRemaining; }
            set
            {
                _SecondsRemaining = value;
                RaisePropertyChanged(() => SecondsRemaining);
                RaisePropertyChanged(() => TimeRemainingText);
            }
        }
        public string TimeRemainingText
        {
            get
            {
                return TimeSpan.FromSeconds(SecondsRemaining).ToStringWithHoursIfPresent();
            }
        }

        public HoldViewModel()
        {
        }

        public override void Prepare()
        {
            base.Prepare();
            // HoldTimeRemaining is multiplied by 60, so 5 becomes 300; later updates from the
            // event arrive already in seconds.
            SecondsRemaining = AppState.Vehicle.HoldTimeRemaining * 60;
            AppState.Vehicle.HoldTimerChanged += Vehicle_HoldTimerChanged;

        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            AppState.Vehicle.HoldTimerChanged -= Vehicle_HoldTimerChanged;
            base.ViewDestroy(viewFinishing);
        }

        private void Vehicle_HoldTimerChanged(object sender, int secondsRemaining)
        {
            SecondsRemaining = secondsRemaining;  
        }

        public ICommand ResumeCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    AppState.Vehicle.ToggleOnHoldTimer(false);
                    AppState.Vehicle.FinishOnHold();
                });
            }
        }
    }
}
