/*
 * Meter states; default value is MeterOff (0), not MeterUnknown.
 */
namespace ObdaZo.Messages
{
    public enum MeterStatus
    {
        MeterUnknown = -1,
        MeterOff,
        MeterOn,
        MeterPause,
        MeterResume,
        MeterReady = 9,

        MeterNotForHire = 10
    }
}
