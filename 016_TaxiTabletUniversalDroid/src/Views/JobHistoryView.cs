/*
 * Shows JobHistoryViewModel with the JobHistoryView layout inside the Content frame of the main
 * view model's host, replacing the fragment there without a back stack entry; OnCreate only calls
 * the base.
 */
using Android.App;
using Android.OS;
using AndroidX.Fragment.App;
using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.Content,
            addToBackStack: false)]
    public class JobHistoryView : BaseFragmentView<JobHistoryViewModel>
    {
        public JobHistoryView() : base(Resource.Layout.JobHistoryView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
