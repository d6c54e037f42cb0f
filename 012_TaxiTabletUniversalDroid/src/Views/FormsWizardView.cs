/*
 * Fragment screen for FormsWizardViewModel that passes the FormsWizardView layout id to
 * BaseFragmentView, and whose create, destroy, resume and pause overrides each call straight
 * through to the base class.
 */
using Android.OS;
using Android.Views;

using MvvmCross.Base;
using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.Contracts;
using TaxiTabletUniversal.Core.Forms;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// MvvmCross shows the wizard in MainContentFrame of the MainViewModel host, and the
    /// transaction is not recorded on the back stack, so Back does not return to the prior screen.
    /// </summary>
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.MainContentFrame,
        addToBackStack: false)]
    public class FormsWizardView : BaseFragmentView<FormsWizardViewModel>
    {
        public FormsWizardView() : base(Resource.Layout.FormsWizardView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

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
