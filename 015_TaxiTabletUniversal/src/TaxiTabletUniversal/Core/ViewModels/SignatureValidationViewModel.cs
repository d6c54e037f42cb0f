/*
 * Backs the page where the driver checks the customer's signature on the printed receipt against
 * the card, with Accepted, Not Accepted and Cancel buttons. The navigation parameter supplies a
 * session ID that Prepare stores; each of the three commands closes the current page the same way.
 */
using System;
using System.Windows.Input;
using MvvmCross.Commands;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// Navigation parameter passed to Prepare when this page is opened.
    /// </summary>
    public struct SignatureParameter
    {
        public int SessionId { get; set; }
    }
    public class SignatureValidationViewModel : BasePageViewModel<SignatureParameter>
    {
        /// <summary>
        /// Stays -1 until Prepare receives a parameter.
        /// </summary>
        private int _SessionId;

        public string PleaseValidateText
        {
            get { return AppState.Language.Please_let_the_customer_sign_the_printed_receipt_and_validate_it_against_the_signature_on_the_card; }
        }

        public string NotAcceptedText { get { return AppState.Language.Not_Accepted; } }

        public string AcceptedText { get { return AppState.Language.Accepted; } }
        public SignatureValidationViewModel()
        {
            _SessionId = -1;
        }

        public override void Prepare(SignatureParameter signatureParameter)
        {
            _SessionId = signatureParameter.SessionId;
        }

        public ICommand AcceptedCommand
        {
            get
            {
                // Accepted, Not Accepted and Cancel all close this page by its own type, so the
                // three choices do the same thing here.
                return new MvxAsyncCommand(async () =>
                {
                    await AppState.PageNav.CloseCurrentViewAsync(GetType());
                });
            }
        }
        public ICommand NotAcceptedCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    await AppState.PageNav.CloseCurrentViewAsync(GetType());
                });
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    await AppState.PageNav.CloseCurrentViewAsync(GetType());
                });
            }
        }
    }
}
