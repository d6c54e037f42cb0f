namespace TaxiTabletUniversal.Core.State
{
    /// <summary>
    /// ResendPriority defines how a message will be resent if the receiver doesn't acknowledge it.
    /// </summary>
    public enum ResendPriority
    {
        /// <summary>
        /// Message will not be resent, ever.
        /// </summary>
        None = 0,
        /// <summary>
        /// Standard priority messages are resent for a few minutes, then discarded.
        /// </summary>
        Standard = 1, 
        /// <summary>
        /// Important messages are resent for aprox 1 hour. Like a report or some payment info.
        /// </summary>
        Important = 2,
        /// <summary>
        /// Critical messages are resent for 24-48 hours. They are job messages the driver couldn't have taken place.
        /// </summary>
        Critical = 3, // Used for resending jobs only.  Job are removed from queue after 24 hours.

    }
}
