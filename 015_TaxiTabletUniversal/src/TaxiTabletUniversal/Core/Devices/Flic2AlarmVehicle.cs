
/*
 * Labels a Flic2 alarm as the vehicle's, rebuilding the name from current language text on each
 * read.
 */
namespace TaxiTabletUniversal.Core.Devices
{
    public class Flic2AlarmVehicle : Flic2Alarm
    {
        public override string DeviceName => $"Flic2 {AppState.Language.Alarm} - {AppState.Language.Vehicle}";
    }
}
