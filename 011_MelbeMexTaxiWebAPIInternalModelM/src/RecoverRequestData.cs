/*
 * Session recovery request with a vehicle ID, a PIN and an encrypted session token given as Base64
 * text.
 */
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class RecoverRequestData
    {
        public int VehicleID { get; set; }
        public int DriverPIN { get; set; }
        public String EncryptedSessionTokenBase64 { get; set; }
    }
}
