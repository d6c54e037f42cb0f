/*
 * Shows the current job's list of locations and keeps it scrolled to the leg the job is at.
 * OnStart subscribes to the shared AppState.Jobs change event and scrolls once, and OnStop removes
 * that handler, so job changes move the list only while the fragment is started. A job change
 * scrolls only for a closing reason, and the last location scrolled to is stored so a repeat for
 * it does nothing.
 */
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Java.Util;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using System;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Interfaces.Application;
using TaxiTabletUniversal.Core.Light;
using TaxiTabletUniversal.Core.State.JobState;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(
       typeof(MainViewModel),
       Resource.Id.content_popup_frame,
       addToBackStack: false)]
    public class JobView : BaseFragmentView<JobViewModel>
    {
        /// <summary>
        /// Last location scrolled to; it is null until the first scroll, so the first non-null
        /// current location always passes the change test.
        /// </summary>
        JobLocation currentScrollLocation;

        public JobView() : base(Resource.Layout.job_fragment_view)
        {
        }
        public override void OnStart()
        {
            base.OnStart();
            AppState.Jobs.CurrentJobChanged += Jobs_CurrentJobChanged;
            // Scrolls at once, because the job may already be under way when the fragment starts.
            ScrollToActiveLocation();
        }
        public override void OnStop()
        {
            AppState.Jobs.CurrentJobChanged -= Jobs_CurrentJobChanged;
            base.OnStop();
        }
        void Jobs_CurrentJobChanged(object sender, JobChangeData changeData)
        {
            // Any other change reason leaves the list where it is.
            if (changeData.ChangeReason == JobChangeReason.Cancelled
                || changeData.ChangeReason == JobChangeReason.UnPaid
                || changeData.ChangeReason == JobChangeReason.Paid
                || changeData.ChangeReason == JobChangeReason.NoCharge)
            {
                ScrollToActiveLocation(); // Job has been cancelled, unpaid, ect
            }
        }
        void ScrollToActiveLocation()
        {
            try
            {
                if ( AppState.Jobs.TryGetCurrentJob(out var job))
                {

                    // Only these two booking kinds scroll; any other current job leaves the list
                    // alone.
                    if (job.IsBELBENIABooking || job.IsDRALAFENBooking)
                    {
                        JobLocation _currentAccessJobLocation = job.CurrentAccessJobLocation;
                        if ((_currentAccessJobLocation != null) && (currentScrollLocation != _currentAccessJobLocation) &&(View!=null))
                        {
                            // Only excute if this is another booking
                            if ((View.FindViewById(Resource.Id.location_job_list) as MvxListView) is MvxListView listView && listView.Count > _currentAccessJobLocation.JobLegIndex)
                            {
                                // Stored only when the index fits: with 3 rows and JobLegIndex 3
                                // the check 3 > 3 fails and nothing is stored, so a later call can
                                // still scroll once more rows exist.
                                currentScrollLocation = _currentAccessJobLocation;
                                listView.SmoothScrollToPosition(_currentAccessJobLocation.JobLegIndex);
                            }
                        }
                    }
                }
              
            }
            catch (Exception) { }
        }
    }
}
