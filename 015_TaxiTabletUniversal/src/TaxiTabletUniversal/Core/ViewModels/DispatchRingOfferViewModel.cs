/*
 * Presents a dispatch ring trip offer with a countdown. A single static timer is shared by all
 * instances and ticks once a second. Each tick raises the static SecondsCountdown event, which
 * every subscribed instance copies into SecondsRemaining, and when the timer ends the ring is
 * acknowledged with job index 0. DispatchRingChanged from the job state sets DispatchRingData,
 * which restarts the timer for DisplayTimerSec ticks. Request acknowledges with the ring's
 * JobIndex, ignore sends 0, and both stop the timer first.
 */
using System;
using System.Windows.Input;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
	public class DispatchRingOfferViewModel : BaseDialogViewModel
	{
		private int _SecondsRemaining;
		private DispatchRingResponse _DispatchRingData;

        /// <summary>
        /// The timer is static, so there is only one countdown however many instances exist; its
        /// callbacks are therefore static and reach instances only through the SecondsCountdown
        /// event.
        /// </summary>
        private static readonly PCLTimer _DispatchRingTimer = new PCLTimer(DispatchRingTimerTick, DispatchRingTimerEnd, 1000);
        
        public DispatchRingOfferViewModel()
		{
			AppState.Jobs.DispatchRingChanged += JobState_DispatchRingChanged;
            // Subscribed to a static event; removed again when the view finishes, so only live
            // instances receive ticks.
            SecondsCountdown += DispatchRingOfferViewModel_SecondsCountdown;
		}

		/// <summary>
		/// Because the event is static, each subscriber stays reachable until ViewDestroy removes
		/// it.
		/// </summary>
		private static event EventHandler<int> SecondsCountdown;

        private static void DispatchRingTimerTick(int secondsRemaining)
        {
            SecondsCountdown?.Invoke(null, secondsRemaining);
        }

        private static void DispatchRingTimerEnd()
        {
            // Expiry sends the same 0 acknowledgement as rejecting the offer.
            AppState.Jobs.AcknowledgeDispatchRing(0);
        }

		#region Public Properties

        public string TripOfferText => AppState.Language.Trip_offer;
        public string FirstToRequestWinsText => AppState.Language.First_to_request_wins;
        public string PickupText => AppState.Language.Pickup;
        public string FromHereText => AppState.Language.from_here;
        public string AreaText => AppState.Language.Area + ": ";
        public string DestinationLabel => AppState.Language.Destination;
        public string FromPickupText => AppState.Language.from_pickup;
        public string IgnoreText => AppState.Language.Ignore;
        public string RequestText => AppState.Language.Request;

		public DispatchRingResponse DispatchRingData
		{
			get => _DispatchRingData;
            private set
            {
                // The countdown is stopped before any new data is stored, so a replacement ring
                // restarts the timer instead of running alongside the old one.
                _DispatchRingTimer.Stop();

                _DispatchRingData = value;
                if (_DispatchRingData != null)
                {
                    // A ring with DisplayTimerSec of 30 gets 30 one-second ticks. A value of 0 or
                    // below starts no countdown, so SecondsRemaining keeps its last value.
                    if (_DispatchRingData.DisplayTimerSec > 0)
                    {
                        _DispatchRingTimer.MaxTicks = _DispatchRingData.DisplayTimerSec;
                        _DispatchRingTimer.Start(false);
                    }

                    RaisePropertyChanged(() => DispatchRingData);
                }
                else
                {
                    // A null ring removes every instance of this page from the back stack and
                    // raises no property change.
                    AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());
                }
            }
        }

		public int SecondsRemaining
		{
            get => _SecondsRemaining;
            set
            {
                _SecondsRemaining = value;
                RaisePropertyChanged(() => SecondsRemaining);
			}
        }

        #endregion


		#region Overrides

        public override void Prepare()
        {
            base.Prepare();
		}

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Handlers are removed only when the view is finishing; otherwise this instance keeps
            // receiving ring changes and ticks.
            if (viewFinishing)
            {
                AppState.Jobs.DispatchRingChanged -= JobState_DispatchRingChanged;
                SecondsCountdown -= DispatchRingOfferViewModel_SecondsCountdown;
            }
            base.ViewDestroy(viewFinishing);
        }

        #endregion

        #region Event Handlers

        private void JobState_DispatchRingChanged(object sender, DispatchRingResponse ring)
        {
            // Null rings are ignored here, so this handler never reaches the setter's removal
            // branch.
            if (ring != null)
                DispatchRingData = ring;
		}

		private void DispatchRingOfferViewModel_SecondsCountdown(object sender, int secondsRemaining)
        {
            SecondsRemaining = secondsRemaining;
        }

        #endregion

        #region Commands

        public ICommand RequestDispatchRingCommand => new MvxCommand(() =>
        {
            // Stopping first keeps the end callback from sending a 0 acknowledgement after the
            // request.
            _DispatchRingTimer.Stop();

            if (DispatchRingData is not null)
            {
                // Without ring data, the request only stops the timer and sends nothing.
                AppState.Jobs.AcknowledgeDispatchRing(DispatchRingData.JobIndex);
            }
        });
        public ICommand RejectDispatchRingCommand => new MvxCommand(() =>
        {
            _DispatchRingTimer.Stop();

            // Rejection sends 0 whether or not ring data is present.
            AppState.Jobs.AcknowledgeDispatchRing(0);
        });

        #endregion
    }
}
