/*
 * Inflates FragmentReceipt bound to ReceiptViewModel. MvvmCross places it in
 * fragment_main_content_frame under MainViewModel without a back-stack entry.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Xamarin.Controls;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Android.Runtime;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class ReceiptView : BaseFragmentView<ReceiptViewModel>
    {
        public ReceiptView() : base(Resource.Layout.FragmentReceipt)
        {
        }
        /// <summary>
        /// Pass-through to the base lifecycle.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);


        }
    }
}
