
namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    /// <summary>
    /// A number field with a presentation format as a percentage (defaults to 0 to 100%)
    /// </summary>
    [EditorDescription("Percentage")]
    public class PercentageField : NumberField, IPercentage
    {
        public PercentageField()
            :this(null)
        {
            
        }
        /// <summary>
        /// Values run from 0 to 100 and ToInt32 scales by 100.
        /// </summary>
        public PercentageField(string id)
            :base(id, 0M, 100M, 100M, 0.00M)
        {
            
        }

        public override string FormattedValue
        {
            get
            {
                // The "p" format multiplies by 100, so the stored 0 to 100 value is divided by 100
                // first.
                return string.Format("{0:p}", Value / 100);
            }
        }
    }
}
