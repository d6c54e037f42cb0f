/*
 * An address for the MQTT transport that adds nothing to the base type.
 */
namespace TaxiTabletUniversal.Plugins
{
    public class MqttAddressData : TransportLayerAddressData
    {
        public MqttAddressData()
        {
        }
    }
}
