/*
 * Holds driver terms-and-conditions text, decoded as UTF-8 from the whole configuration payload;
 * the byte-array constructor parses it at once.
 */
using System.Text;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class DriverTermsAndConditions : IConfigPacket
    {
        public string Text { get; set; }

        public DriverTermsAndConditions()
        { }

        public DriverTermsAndConditions(byte[] data)
        {
            Parse(data);
        }

        public void Parse(byte[] data)
        {
            Text = Encoding.UTF8.GetString(data, 0, data.Length);
        }
    }
}
