/*
 * Contract for turning plain text into an encrypted string.
 */
namespace TaxiTabletUniversal.Core.Encryption
{
    public interface IEncryptionLogic
    {
        string Encrypt(string plainText);
    }
}
