/*
 * Shows MessageHistoryViewModel with the MessageHistoryView layout inside the main view model's
 * Content frame, replacing the fragment there without a back stack entry; OnCreate only defers to
 * the base.
 */
using Android.App;
using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.Content,
            addToBackStack: false)]
    public class MessageHistoryView : BaseFragmentView<MessageHistoryViewModel>
    {
        public MessageHistoryView() : base(Resource.Layout.MessageHistoryView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
