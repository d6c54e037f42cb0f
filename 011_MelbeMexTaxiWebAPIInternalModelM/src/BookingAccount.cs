/*
 * Account details attached to a booking: an active switch plus account, user and order text
 * fields.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingAccount
    {
        public bool IsActive { get; set; }
        public string AccountName { get; set; }
        public string AccountNumber { get; set; }
        public string UserID { get; set; }
        public string OrderNumber { get; set; }
    }
}
