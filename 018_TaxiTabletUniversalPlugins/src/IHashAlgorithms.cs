namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Contains methods to calculate a variety of hashes.
/// </summary>
public interface IHashAlgorithms
{
    /// <summary>
    /// Calculates a SHA1 hash of the given stream.
    /// </summary>
    /// <returns>20 bytes SHA1 hash.</returns>
    byte[] ComputeSHA1Hash(Stream stream);
}
