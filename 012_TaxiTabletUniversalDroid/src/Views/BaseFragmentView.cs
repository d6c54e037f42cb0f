/*
 * Base for fragments that inflate one layout with MvvmCross bindings and can hide the soft
 * keyboard on request. The constructor builds a view model from the IoC container. If that view
 * model is a BasePageViewModel, OnCreate subscribes to its keyboard-close request and OnDestroy
 * unsubscribes, so the handler is live only between those two calls.
 */
using AndroidX.Fragment.App;
using Android.Views.InputMethods;
using MvvmCross;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using System;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    public abstract class BaseFragmentView<TViewModel> : MvxFragment<TViewModel>
        where TViewModel : BaseViewModel
    {
        private readonly int _ResourceID;
        protected readonly BasePageViewModel _PageViewModel;

        public BaseFragmentView(int resourceID)
        {
            _ResourceID = resourceID;

            // Built in the constructor, so each fragment instance constructs its own view model.
            ViewModel = Mvx.IoCProvider.IoCConstruct<TViewModel>();
            _PageViewModel = ViewModel as BasePageViewModel;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            return this.BindingInflate(_ResourceID, container, false);
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (null != _PageViewModel)
            {
                _PageViewModel.OnSoftKeyboardCloseRequest += SoftMeterView_OnSoftKeyboardCloseRequest;
            }
        }

        public override void OnDestroy()
        {
            if (null != _PageViewModel)
            {
                _PageViewModel.OnSoftKeyboardCloseRequest -= SoftMeterView_OnSoftKeyboardCloseRequest;
            }

            base.OnDestroy();
        }

        private void SoftMeterView_OnSoftKeyboardCloseRequest(object sender, EventArgs e)
        {
            // Does nothing when no view exists. With no Activity or no input manager, the request
            // is logged instead of hiding the keyboard.
            if (null != View)
            {
                if (Activity?.GetSystemService(Android.Content.Context.InputMethodService) is InputMethodManager imm)
                {
                    imm.HideSoftInputFromWindow(View.WindowToken, 0);
                }
                else
                {
                    TaxiTabletUniversal.Core.AppState.Logger.Log(
                        "CrashAverted",
                        "BaseFragmentView.SoftMeterView_OnSoftKeyboardCloseRequest",
                        true
                    );
                }
            }
        }
    }
}
