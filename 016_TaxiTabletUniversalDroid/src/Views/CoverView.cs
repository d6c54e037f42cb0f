/*
 * Fragment that inflates FragmentCover bound to CoverViewModel inside MainViewModel's main content
 * frame, without a back-stack entry. It overrides no lifecycle methods, so BaseFragmentView's
 * OnCreate and OnDestroy handle keyboard wiring.
 */
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Views;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class CoverView : BaseFragmentView<CoverViewModel>
    {
        public CoverView() : base(Resource.Layout.FragmentCover)
        {

        }
    }
}
