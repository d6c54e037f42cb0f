/*
 * Fragment for FragmentFormsWizard bound to FormsWizardViewModel, hosted in MainViewModel's main
 * content frame without a back-stack entry. Each of its four lifecycle overrides only calls the
 * base. The keyboard wiring in OnCreate and OnDestroy is therefore the only behaviour added beyond
 * inflation.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Xamarin.Controls;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class FormsWizardView : BaseFragmentView<FormsWizardViewModel>
    {
        public FormsWizardView() : base(Resource.Layout.FragmentFormsWizard)
        {

        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        /// <summary>
        /// The base call must stay because it removes the keyboard-close handler.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnPause()
        {
            base.OnPause();
        }
    }
}
