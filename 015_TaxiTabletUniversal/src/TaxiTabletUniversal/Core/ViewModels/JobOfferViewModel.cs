using System.Windows.Input;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// The job offered to the driver, shown over the main screen while JobState holds an offer.
    /// Accepting or rejecting goes through JobState.AcknowledgeJobOffer, which sends JOB_ACCEPT or
    /// JOB_REJECT; the countdown comes from JobState's offer timer.
    /// </summary>
    public class JobOfferViewModel : BaseDialogViewModel
    {
        private JobData? _JobOffer;
        private int _SecondsRemaining;

        public JobOfferViewModel()
        {
            // Registered as a singleton: it follows every offer for the life of the app.
            AppState.Jobs.IsOnJobOffer(out _JobOffer);
            AppState.Jobs.JobOfferChanged += JobState_JobOfferChanged;
            AppState.Jobs.JobOfferTimerTicked += JobState_JobOfferTimerTicked;
        }

        #region Public Properties

        public string TripOfferText => AppState.Language.Trip_Offer;
        public string AcceptText => AppState.Language.Accept;
        public string RejectText => AppState.Language.Decline;
        public string ExtendText => AppState.Language.Extend;

        public JobData? JobOffer
        {
            get => _JobOffer;
            private set
            {
                _JobOffer = value;
                RaiseAllPropertiesChanged();
            }
        }

        public bool IsJobOfferPresent => JobOffer != null;

        /// <summary>
        /// An offer can be extended once, and only when the vehicle settings give a confirm time.
        /// </summary>
        public bool IsExtendVisible => JobOffer is { JobOfferExtended: false } &&
            AppState.ConfigModules.VehicleSettings.JobSettings.JobConfirmTime > 0;

        public int SecondsRemaining
        {
            get => _SecondsRemaining;
            private set
            {
                _SecondsRemaining = value;
                RaisePropertyChanged(() => SecondsRemaining);
            }
        }

        #endregion

        #region Event Handlers

        private void JobState_JobOfferChanged(object? sender, JobData jobOffer)
        {
            JobOffer = jobOffer;
        }

        private void JobState_JobOfferTimerTicked(object? sender, (int jobNumber, int secondsRemaining) e)
        {
            SecondsRemaining = e.secondsRemaining;
        }

        #endregion

        #region Commands

        public ICommand AcceptJobOfferCommand => new MvxCommand(() => Acknowledge(JobState.JobAcknowledgeType.Accept_Manual));

        public ICommand RejectJobOfferCommand => new MvxCommand(() => Acknowledge(JobState.JobAcknowledgeType.Reject_Manual));

        public ICommand ExtendJobOfferCommand => new MvxCommand(() =>
        {
            AppState.Jobs.ExtendJobOffer();
            RaisePropertyChanged(() => IsExtendVisible);
        });

        /// <summary>
        /// Answers the offer on show; an offer already gone is left to JobState, which ignores a
        /// stale job index.
        /// </summary>
        private void Acknowledge(JobState.JobAcknowledgeType jobAcknowledgeType)
        {
            if (JobOffer is JobData jobOffer)
            {
                AppState.Jobs.AcknowledgeJobOffer(jobOffer.JobIndex, jobAcknowledgeType);
            }
        }

        #endregion
    }
}
