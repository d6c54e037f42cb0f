/*
 * Recovery reply holding a session token string.
 */
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class RecoverResponseData
    {
        public String SessionToken { get; set; }
    }
}
