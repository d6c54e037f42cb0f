/*
 * Shows the phone number, merchant ID and host message passed in by the caller, and collects an
 * authorisation code typed by the driver. The page closes itself on Accepted, Not Accepted or
 * Cancel. Accepted closes only once a code has been entered, while the other two close
 * unconditionally. Each bound property raises change notifications, and setting the code also
 * updates whether the accept button is enabled.
 */
using System;
using System.Windows.Input;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// Prepare copies these values into the bound properties. SessionId defaults to 0 and the
    /// strings to null when not set.
    /// </summary>
    public struct VoiceReferralParameter
    {
        public int SessionId { get; set; }
        public string PhoneNumber { get; set; }
        public string MerchantId { get; set; }
        public string HostMessage { get; set; }
    }

    public class VoiceReferralViewModel : BasePageViewModel<VoiceReferralParameter>
    {

        //quoting texts
        public string PleaseCallTheNumberBelowText => AppState.Language.Please_Call_the_Number_below_and_quote_the_details;
        public string PhoneText => AppState.Language.Phone;
        public string MerchantIDText => AppState.Language.Merchant_ID;
        public string MessageText => AppState.Language.Message;
        public string AuthorisationCodeText => AppState.Language.Authorisation_Code;
        public string AcceptedText => AppState.Language.Accepted;
        public string NotAcceptedText => AppState.Language.Not_Accepted;

        private int _SessionId;
        public int SessionId
        {
            get { return _SessionId; }
            set
            {
                _SessionId = value;
                RaisePropertyChanged(() => SessionId);
            }
        }

        private string _PhoneNumber;
        public string PhoneNumber
        {
            get { return _PhoneNumber; }
            set
            {
                _PhoneNumber = value;
                RaisePropertyChanged(() => PhoneNumber);
            }
        }
        private string _MerchantId;
        public string MerchantId
        {
            get { return _MerchantId; }
            set
            {
                _MerchantId = value;
                RaisePropertyChanged(() => MerchantId);
            }
        }
        private string _HostMessage;
        public string HostMessage
        {
            get { return _HostMessage; }
            set
            {
                _HostMessage = value;
                RaisePropertyChanged(() => HostMessage);
            }
        }

        /// <summary>
        /// Typed by the driver; its setter drives IsAcceptButtonEnabled.
        /// </summary>
        private string _AuthorisationCode;
        public string AuthorisationCode
        {
            get { return _AuthorisationCode; }
            set
            {
                _AuthorisationCode = value;
                RaisePropertyChanged(() => AuthorisationCode);
                // Recomputed on every set and enabled exactly when at least one character is
                // present: "" gives false and "1234" gives true.
                IsAcceptButtonEnabled = _AuthorisationCode.Length > 0;
            }
        }

        private bool _isAcceptButtonEnabled;
        public bool IsAcceptButtonEnabled
        {
            get { return _isAcceptButtonEnabled; }
            set
            {
                _isAcceptButtonEnabled = value;
                RaisePropertyChanged(() => IsAcceptButtonEnabled);
            }
        }

        /// <summary>
        /// Strings start empty rather than null, so bindings and the Accepted check see empty text
        /// before Prepare or any input.
        /// </summary>
        public VoiceReferralViewModel()
        {
            _PhoneNumber = "";
            _MerchantId = "";
            _HostMessage = "";
            _AuthorisationCode = "";
            _isAcceptButtonEnabled = false;
        }

        public override void Prepare()
        {
            base.Prepare();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// Each assignment goes through its property setter, so the view is notified of all four
        /// values.
        /// </summary>
        public override void Prepare(VoiceReferralParameter voiceReferralParameter)
        {
            SessionId = voiceReferralParameter.SessionId;
            PhoneNumber = voiceReferralParameter.PhoneNumber;
            MerchantId = voiceReferralParameter.MerchantId;
            HostMessage = voiceReferralParameter.HostMessage;
        }

        public ICommand AcceptedCommand => new MvxAsyncCommand(async () =>
        {
            // Guards the same condition as IsAcceptButtonEnabled, so the command does nothing
            // without a code even if it is executed while the button is disabled.
            if (!string.IsNullOrEmpty(AuthorisationCode))
                await AppState.PageNav.CloseCurrentViewAsync(this.GetType());
        });
        public ICommand NotAcceptedCommand => new MvxAsyncCommand(async () =>
        {
            // Not Accepted and Cancel behave the same here; both just close the page.
            await AppState.PageNav.CloseCurrentViewAsync(this.GetType());
        });
        public ICommand CancelCommand => new MvxAsyncCommand(async () =>
        {
            await AppState.PageNav.CloseCurrentViewAsync(this.GetType());
        });
    }
}
