namespace TaxiTabletUniversal.Message.Enums
{
    /// <summary>
    /// Each value selects which enum the broadcast message is cast to.
    /// </summary>
    public enum Category
    {
        Penalty,
        SamsungKnox,
        System,
        /// <summary>
        /// The name the app's core uses for SamsungKnox.
        /// </summary>
        Platform = SamsungKnox
    }
}
