/*
 * Shows the configured terms text and sends the driver on from there. Accepting, by button or by
 * any swipe, marks the vehicle as having accepted and opens the logon page. Declining picks a
 * setup route from configuration and vehicle flags. A vehicle that is logged on and has already
 * accepted is sent straight home when the page appears.
 */
using System;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.UI;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class TermsAndConditionsViewModel : BasePageViewModel
    {
        private readonly IMvxNativeColor _NativeColor;

        public string PleaseReadAndAcceptText => AppState.Language.Please_read_and_accept_the_terms_and_conditions_to_continue;
        public string AcceptText => AppState.Language.Accept;

        private string _TermsAndConditionsText;

        public string TermsAndConditionsText
        {
            get => _TermsAndConditionsText;
            set
            {
                _TermsAndConditionsText = value;
                RaisePropertyChanged(() => TermsAndConditionsText);
            }
        }

        public TermsAndConditionsViewModel(IMvxNativeColor nativeColor)
        {
            _NativeColor = nativeColor;
            _TermsAndConditionsText = "";
        }

        public TermsAndConditionsViewModel()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            // The text is read once per Prepare from the loaded configuration, so a later change
            // to the config is not shown until the page is prepared again.
            TermsAndConditionsText = AppState.ConfigModules.TermsAndConditionsText;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // Both conditions are needed, so a vehicle that accepted but is logged off stays on
            // the page. GoHomeAsync is not awaited, so ViewAppeared returns before navigation
            // completes.
            if (AppState.Vehicle.IsLoggedOn && AppState.Vehicle.IsTermsAndConditionsAccepted)
                AppState.PageNav.GoHomeAsync();
        }

        /// <summary>
        /// The swipe direction is ignored; any swipe takes the same path as the Accept button.
        /// </summary>
        public override void VehicleState_SwipeDetected(object sender, TouchScreenSwipeDirection direction)
            => AcceptCommand.Execute(null);

        public ICommand AcceptCommand => new MvxAsyncCommand(async () =>
        {
            // The flag is set before the await, so it holds even while navigation is still in
            // progress.
            AppState.Vehicle.IsTermsAndConditionsAccepted = true;
            await AppState.PageNav.NavigateAsync<LoginViewModel>();
        });

        public ICommand DeclineCommand => new MvxAsyncCommand(async () =>
        {
            // Checks run in order: disclaimer use wins over assetless logon, and setup is the
            // fallback when neither applies.
            if (AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDisclaimerInUse)
                await AppState.PageNav.NavigateAsync<DisclaimerViewModel>();
            else if (AppState.Vehicle.IsAssetlessLogonEnabled)
                await AppState.PageNav.NavigateAsync<DispatchSystemSelectionViewModel>();
            else
                await AppState.PageNav.NavigateAsync<SetupViewModel>();
        });
    }
}
