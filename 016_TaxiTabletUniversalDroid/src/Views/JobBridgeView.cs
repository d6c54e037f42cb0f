using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// Shown in MainViewModel's content frame; Back will not return here.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class JobBridgeView : BaseFragmentView<JobBridgeViewModel>
    {
        public JobBridgeView() : base(Resource.Layout.FragmentJobBridge)
        {
        }
    }
}
