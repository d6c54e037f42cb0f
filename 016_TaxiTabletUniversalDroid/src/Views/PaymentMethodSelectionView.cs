/*
 * Fragment for FragmentPaymentMethodSelection, bound to PaymentMethodSelectionViewModel and hosted
 * in MainViewModel's main content frame without a back-stack entry. It adds no behaviour beyond
 * BaseFragmentView.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Shared;
using Xamarin.Controls;
using static Android.Views.View;
using static System.Net.Mime.MediaTypeNames;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class PaymentMethodSelectionView : BaseFragmentView<PaymentMethodSelectionViewModel>
    {
        public PaymentMethodSelectionView() : base(Resource.Layout.FragmentPaymentMethodSelection)
        {
        }

        /// <summary>
        /// Pass-through; the base subscribes to the page view model's keyboard-close request.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
