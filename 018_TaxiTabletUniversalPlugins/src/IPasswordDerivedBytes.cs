/*
 * Derives byte arrays from a password, salt, named hash and iteration count.
 */
namespace TaxiTabletUniversal.Plugins;

public interface IPasswordDerivedBytes
{
    byte[] GetBytes(int cb);

    void Initialize(string password, byte[] salt, string hashName, int iterations, bool useOpenNETCF = false);
}
