namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// RSA key sizes; each value is the key length in bits.
/// </summary>
public enum RSAKeySize
{
    Bits1024 = 1024,
    Bits2048 = 2048,
    Bits4096 = 4096,
}
