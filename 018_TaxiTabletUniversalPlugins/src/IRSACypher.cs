namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// RSA encryption and signature checks with a key given by its parts; Initialize before use.
/// </summary>
public interface IRSACypher
{
    void GenerateNewRSAKeys(RSAKeySize keySize);

    void Initialize(byte[] exponent, byte[] modulus, byte[]? privateExponent = null);

    string Encrypt(string plainText);

    string Decrypt(string base64CypherText);

    bool VerifySignature(byte[] hashValue, byte[] signedHashValue);
}
