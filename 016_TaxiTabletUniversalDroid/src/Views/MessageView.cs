/*
 * Binds MessageViewModel to the MessageView layout; it carries no presentation attribute, and its
 * OnCreate only calls the base.
 */
using Android.App;
using Android.OS;

using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    public class MessageView : BaseFragmentView<MessageViewModel>
    {
        public MessageView() : base(Resource.Layout.MessageView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
