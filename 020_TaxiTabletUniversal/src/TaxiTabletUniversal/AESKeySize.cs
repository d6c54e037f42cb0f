namespace TaxiTabletUniversal
{
    /// <summary>
    /// AES key sizes; each value is the key length in bits, so AESCypher can cast it straight to
    /// KeySize.
    /// </summary>
    public enum AESKeySize
    {
        Bits128 = 128,
        Bits192 = 192,
        Bits256 = 256,
    }
}
