using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    /// <summary>
    /// New session encryption key and IV for the server, Base64 encoded.
    /// </summary>
    public class UpdateKeysRequestData
    {
        public String SessionDataKeyBase64 { get; set; }
        public String SessionDataIVBase64 { get; set; }
    }
}
