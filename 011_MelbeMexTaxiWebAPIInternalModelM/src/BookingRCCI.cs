/*
 * Holds an RCCI value and its security code as plain strings.
 */
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingRCCI
    {
        public String RCCI { get; set; }
        public String RCCISecurityCode { get; set; }
    }
}
