/*
 * Shows the configured disclaimer and routes the driver onward. Accepting, by the button or any
 * swipe, records IsDisclaimerAccepted. The driver then goes to terms and conditions when the logon
 * settings enable them, otherwise to login. Declining leads to dispatch system selection when
 * assetless logon is enabled, otherwise to setup. If the view appears while the driver is already
 * logged on and has accepted, it skips straight to home.
 */
using System;
using System.Windows.Input;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using MvvmCross.Commands;
using MvvmCross.UI;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class DisclaimerViewModel : BasePageViewModel
    {
        private readonly IMvxNativeColor _NativeColor;
        private string _DisclaimerText;

        public DisclaimerViewModel(IMvxNativeColor nativeColor)
        {
            _NativeColor = nativeColor;
        }
        
        #region Public Properties

        public string PleaseReadAndAcceptText => AppState.Language.Please_read_and_accept_the_disclaimer_to_continue;
        public string StartText => AppState.Language.Start;
        public string StopText => AppState.Language.Stop;
        public string AcceptText => AppState.Language.Accept;     

        public string DisclaimerText
        {
            get => _DisclaimerText;
            set
            {
                _DisclaimerText = value;
                RaisePropertyChanged(() => DisclaimerText);
            }
        }

        #endregion

        #region Overrides

        public override void Prepare()
        {
            base.Prepare();
            // The text is copied once at Prepare, so later configuration changes do not reach an
            // open page.
            DisclaimerText = AppState.ConfigModules.DisclaimerText;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // Both conditions are required: accepting alone does not skip the page, because
            // IsLoggedOn is still false until login completes.
            if (AppState.Vehicle.IsLoggedOn && AppState.Vehicle.IsDisclaimerAccepted)
            {
                AppState.PageNav.GoHomeAsync();
            }
        }

        /// <summary>
        /// Every swipe direction counts as acceptance, since the direction argument is not checked.
        /// </summary>
        public override void VehicleState_SwipeDetected(object sender, TouchScreenSwipeDirection direction)
        {
            AcceptCommand.Execute(null);
        }

        #endregion

        #region Commands

        public ICommand AcceptCommand => new MvxAsyncCommand(async () =>
        {
            // The flag is set before navigating, so it stays set whether the next page is terms
            // and conditions or login.
            AppState.Vehicle.IsDisclaimerAccepted = true;
            if (AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDriverTermsAndConditionsInUse)
            {
				await AppState.PageNav.NavigateAsync<TermsAndConditionsViewModel>(false);
            }
            else
            {
				await AppState.PageNav.NavigateAsync<LoginViewModel>(false);
            }
		});

		public ICommand DeclineCommand => new MvxAsyncCommand(async () =>
		{
            // Declining leaves IsDisclaimerAccepted as it was and only navigates away.
            if (AppState.Vehicle.IsAssetlessLogonEnabled)
            {
				await AppState.PageNav.NavigateAsync<DispatchSystemSelectionViewModel>(false);
            }
            else
            {
				await AppState.PageNav.NavigateAsync<SetupViewModel>(false);
            }
		});

        #endregion
    }
}
