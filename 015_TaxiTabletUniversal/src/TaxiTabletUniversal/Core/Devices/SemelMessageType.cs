
/*
 * Byte codes that identify Semel message types; Ack is 0xFF, and codes 0x3, 0x4 and 0x8 are not
 * defined.
 */
namespace TaxiTabletUniversal.Core.Devices
{
    public enum SemelMessageType : byte
    {
        NotSet = 0x0,
        DriverStatusAndLogon = 0x1,
        OrderAndFixedPrice = 0x2,
        OrderAcknowledgement = 0x5,
        Print = 0x6,
        HeartBeatAck = 0x7,
        CustomerInOutInformation = 0x9,
        CustomerInOutInformationAck = 0xA,
        Ack = 0xFF
    }
}
