/*
 * Fragment inflating FragmentCall with bindings to CallViewModel. It has no
 * MvxFragmentPresentation attribute, so nothing here fixes its host or container.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Widget;
using TaxiTabletUniversal.Core.ViewModels;
using Xamarin.Controls;

namespace TaxiTabletUniversal.Droid.Views
{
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
