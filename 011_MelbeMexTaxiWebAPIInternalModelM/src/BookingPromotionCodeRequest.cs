/*
 * Asks about a promotion code for a booking, giving the code and the user's email.
 */
namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingPromotionCodeRequest : BookingIdentifierContext
    {
        public string PromotionCode { get; set; }
        public string PromotionCodeUserEmail { get; set; }
    }
}
