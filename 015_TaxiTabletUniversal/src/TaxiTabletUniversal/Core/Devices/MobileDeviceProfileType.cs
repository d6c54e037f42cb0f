namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// The kinds of device a driver logs on from.
    /// </summary>
    [System.Flags]
    public enum MobileDeviceProfileType
    {
        None = 0,
        Android_Tablet = 1,
        Android_Phone = 2,
        IOS_Tablet = 4,
        IOS_Phone = 8,
        DALRIVIO = 16
    }
}
