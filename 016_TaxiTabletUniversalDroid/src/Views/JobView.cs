/*
 * Shows the current job with the JobView layout and, for BELBENIA and TAXA435 bookings, scrolls
 * its list to the leg holding the current access location. While the fragment is started, it
 * listens to AppState.Jobs.CurrentJobChanged. The start itself and each change to a leg, the leg
 * list, a location or the current job call ScrollToActiveLocation. That method remembers the last
 * location it scrolled to, so repeated events for the same location leave the list alone.
 */
using System;
using Android.OS;
using AndroidX.Fragment.App;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.Content,
            addToBackStack: false)]
    public class JobView : BaseFragmentView<JobViewModel>
    {
        /// <summary>
        /// Null until the first successful scroll; only updated once a scroll is actually issued.
        /// </summary>
        JobLocation _CurrentScrollLocation;

        public JobView() : base(Resource.Layout.JobView)
        {
        }

        public override void OnStart()
        {
            base.OnStart();

            AppState.Jobs.CurrentJobChanged += Jobs_CurrentJobChanged;
            // A job that was already current before the fragment started raises no change event,
            // so this call positions the list for it.
            ScrollToActiveLocation();
        }

        public override void OnStop()
        {
            // Removing the handler here keeps AppState.Jobs from calling into a stopped fragment
            // whose View may be gone.
            AppState.Jobs.CurrentJobChanged -= Jobs_CurrentJobChanged;

            base.OnStop();
        }

        void Jobs_CurrentJobChanged(object sender, JobState.JobChangeData changeData)
        {
            // Any other change reason leaves the scroll position as it is.
            if (changeData.ChangeReason == JobState.JobChangeReason.JobLegChanged
                || changeData.ChangeReason == JobState.JobChangeReason.JobLegListChanged
                || changeData.ChangeReason == JobState.JobChangeReason.JobLocationChanged
                || changeData.ChangeReason == JobState.JobChangeReason.CurrentJobChanged)
            {
                ScrollToActiveLocation();
            }
        }

        void ScrollToActiveLocation()
        {
            // Any exception is swallowed, so a failed lookup or scroll just leaves the list where
            // it was.
            try
            {
                // All must hold in order: a current job, one of the two booking kinds, an access
                // location, a location other than the last one scrolled to, and an inflated View.
                if (AppState.Jobs.TryGetCurrentJob(out JobData job)
                    && (job.IsBELBENIABooking || job.IsTAXA435Booking)
                    && job.TryGetCurrentAccessLocation(out JobLocation currentLocation)
                    && _CurrentScrollLocation != currentLocation
                    && View != null)
                {
                    MvxListView mvxListView = View.FindViewById(Resource.Id.list) as MvxListView;
                    // Guards the index: with 3 rows, JobLegIndex 3 is skipped and
                    // _CurrentScrollLocation stays unchanged, so a later event can retry once the
                    // list has more rows.
                    if (mvxListView != null && mvxListView.Count > currentLocation.JobLegIndex)
                    {
                        _CurrentScrollLocation = currentLocation;
                        mvxListView.SmoothScrollToPosition(_CurrentScrollLocation.JobLegIndex);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
