namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    /// <summary>
    /// Outcome of confirming a device with the verification code the driver received.
    /// </summary>
    public enum ConfirmDeviceResult
    {
        Verified = 0,
        AlreadyVerified = 1,
        Invalid = 2,
        Expired = 3,
        TooManyAttempts = 4,
        Error = 5
    }
}
