/*
 * Fragment for a past job, pairing PastJobViewModel with its layout. It opens in MainViewModel's
 * popup frame without a back stack entry, and OnCreate adds nothing to the base.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(
        typeof(MainViewModel),
        Resource.Id.content_popup_frame,
        addToBackStack: false
    )]
    public class PastJobView : BaseFragmentView<PastJobViewModel>
    {
        public PastJobView() : base(Resource.Layout.past_job_fragment_view)
        {
        }
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
