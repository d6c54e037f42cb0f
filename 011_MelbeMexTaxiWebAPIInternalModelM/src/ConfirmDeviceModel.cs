/*
 * Device confirmation: the request sends a verification code, and the response returns a
 * ConfirmDeviceResult.
 */
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class ConfirmDeviceRequestData
    {
        public String VerificationCode { get; set; }
    }

    public class ConfirmDeviceResponseData
    {
        public ConfirmDeviceResult ConfirmDeviceResult { get; set; }
    }
}
