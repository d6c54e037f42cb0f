namespace TaxiTabletUniversal.Shared
{
    /// <summary>
    /// How a link writes: BLE write with or without response, plain text, waiting for the write to
    /// finish (Synchron, or BlockingBoundedTimed within a time limit) or not (Asynchronous).
    /// </summary>
    public enum WriteType
    {
        NoResponse,
        WithoutResponse,
        Text,
        Synchron,
        Asynchronous,
        BlockingBoundedTimed,
    }
}
