using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    /// <summary>
    /// Input device field to set the decimal value of a value field.  The decimal value is set to the field and the SetValid
    /// method is invoked to indicate the new value can be validated by the field.  If the field is valid (the default),
    /// the field is accepted.  Otherwise it is flagged as invalid so the driver can re-edit it.  ShowOnSummary controls
    /// whether the invalid reason text is displayed or not.
    /// </summary>
    public interface IPriceOnCompletionInputDeviceFieldDecimalValue : IPriceOnCompletionInputDeviceField
    {
        /// <summary>
        /// Set the new value, and the field then validates it.
        /// </summary>
        decimal Value { get; set; }
    }
}
