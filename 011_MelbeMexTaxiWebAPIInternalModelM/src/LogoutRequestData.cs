/*
 * Logout payload: driver settings text, shift statistics in LogoutShiftData and a logoff reason.
 */
using MelbeMex.Taxi.WebAPI.Core.Model;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class LogoutRequestData
    {
        public string DriverSettings { get; set; }
        public LogoutShiftData ShiftData { get; set; }
        public string LogoffReason { get; set; }
    }
}
