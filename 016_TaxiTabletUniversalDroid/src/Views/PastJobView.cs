/*
 * Shows PastJobViewModel with the PastJobView layout in the main view model's Content frame,
 * replacing the current fragment without a back stack entry; OnCreate only calls the base.
 */
using Android.App;
using Android.OS;
using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.Content,
        addToBackStack: false)]
    public class PastJobView : BaseFragmentView<PastJobViewModel>
    {
        public PastJobView() : base(Resource.Layout.PastJobView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
