/*
 * Fragment binding MessageViewModel to the message layout, with an OnCreate that only calls the
 * base. Unlike the others here it has no presentation attribute, so this class does not set where
 * it appears.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.ResourceLibrary;

namespace TaxiTabletUniversal.Droid.Views
{
    public class MessageView : BaseFragmentView<MessageViewModel>
    {
        public MessageView() : base(Resource.Layout.message_fragment_view)
        {
        }
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
