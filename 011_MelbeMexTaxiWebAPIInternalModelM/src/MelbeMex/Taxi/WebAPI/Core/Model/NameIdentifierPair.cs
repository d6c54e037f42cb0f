using System;

namespace MelbeMex.Taxi.WebAPI.Core.Model
{
    /// <summary>
    /// A named item of the dispatch system (payment method, condition, field) with its identifier
    /// as a string, like the booking IDs.
    /// </summary>
    public class NameIdentifierPair
    {
        public String Identifier { get; set; }
        public String Name { get; set; }
    }
}
