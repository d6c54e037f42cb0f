using Android.App;
using Android.OS;

using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// No presentation attribute: an overlay declared as a fragment in MainView's layout, which
    /// MainViewModel shows and hides.
    /// </summary>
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
