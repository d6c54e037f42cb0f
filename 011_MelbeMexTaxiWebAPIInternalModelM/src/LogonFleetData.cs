/*
 * City, fleet and fleet pattern numbers carried in the logon reply's Fleet field.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class LogonFleetData
    {
        public int CityID { get; set; }
        public int FleetID { get; set; }
        public int FleetPattern { get; set; }
    }
}
