/*
 * Request envelope: every request carries a RequestHeader, and the generic form adds a typed Data
 * payload.
 */
using MelbeMex.Taxi.WebAPI.Core.Model;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class MobileRequest
    {
        public RequestHeader Header { get; set; }
    }

    public class MobileRequest<T> : MobileRequest
    {
        public T Data { get; set; }
    }
}
