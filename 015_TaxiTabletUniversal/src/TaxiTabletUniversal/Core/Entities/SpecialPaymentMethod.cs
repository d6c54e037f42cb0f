namespace TaxiTabletUniversal.Core.Entities
{
    /// <summary>
    /// A payment method other than cash, card or account that the city allows.
    /// </summary>
    public class SpecialPaymentMethod
    {
        public SpecialPaymentMethod(SpecialPaymentType type)
        {
            Type = type;
        }

        public SpecialPaymentType Type { get; }

        public string Name => Type.ToString();
    }
}
