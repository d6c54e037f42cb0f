/*
 * Fragment for the payment screen: it gives BaseFragmentView the payment layout and binds
 * PaymentViewModel. The attribute shows it in MainViewModel's popup frame with no back stack
 * entry; OnCreate only calls the base.
 */
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(
       typeof(MainViewModel),
       Resource.Id.content_popup_frame,
       addToBackStack: false
     )]
    public class PaymentView : BaseFragmentView<PaymentViewModel>
    {
        public PaymentView() : base(Resource.Layout.payment_fragment_view)
        {
        }
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
