using System.Threading.Tasks;
using TaxiTabletUniversal.Core.Sybeno;
using TaxiTabletUniversal.Core.Payment;

namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// A payment terminal that drives the whole card flow itself, including EMV, contactless and
    /// Interac.
    /// </summary>
    public interface IFullyIntegratedPaymentTerminal : IPaymentDevice
    {
        /// <summary>
        /// Prompts the payment device to play the audio assistance opt in prompt.
        /// </summary>
        /// <returns></returns>
        bool AnnounceAudioAssistanceOption();


        /// <summary>
        /// Prompts the payment device to replay the relevant audio for the current state.
        /// </summary>
        void PlayAudioForCurrentState();

        /// <summary>
        /// Resets the payment screen to default state.
        /// </summary>
        void ResetPaymentScreen();

        /// <summary>
        /// Starts payment process.
        /// </summary>
        void StartPaymentProcess(PaymentData paymentData);

        /// <summary>
        /// Set a declined result, displaying the decline screen.
        /// </summary>
        /// <param name="authorizationResult"></param>
        void SetDeclinedResult(string displayText, AuthorizationResult authorizationResult);

        /// <summary>
        /// Call after payment has been accepted and authorization has been called.
        /// </summary>
        /// <param name="authorizationResult"></param>
        /// <param name="authorizationAction"></param>
        Task FinalizeEmvAsync(AuthorizationResult authorizationResult, System.Action authorizationAction);

        /// <summary>
        /// Prompts the device to to set the balance inquiry results and show the screen.  Typically the driver
        /// has requested a balance inquiry, which is returned in the <paramref name="paymentResult"/>.
        /// </summary>
        /// <param name="paymentResult"></param>
        void SetBalanceInquiryResult(PaymentResult paymentResult);

        /// <summary>
        /// Clears the payment screen and returns it to the default state.
        /// </summary>
        void ClearPaymentScreen();

        /// <summary>
        /// Enables or disables EMV payments. If true, the terminal will determine if a sale is EMV or not. If it is needed, it will be declined.
        /// Default is enabled=TRUE.
        /// </summary>
        /// <param name="isEnabled"></param>
        void SetEMV(bool isEnabled);

        /// <summary>
        /// Enables or disables contactless payments. If true, the terminal will determine if a sale is contactless or not. If it is needed, it will be declined.
        /// Default is enabled=FALSE.
        /// </summary>
        /// <param name="isEnabled"></param>
        void SetContactless(bool isEnabled);

        /// <summary>
        /// Sets the terminal device's terminal specific ID (typically AMEX).
        /// </summary>
        /// <param name="tid"></param>
        void SetTerminalTID(string tid);

        /// <summary>
        /// Sets the Interac Keys
        /// </summary>
        /// <param name="macParameters"></param>
        /// <param name="showMessageWhenSuccessful"></param>
        void SetInteracKeys(InteracMACParameters macParameters, bool showMessageWhenSuccessful);

        /// <summary>
        /// returns false if keys are not injected.
        /// </summary>
        /// <returns></returns>
        string GetInteracKeys();

        /// <summary>
        /// Prepare payment device in case 0x81 reversal is necessary.
        /// </summary>
        /// <param name="reversalParameters"></param>
        void SendInterac_x81_Reversal(InteracReversalParameters reversalParameters);
    }
}
