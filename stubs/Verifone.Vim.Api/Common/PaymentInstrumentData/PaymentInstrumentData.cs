// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
namespace Verifone.Vim.Api.Common.PaymentInstrumentData
{
    public class SensitiveCardData
    {
        public string Pan { get; set; }
        /// <summary>Two-digit year then month, e.g. "2712".</summary>
        public string ExpiryDate { get; set; }
    }

    public class CardData
    {
        public string MaskedPan { get; set; }
        public string PaymentBrand { get; set; }
        public SensitiveCardData SensitiveCardData { get; set; }
    }

    public class PaymentInstrumentData
    {
        public PaymentInstrumentType PaymentInstrumentType { get; set; } = PaymentInstrumentType.CARD;
        public CardData CardData { get; set; } = new CardData();
    }
}
