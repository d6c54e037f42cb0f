
/*
 * A decimal select field whose options are created as DecimalOption instances.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    [EditorDescription("Number Select")]
    public class NumberSelectField : DecimalSelectField, INumber
    {
        public NumberSelectField()
            :this(null)
        {
            
        }
        public NumberSelectField(string id)
            :base (id)
            {
            }
        /// <summary>
        /// Called by OptionField.Load for each option element, so every loaded option is a
        /// DecimalOption.
        /// </summary>
        public override OptionField.Option CreateOption()
        {
            return new DecimalOption();
        }
    }
}
