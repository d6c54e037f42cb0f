/*
 * Holds disclaimer text decoded from the whole payload as UTF-8, so an empty payload gives an
 * empty string and each Parse call replaces the text.
 */
using System.Text;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class MDCDisclaimer : IConfigPacket
    {
        public string? Text {  get; set; }

        public MDCDisclaimer() { }
        public MDCDisclaimer(byte[] data) { Parse(data); }

        public void Parse(byte[] data)
        {
            Text = Encoding.UTF8.GetString(data, 0, data.Length);
        }
    }
}
