namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    /// <summary>
    /// How the verification code was sent again, or why it was not.
    /// </summary>
    public class ResendVerificationCodeResponseData
    {
        public ResendVerificationCodeResult ResendVerificationCodeResult { get; set; }
    }
}
