
/*
 * Labels a Flic2 alarm as the driver's, rebuilding the name from current language text on each
 * read.
 */
namespace TaxiTabletUniversal.Core.Devices
{
    public class Flic2AlarmDriver : Flic2Alarm
    {
        public override string DeviceName => $"Flic2 {AppState.Language.Alarm} - {AppState.Language.Driver}";
    }
}
