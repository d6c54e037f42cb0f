using System.Security.Cryptography;

namespace TaxiTabletUniversal.Plugins.Droid
{
    /// <summary>
    /// Key bytes derived from a password by PBKDF1 with the named hash (PasswordDeriveBytes), the
    /// derivation both the desktop and the compact framework (OpenNETCF) builds share.
    /// </summary>
    public class MvxDroidPasswordDerivedBytes : IPasswordDerivedBytes
    {
#pragma warning disable SYSLIB0041
        private PasswordDeriveBytes _DeriveBytes;

        public void Initialize(string password, byte[] salt, string hashName, int iterations, bool useOpenNETCF = false)
        {
            _DeriveBytes = new PasswordDeriveBytes(password, salt, hashName, iterations);
        }

        /// <summary>
        /// Each call continues where the last one stopped, as PasswordDeriveBytes does.
        /// </summary>
        public byte[] GetBytes(int cb)
        {
            return _DeriveBytes.GetBytes(cb);
        }
#pragma warning restore SYSLIB0041
    }
}
