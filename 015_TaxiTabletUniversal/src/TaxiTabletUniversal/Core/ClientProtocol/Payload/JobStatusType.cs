namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    #region JobStatusType
    /// <summary>
    /// The integer values are sent on the wire, so their order must not change.
    /// </summary>
    public enum JobStatusType : int
    {
        OnOffer = 0,
        Accepted = 1,
        Rejected = 2,
        PickedUp = 3,
        Completed = 4,
        NoJob = 5,
        Recalled = 6,
        Cancelled = 7,
        Unknown = 8,
        NullFare = 9,
        NoJobCharge = 10,
        // Names callers use: a no-show charged a meter fare is a no-job charge; a cleared job is
        // completed.
        NoShow = NoJobCharge,
        NoShowAndPaid = NoJobCharge,
        Clear = Completed
    };
    #endregion
}
