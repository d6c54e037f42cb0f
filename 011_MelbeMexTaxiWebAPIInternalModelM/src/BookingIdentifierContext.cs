/*
 * Base for most booking requests: a booking ID and a request context, both strings.
 */
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingIdentifierContext
    {
        /// <summary>
        /// The booking ID is a string here, while BookingChainItem holds it as a long.
        /// </summary>
        public String BookingID { get; set; }
        public String RequestContext { get; set; }
    }
}
