/*
 * Base for MvvmCross activities whose view model is a BaseContainerViewModel. On creation it hides
 * the title bar, points the volume keys at the music stream, hands the activity to the view model
 * and shows the layout that a subclass names. The view model link is stored once in
 * _ContainerViewModel. The two later hooks repeat the same step only while that field is still
 * null, and they log when they succeed. Back presses go to AppState.PageNav instead of the default
 * handling.
 */
using Android.Media;
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Views;
using System;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid
{
    public abstract class ActivityBase<TViewModel> : MvxActivity<TViewModel> where TViewModel : BaseContainerViewModel
    {
        /// <summary>
        /// Same object as ViewModel, typed as the container base. It stays null if the link fails,
        /// which lets the later hooks retry.
        /// </summary>
        protected BaseContainerViewModel _ContainerViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Window features must be requested before SetContentView adds content, so this call
            // comes ahead of the one at the end.
            RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);
            VolumeControlStream = Stream.Music;
            if (_ContainerViewModel == null)
            {
                try
                {
                    // If ViewModel is null, the cast yields null and the next line throws. The
                    // catch logs it at Info level and leaves the field null, so OnAttachedToWindow
                    // can try again.
                    _ContainerViewModel = (BaseContainerViewModel)ViewModel;
                    _ContainerViewModel.Activity = this;

                }
                catch (Exception ex)
                {
                    AppState.Logger.Log(LogType.Info, "ContainerViewModel Exception: BaseActivityView.OnCreate(Bundle bundle): Ex: " + ex, true);
                }
            }
            SetContentView(ActivityLayoutId);
        }

        public override void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            base.OnCreate(savedInstanceState, persistentState);

            if (_ContainerViewModel == null)
            {
                try
                {
                    _ContainerViewModel = (BaseContainerViewModel)ViewModel;
                    _ContainerViewModel.Activity = this;

                    // Still do not ever expect this to be called if nothing is nulled in onCreate(bundle bundle)
                    AppState.Logger.Log(LogType.Info, "ContainerViewModel: _ContainerViewModel was initialized in BaseActivityView.OnCreate(Bundle savedInstanceState, PersistableBundle persistentState) rather than OnCreate(Bundle bundle): Resume from tombstone?", true);

                }
                catch (Exception ex)
                {
                    AppState.Logger.Log(LogType.Info, "ContainerViewModel Exception: BaseActivityView.OnCreate(Bundle savedInstanceState, PersistableBundle persistentState): Ex: + " + ex, true);
                }
            }
        }
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            if (_ContainerViewModel == null)
            {
                try
                {
                    _ContainerViewModel = (BaseContainerViewModel)ViewModel;
                    _ContainerViewModel.Activity = this;
                    AppState.Logger.Log(LogType.Info, "ContainerViewModel: _ContainerViewModel was initialized in BaseActivityView.OnAttachedToWindow() rather than OnCreate(Bundle bundle)!", true);
                }
                catch (Exception ex)
                {
                    AppState.Logger.Log(LogType.Info, "ContainerViewModel Exception: BaseActivityView.OnAttachedToWindow(): Ex: + " + ex, true);
                }
            }
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }



        /// <summary>
        /// Layout resource that each subclass supplies. OnCreate reads it after the view model link
        /// has been attempted.
        /// </summary>
        protected abstract int ActivityLayoutId { get; }

        /// <summary>
        /// Replaces the default back behaviour entirely. When IsBackButtonEnabled is false the
        /// press is ignored, and base is never called, so a back press never finishes the activity
        /// here.
        /// </summary>
        public override async void OnBackPressed()
        {
            if (AppState.PageNav.IsBackButtonEnabled)
                await AppState.PageNav.TryGoBackAsync();
        }

        public override void Finish()
        {
            base.Finish();
        }

        /// <summary>
        /// Has the event handler signature so a page-disposed event can close this activity
        /// directly through base.Finish.
        /// </summary>
        protected void NavigateViewModel_PageDisposed(object sender, EventArgs e)
        {
            base.Finish();
        }
    }
}
