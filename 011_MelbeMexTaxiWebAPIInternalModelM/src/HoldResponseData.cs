/*
 * Hold reply giving a hold time as an int, along with its HoldType.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class HoldResponseData
    {
        public int HoldTime { get; set; }
        public HoldType HoldType { get; set; }
    }
}
