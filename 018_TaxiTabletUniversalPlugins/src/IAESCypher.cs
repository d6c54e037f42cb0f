namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// AES encryption with keys generated or given; Initialize before Encrypt and Decrypt.
/// </summary>
public interface IAESCypher
{
    (byte[] IV, byte[] Key) Initialize(AESKeySize keySize);

    void Initialize(AESKeySize keySize, byte[] key, byte[] iv);

    (byte[] IV, byte[] Key) GenerateNewKeys(AESKeySize keySize);

    byte[] Encrypt(byte[] plainText);

    string Encrypt(string plainText);

    byte[] Decrypt(byte[] cypherText);

    string Decrypt(string base64CypherText);
}
