using System;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;

namespace MelbeMex.Taxi.WebAPI.Core.Model
{
    /// <summary>
    /// Sent with every response: the outcome code and, when it is not Success, a message.
    /// </summary>
    public class ResponseHeader
    {
        public ResponseHeaderErrorCode ErrorCode { get; set; }
        public String ErrorMessage { get; set; }
    }
}
