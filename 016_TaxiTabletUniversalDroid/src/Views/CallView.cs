using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Widget;
using TaxiTabletUniversal.Core.ViewModels;
using Xamarin.Controls;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// No presentation attribute: an overlay declared as a fragment in MainView's layout, which
    /// MainViewModel shows and hides.
    /// </summary>
    public class CallView : BaseFragmentView<CallViewModel>
    {
        public CallView() : base(Resource.Layout.FragmentCall)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
