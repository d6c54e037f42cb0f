/*
 * Kinds of location event at a job stop, each held in one byte; None is zero.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    #region LocationEventType
    public enum LocationEventType : byte
    {
        None = 0,
        Arrive = 1,
        Perform = 2,
        NoShow = 3,
        CancelledAtDoor = 4,
        Message = 5,
        Charging = 6,
        WrongAddress = 7
    }
    #endregion
}
