/*
 * Encrypts and decrypts strings with AES (Rijndael with a 128-bit block) using a caller-supplied
 * key of 16, 24 or 32 bytes. Encrypt writes a fresh IV followed by the ciphertext, and Decrypt
 * reads that IV back from the front, so the two must be used as a pair. EncryptBase64 and
 * DecryptBase64 add a layer on top: they put a random salt string in front of the items, pack them
 * into one string via StringHelper, and carry the result as Base64.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ALRITRA.Frameworks.Core.Cryptography
{
  public class SimpleAes
  {
    private const string cSaltChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
    private byte[] mKey;
    private Random mRandom;

    public SimpleAes(byte[] key) :
      this(key, new Random()) { }

    public SimpleAes(byte[] key, Random random)
    {
      if (key == null) { throw new ArgumentNullException("key"); }
      if (key.Length != 128 / 8 && key.Length != 192 / 8 && key.Length != 256 / 8) { throw new ArgumentException("Invalid length", "key"); }
      if (random == null) { throw new ArgumentNullException("random"); }

      mKey = key;
      mRandom = random;
    }

    //Accepts an array of items, prepends a random salt, exports clean Base64 string
    public string EncryptBase64(int saltLength, params string[] items)
    {
      if (items == null) { throw new ArgumentNullException("items"); }
      if (saltLength <= 0) { throw new ArgumentOutOfRangeException("saltLength"); }

      string[] saltedItems = new string[items.Length + 1];
      // The salt takes slot 0 and is the item DecryptBase64 discards, so equal items still yield
      // different packed text.
      saltedItems[0] = CreateSalt(saltLength);
      Array.Copy(items, 0, saltedItems, 1, items.Length);

      return Convert.ToBase64String(Encrypt(StringHelper.Pack(saltedItems)));
    }

    //Import cipherText, removes salt, returns items (as array)
    public string[] DecryptBase64(string cipherText)
    {
      if (string.IsNullOrEmpty(cipherText)) { throw new ArgumentNullException("cipherText"); }

      string decryptedString = Decrypt(Convert.FromBase64String(cipherText));        
      string[] decryptedItems = StringHelper.Unpack(decryptedString);
      
      // Expects at least one unpacked item, the salt; the remaining items are returned in order.
      string[] items = new string[decryptedItems.Length - 1];
      Array.Copy(decryptedItems, 1, items, 0, items.Length);
      return items;
    }

    public byte[] Encrypt(string clearText)
    {
      using (SymmetricAlgorithm algorithm = CreateAlgorithm())
      {
        // Each call gets a new random IV, which is stored in clear ahead of the ciphertext because
        // decryption needs it.
        algorithm.GenerateIV();

        using (MemoryStream memStream = new MemoryStream())
        {
          memStream.Write(algorithm.IV, 0, algorithm.IV.Length);

          using (CryptoStream cryptStream = new CryptoStream(memStream, algorithm.CreateEncryptor(), CryptoStreamMode.Write))
          using (StreamWriter writer = new StreamWriter(cryptStream))
          { writer.Write(clearText); }

          // This runs after the writer and crypto stream are disposed, so the final padded block
          // has already been flushed into memStream.
          return memStream.ToArray();
        }
      }
    }

    public string Decrypt(byte[] cipherBytes)
    {
      using (MemoryStream memStream = new MemoryStream(cipherBytes))
      using (SymmetricAlgorithm algorithm = CreateAlgorithm())
      {
        // BlockSize is 128 bits, so the first 16 bytes of the input are the IV.
        byte[] iv = new byte[algorithm.BlockSize / 8];
        memStream.Read(iv, 0, iv.Length);
        algorithm.IV = iv;

        using (CryptoStream cryptStream = new CryptoStream(memStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
        using (StreamReader reader = new StreamReader(cryptStream))
        { return reader.ReadToEnd(); }
      }
    }

    private string CreateSalt(int length)
    {
      StringBuilder sb = new StringBuilder();

      for (int i = 0; i < length; i++)
      { sb.Append(cSaltChars, mRandom.Next(0, cSaltChars.Length), 1); }

      return sb.ToString();
    }

    private SymmetricAlgorithm CreateAlgorithm()
    {
      RijndaelManaged algorithm = new RijndaelManaged();
      algorithm.FeedbackSize = algorithm.BlockSize = 128;
      algorithm.KeySize = mKey.Length * 8;
      algorithm.Key = mKey;

      return algorithm;
    }
  }
}
