using System;
using System.IO;
using System.Security.Cryptography;

namespace TaxiTabletUniversal.Plugins.Droid
{
  /// <summary>
  /// When invoked this will generate the AEC specific encryption details.
  /// </summary>
  /// <remarks>
  /// https://docs.microsoft.com/en-us/dotnet/standard/security/cryptography-model
  /// </remarks>
  /// <seealso cref="TaxiTabletUniversal.Plugins.IAESCypher" />
  public class MvxDroidAESCypher : IAESCypher
  {
    /// <summary>
    /// This stays null until one of the Initialize methods runs, and each call replaces it.
    /// </summary>
    private RijndaelManaged _AesProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="MvxDroidAESCypher"/> class.
    /// </summary>
    public MvxDroidAESCypher()
    {
    }

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    /// <param name="keySize">Size of the key.</param>
    public (Byte[] IV, Byte[] Key) Initialize(AESKeySize keySize)
    {
      _AesProvider = new RijndaelManaged
      {
        KeySize = (Int32)keySize,
        BlockSize = 128,
        FeedbackSize = 128,
        Mode = CipherMode.CBC,
        //https://en.wikipedia.org/wiki/Padding_(cryptography)
        Padding = PaddingMode.PKCS7
      };

      // The returned key and IV must be kept and passed to the other Initialize to decrypt this
      // data later.
      _AesProvider.GenerateIV();
      _AesProvider.GenerateKey();
      return (_AesProvider.IV, _AesProvider.Key);
    }

    /// <summary>
    /// Initializes the specified key.
    /// </summary>
    /// <param name="key">The key.</param>
    /// <param name="iv">The iv.</param>
    public void Initialize(AESKeySize keySize, Byte[] key, Byte[] iv)
    {
      _AesProvider = new RijndaelManaged
      {
        KeySize = (Int32)keySize,
        BlockSize = 128,
        FeedbackSize = 128,
        Mode = CipherMode.CBC,
        //https://en.wikipedia.org/wiki/Padding_(cryptography)
        Padding = PaddingMode.PKCS7
      };
      //Ensure that the key size is respected.
      //If the key, passed in, is too big, reduce it down.
      Byte[] reducedKey = new Byte[(Int32)keySize / 8];
      // The key is copied into a buffer of exactly keySize / 8 bytes. Longer keys keep only their
      // first bytes and shorter ones leave the rest zero. For 256 bits the buffer is 32 bytes: a
      // 40-byte key keeps bytes 0 to 31, and a 16-byte key leaves the last 16 bytes zero.
      Array.Copy(key, reducedKey, Math.Min(key.Length, reducedKey.Length));
      _AesProvider.Key = reducedKey;
      _AesProvider.IV = iv;
    }

    /// <summary>
    /// Generates the new keys.
    /// </summary>
    public (Byte[] IV, Byte[] Key) GenerateNewKeys(AESKeySize keySize)
    {
      RijndaelManaged aesProvider = new RijndaelManaged
      {
        KeySize = (Int32)keySize,
        BlockSize = 128,
        FeedbackSize = 128,
        Mode = CipherMode.CBC,
        //https://en.wikipedia.org/wiki/Padding_(cryptography)
        Padding = PaddingMode.PKCS7
      };

      // A local provider is used, so this never changes the key or IV held by the instance.
      aesProvider.GenerateIV();
      aesProvider.GenerateKey();
      return (aesProvider.IV, aesProvider.Key);
    }

    /// <summary>
    /// Encrypts the specified plain text.
    /// </summary>
    /// <param name="plainText">The plain text.</param>
    /// <returns></returns>
    public Byte[] Encrypt(Byte[] plainText)
    {
      using (ICryptoTransform encryptor = _AesProvider.CreateEncryptor(_AesProvider.Key, _AesProvider.IV))
      {
        return Encrypt(plainText, encryptor);
      }
    }

    /// <summary>
    /// Encrypts the specified plain text.
    /// </summary>
    /// <param name="plainText">The plain text.</param>
    /// <returns></returns>
    public String Encrypt(String plainText)
    {
      if (_AesProvider != null && plainText != null)
      {
        Byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
        // Base64 lets the cypher bytes travel as text, and Decrypt(String) reverses it.
        return Convert.ToBase64String(Encrypt(plainTextBytes));
      }
      // An uninitialized provider or null text gives an empty string rather than an exception.
      return String.Empty;
    }

    /// <summary>
    /// Decrypts the specified cypher text.
    /// </summary>
    /// <param name="cypherText">The cypher text.</param>
    /// <returns></returns>
    public Byte[] Decrypt(Byte[] cypherText)
    {
      if (_AesProvider != null)
      {
        using (ICryptoTransform decryptor = _AesProvider.CreateDecryptor(_AesProvider.Key, _AesProvider.IV))
        {
          return Decrypt(cypherText, decryptor);
        }
      }
      // This returns an empty array when Initialize has not run.
      return new Byte[0];
    }

    /// <summary>
    /// Decrypts the specified cypher text.
    /// </summary>
    /// <param name="base64CypherText">The Base64 encoded cypher text.</param>
    /// <returns></returns>
    public String Decrypt(String base64CypherText)
    {
      // Input that is not valid Base64 makes FromBase64String throw a FormatException.
      Byte[] cypherTextBytes = Convert.FromBase64String(base64CypherText);
      Byte[] plainTextBytes = Decrypt(cypherTextBytes);
      return System.Text.Encoding.UTF8.GetString(plainTextBytes);
    }

    /// <summary>
    /// Encrypts the specified plain text.
    /// </summary>
    /// <param name="plainText">The plain text.</param>
    /// <param name="encryptor">The encryptor.</param>
    /// <returns></returns>
    private Byte[] Encrypt(Byte[] plainText, ICryptoTransform encryptor)
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
        {
          cryptoStream.Write(plainText, 0, plainText.Length);
          // FlushFinalBlock writes the last PKCS7-padded block, so without it ToArray would miss
          // the final block. Output is always a multiple of 16 bytes, so 20 bytes of input becomes
          // 32.
          cryptoStream.FlushFinalBlock();
          return memoryStream.ToArray();
        }
      }
    }

    /// <summary>
    /// Decrypts the specified cypher text.
    /// </summary>
    /// <param name="cypherText">The cypher text.</param>
    /// <param name="decryptor">The decryptor.</param>
    /// <returns></returns>
    private Byte[] Decrypt(Byte[] cypherText, ICryptoTransform decryptor)
    {
      using (MemoryStream memoryStream = new MemoryStream(cypherText))
      {
        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
        {
          // Padding only removes bytes, so the cypher text length is an upper bound for the plain
          // text.
          Byte[] plainText = new Byte[cypherText.Length];
          Int32 decryptedCount = 0;
          Int32 readCount;
          while ((readCount = cryptoStream.Read(plainText, decryptedCount, cypherText.Length - decryptedCount)) > 0)
          {
            decryptedCount += readCount;
          }
          // Only the bytes actually read are kept, which drops the unused tail of the buffer.
          Byte[] results = new Byte[decryptedCount];
          Array.Copy(plainText, 0, results, 0, decryptedCount);
          return results;
        }
      }
    }
  }
}
