namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Members have no explicit values, so their order fixes the numbers: Processed is 0. Insert
    /// new members only at the end.
    /// </summary>
    public enum JobAcknowledgementEnum
    {
        /// <summary>
        /// Device has sucessfully processed the request and image should be removed from queue
        /// </summary>
        Processed,
        /// <summary>
        /// Device failed to process the request stored in image. This data is corrupt and should be removed from queue.
        /// </summary>
        ReceivedButNotApplied,
        /// <summary>
        /// Device did not recieve the request this probably means the driver is not logged on.  Try agian later.
        /// </summary>
        NotDelivered,
    }
}
