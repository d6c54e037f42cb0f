using System;

namespace MelbeMex.Taxi.WebAPI.Core.Model
{
    /// <summary>
    /// A named item that also has a short alias for display, such as a booking condition.
    /// </summary>
    public class NameIdentifierAlias : NameIdentifierPair
    {
        public String Alias { get; set; }
    }
}
