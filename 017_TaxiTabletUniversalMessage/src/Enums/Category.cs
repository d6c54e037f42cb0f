namespace TaxiTabletUniversal.Message.Enums
{
    /// <summary>
    /// Each value selects which enum the broadcast message is cast to.
    /// </summary>
    public enum Category
    {
        Penalty,
        SamsungKnox,
        System
    }
}
