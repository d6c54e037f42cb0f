/*
 * Checks two rules: StoreFriendlyEncoding's decoding of a network address and a port-and-asset-id
 * pair from credential strings, and RSAEncryptionLogic's signature check. The signature check runs
 * against a key generated in the test and against the key the app ships with.
 */
using System.Security.Cryptography;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.Encryption;

namespace TaxiTabletUniversal.Tests.Core;

public class SetupAndUpdateRulesTests
{
    /// <summary>
    /// The password is a port, a dash and an asset id. The refused cases are a missing asset id,
    /// port 0, port 70000 (above the 16-bit range), and a host with an empty label and a trailing
    /// hyphen.
    /// </summary>
    [Theory]
    [InlineData("dispatch.example.com", "3000-1234", true)]
    [InlineData("10.1.2.3", "65535-7", true)]
    [InlineData("dispatch.example.com", "3000", false)]
    [InlineData("dispatch.example.com", "0-1234", false)]
    [InlineData("dispatch.example.com", "70000-1234", false)]
    [InlineData("bad..host-", "3000-1234", false)]
    public void Store_credentials_decode_to_the_endpoint_or_are_refused(string username, string password, bool valid)
    {
        // The non-short-circuit & always runs both decoders, so port and assetId are definitely
        // assigned where they are formatted below.
        var decoded = StoreFriendlyEncoding.TryDecodeNetworkAddress(username, out var address)
            & StoreFriendlyEncoding.TryDecodePortAndAssetID(password, out var port, out var assetId);

        Assert.Equal(valid, decoded);
        if (valid)
            Assert.Equal((username, password), (address, $"{port}-{assetId}"));
    }

    [Fact]
    public void Update_signature_verifies_only_with_the_signing_key()
    {
        using var signer = RSA.Create(2048);
        var key = signer.ExportParameters(false);
        var hash = HashAlgorithms.ComputeSHA1Hash(new byte[] { 1, 2, 3 });
        // The signature is made over the already computed SHA-1 hash with PKCS#1 padding, which is
        // the same hash VerifySignature is given.
        var sign = signer.SignHash(hash, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);

        Assert.True(new RSAEncryptionLogic(key.Exponent!, key.Modulus!).VerifySignature(hash, sign));
        // Flipping one bit must make verification fail; the next line flips it back so the final
        // check uses a valid signature.
        sign[0] ^= 1;
        Assert.False(new RSAEncryptionLogic(key.Exponent!, key.Modulus!).VerifySignature(hash, sign));
        sign[0] ^= 1;
        // The key is not in the repository, so the shipped one refuses every update.
        Assert.False(new RSAEncryptionLogic(RSAPublicKey.Exponent, RSAPublicKey.Modulus).VerifySignature(hash, sign));
    }
}
