/*
 * Binds the FragmentCreditCard layout to CreditCardViewModel. MvvmCross shows it in
 * fragment_main_content_frame under MainViewModel, not on the back stack. Inflation and
 * soft-keyboard hiding are inherited from BaseFragmentView.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xamarin.Controls;
using TaxiTabletUniversal.Shared;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Core;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Encoding = System.Text.Encoding;


namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class CreditCardView : BaseFragmentView<CreditCardViewModel>
    {
        public CreditCardView() : base(Resource.Layout.FragmentCreditCard)
        {
        }

        /// <summary>
        /// Pass-through to the base OnCreate.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
