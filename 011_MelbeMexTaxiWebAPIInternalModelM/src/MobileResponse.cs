/*
 * Response envelope mirroring the request: every reply carries a ResponseHeader, and the generic
 * form adds a typed Data payload.
 */
using MelbeMex.Taxi.WebAPI.Core.Model;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class MobileResponse
    {
        public ResponseHeader Header { get; set; }
    }

    public class MobileResponse<T> : MobileResponse
    {
        public T Data { get; set; }
    }
}
