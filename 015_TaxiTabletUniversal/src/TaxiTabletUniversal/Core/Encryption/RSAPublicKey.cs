namespace TaxiTabletUniversal.Core.Encryption
{
    /// <summary>
    /// Public half of the key that signs the app updates NativeSystem downloads. The key itself is
    /// not in the repository, so both parts stay empty here: with no key, RSAEncryptionLogic
    /// refuses every signature and no downloaded update is accepted until the real key is set.
    /// </summary>
    public static class RSAPublicKey
    {
        public static byte[] Exponent { get; set; } = [];

        public static byte[] Modulus { get; set; } = [];
    }
}
