/*
 * Shared base for the app's MvvmCross fragments: a subclass passes its layout resource ID to the
 * constructor, and OnCreateView inflates that layout with data binding against the typed view
 * model. When the view model is a BasePageViewModel, the fragment listens for its soft-keyboard
 * close request from OnCreate until OnDestroy. It answers each request by hiding the input method
 * for its own window.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    public abstract class BaseFragmentView<TViewModel> : MvxFragment<TViewModel>
        where TViewModel : BaseViewModel
    {
        protected const string EventName = "FragmentView";
        readonly int _ResourceID;
	
        /// <summary>
        /// Null when the bound view model is not a BasePageViewModel, so every use checks it first.
        /// </summary>
        protected BasePageViewModel PageViewModel
        {
            get
            {
                return this.ViewModel as BasePageViewModel;
            }
        }

        public BaseFragmentView(int resourceID)
        {
            _ResourceID = resourceID;
        }

        /// <summary>
        /// The base result is discarded. The layout is inflated through BindingInflate so its
        /// bindings target ViewModel, and attachToRoot is false so the fragment manager adds the
        /// view to the container.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(_ResourceID, container, false);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (this.PageViewModel != null)
            {
                this.PageViewModel.OnSoftKeyboardCloseRequest += SoftMeterView_OnSoftKeyboardCloseRequest;
            }
        }

        /// <summary>
        /// Unsubscribes before base teardown so the view model no longer holds a handler that
        /// points at this destroyed fragment.
        /// </summary>
        public override void OnDestroy()
        {
            if (this.PageViewModel != null)
            {
                this.PageViewModel.OnSoftKeyboardCloseRequest -= SoftMeterView_OnSoftKeyboardCloseRequest;

            }

            base.OnDestroy();
        }

        /// <summary>
        /// Does nothing before the fragment's view exists; if the input method service cannot be
        /// obtained, it only logs.
        /// </summary>
        private void SoftMeterView_OnSoftKeyboardCloseRequest(object sender, EventArgs e)
        {
            if (this.View != null)
            {
                var service = this.Activity?.GetSystemService(Context.InputMethodService);
                if (service != null && service is InputMethodManager inputManager)
                {
                    inputManager.HideSoftInputFromWindow(this.View.WindowToken, HideSoftInputFlags.None);
                }
                else
                {
                    Logger.LogInformation(EventName, "BaseFragmentView.SoftMeterView_OnSoftKeyboardCloseRequest");
                }
            }
        }
    }
}
