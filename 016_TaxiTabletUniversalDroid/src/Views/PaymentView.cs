/*
 * Shows PaymentViewModel with the PaymentView layout in the Content frame of the main view model's
 * host. It replaces the fragment there without adding a back stack entry. Its OnCreate only calls
 * the base, so the layout and the base fragment supply all binding.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;

using MvvmCross;
using MvvmCross.Binding.Bindings;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Binding.Views;

using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Presenters;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.Content,
        addToBackStack: false)]
    public class PaymentView : BaseFragmentView<PaymentViewModel>
    {
        public PaymentView() : base(Resource.Layout.PaymentView)
        {
        }
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
