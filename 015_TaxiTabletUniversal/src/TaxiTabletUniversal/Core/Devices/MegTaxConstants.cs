/*
 * Single-byte MegTax protocol constants: SOMCOMMAND, the ACK and NACK codes, and the ASCII '|'
 * character.
 */
namespace TaxiTabletUniversal.Core.Devices
{
    public static class MegTaxConstants
    {
        public const byte SOMCOMMAND = 0x02;
        public const byte ACK = 0x06; //6 
        public const byte NACK = 0x15;
        public const byte PipeByte = 0x7C; //124 In ASCII table its your |
    }
}
