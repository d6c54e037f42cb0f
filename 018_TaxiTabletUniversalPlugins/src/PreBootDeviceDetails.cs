/*
 * Holds one device's type, address, parameters and connected flag, and converts that record to and
 * from XML text with XmlSerializer.
 */
namespace TaxiTabletUniversal.Plugins
{
    using System.IO;
    using System.Xml.Serialization;

    public class PreBootDeviceDetails
    {
        public string DeviceType { get; set; } = "";
        public string DeviceAddress { get; set; } = "";
        public string DeviceParameters { get; set; } = "";

        public bool WasConnected { get; set; }

        public static PreBootDeviceDetails Deserialize(string toDeserialize)
        {
            var serializer = new XmlSerializer(typeof(PreBootDeviceDetails));
            using (StringReader reader = new StringReader(toDeserialize))
            {
                // If the result is null or not this type, an empty record with blank strings and
                // WasConnected false is returned. Malformed XML still makes Deserialize throw.
                return (serializer.Deserialize(reader) as PreBootDeviceDetails) ?? new PreBootDeviceDetails();
            }
        }

        public static string Serialize(PreBootDeviceDetails toSerialize)
        {
            var serializer = new XmlSerializer(typeof(PreBootDeviceDetails));
            using (var stringWriter = new StringWriter())
            {
                serializer.Serialize(stringWriter, toSerialize);
                return stringWriter.ToString();
            }
        }
    }
}
