using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using ALRITRA.Frameworks.Core.Configuration;

namespace ALRITRA.Frameworks.Core.Cryptography
{
  /// <summary>
  /// Replaces marked sections of text using named crypto providers. Encrypting turns
  /// [[ENCRYPT:args]value] into [[DECRYPT:args]cipher], and decrypting turns it back into clear
  /// text or into an encrypt section.
  /// </summary>
  public class StringSectionCrypto
  {
    #region Private Constants

    #region cConfigFilename

    /// <summary>
    /// AES256CryptoProvider reads its keys from this file.
    /// </summary>
    private const string cConfigFilename = "Cryptography.xml";
    #endregion

    #region cEncryptFormatStr

    /// <summary>
    /// {0} is the args text and {1} is the value. Any ']' in either, and any '\' before a ']' or at
    /// the end, must already be escaped, or the section would end early or late when parsed again.
    /// </summary>
    private const string cEncryptFormatStr = "[[ENCRYPT:{0}]{1}]";
    #endregion

    #region cDecryptFormatStr

    private const string cDecryptFormatStr = "[[DECRYPT:{0}]{1}]";
    #endregion

    #endregion

    #region Private Static Readonly Fields

    #region sEncryptSectionsRegex

    /// <summary>
    /// With Multiline, ^ anchors each match at a line start. A match holds one text/args/value
    /// capture per section, and the suffix takes the rest, including line breaks. A ']' after an
    /// odd run of '\' is escaped and does not close args or value; after an even run (such as "\\]"
    /// for a value ending in '\') it does. Here a value may span line breaks.
    /// </summary>
    private static readonly Regex sEncryptSectionsRegex =
         new Regex(@"^((?<text>.*?)\[\[ENCRYPT:(?<args>.+?)(?<!(?<!\\)\\(?:\\\\)*)\](?<value>(.|\r|\n)+?)(?<!(?<!\\)\\(?:\\\\)*)\])*(?<suffix>.*([\r\n]|\z)+)",
              RegexOptions.Multiline | RegexOptions.Compiled);
    #endregion

    #endregion

    #region Public Interfaces

    #region ICryptoProvider

    public interface ICryptoProvider
    {
      #region Public Instance Methods

      #region Encrypt

      string Encrypt(string value);
      #endregion

      #region Decrypt

      string Decrypt(string value);
      #endregion

      #endregion
    }
    #endregion

    #endregion

    #region Private Static Readonly Fields

    #region sDecryptSectionsRegex

    /// <summary>
    /// Unlike the encrypt pattern, a value cannot cross line breaks. Base64 cipher from the
    /// providers contains none.
    /// </summary>
    private static readonly Regex sDecryptSectionsRegex =
         new Regex(@"^((?<text>.*?)\[\[DECRYPT:(?<args>.+?)(?<!(?<!\\)\\(?:\\\\)*)\](?<value>.+?)(?<!(?<!\\)\\(?:\\\\)*)\])*(?<suffix>.*([\r\n]|\z)+)",
              RegexOptions.Multiline | RegexOptions.Compiled);
    #endregion

    #endregion

    #region Private Instance Fields

    #region mCryptoProviderCreatorsByName

    /// <summary>
    /// Keys use the default case-sensitive comparison, so "dpapi" does not find "DPAPI".
    /// </summary>
    private Dictionary<string, Func<string[], ICryptoProvider>> mCryptoProviderCreatorsByName
         = new Dictionary<string, Func<string[], ICryptoProvider>>();
    #endregion

    #endregion

    #region Public Instance Constructors

    #region StringSectionCrypto

    /// <summary>
    /// These defaults can later be replaced or removed through SetCryptoProviderCreator.
    /// </summary>
    public StringSectionCrypto()
    {
      SetCryptoProviderCreator("DPAPI", args => new DPAPICryptoProvider(args));
      SetCryptoProviderCreator("AES256", args => new AES256CryptoProvider(args));
    }
    #endregion

    #endregion

    #region Public Instance Methods

    #region SetCryptoProviderCreator

    /// <summary>
    /// Identify the function that will be called to create an instance of <see cref="ICryptoProvider"/>
    /// identified by name.
    /// </summary>
    /// <param name="name">key used to identify crypto provider function.</param>
    /// <param name="creator">function that creates a <see cref="ICryptoProvider"/> instance; <see langword="null"/> removes it.</param>
    public void SetCryptoProviderCreator(string name, Func<string[], ICryptoProvider> creator)
    {
      if (string.IsNullOrEmpty(name)) { throw new ArgumentNullException("name"); }

      // Assigning a creator overwrites any existing one of the same name, including a default.
      if (creator != null)
      { mCryptoProviderCreatorsByName[name] = creator; }
      else
      { mCryptoProviderCreatorsByName.Remove(name); }
    }
    #endregion

    #region EncryptSections

    /// <summary>
    /// parse the input in str and encrypt the sections of the form [[ENCRYPT:args]value].
    /// <example>
    ///     [[ENCRYPT:DPAPI;LocalMachine]clear text]
    /// </example>
    /// args is a ;-delimited list of the form ENCRYPTION_METHOD[;ARGS] where:
    /// ENCRYPTION_METHOD is the encryption method to use.  DPAPI and AES256 are supported by default.
    /// <c>DPAPI</c> - encrypt string to be deciphered on the local machine
    /// <c>DPAPI;username</c> - encrypt string to be deciphered on the local machine by the given user.
    /// <c>AES256[;keyName]</c> - encrypt string with an AES key read from the cryptography configuration.
    /// </summary>
    /// <param name="str">string to encrypt.</param>
    /// <returns>string with encrypted sections.</returns>
    /// <exception cref="ArgumentException">Thrown if encrypting method is unrecognized.</exception>
    /// <exception cref="CryptographicException">Thrown if there was an error encrypting data using the encryption
    /// method.</exception>
    public string EncryptSections(string str)
    {
      if (str == null) { throw new ArgumentNullException("str"); }

      StringBuilder sb = new StringBuilder();
      // Captures are read by index. The text, args and value counts are equal because they sit in
      // one repeated group.
      foreach (Match match in sEncryptSectionsRegex.Matches(str))
      {
        CaptureCollection textCaptures = match.Groups["text"].Captures;
        CaptureCollection argsCaptures = match.Groups["args"].Captures;
        CaptureCollection valueCaptures = match.Groups["value"].Captures;
        CaptureCollection suffixCaptures = match.Groups["suffix"].Captures;

        for (int i = 0; i < textCaptures.Count; i++)
        {
          string text = textCaptures[i].Value;
          string argsText = argsCaptures[i].Value;
          string value = valueCaptures[i].Value;
          sb.Append(text);

          // Args and value are unescaped first, so the provider sees the real ']' characters and
          // the cipher covers the actual clear text.
          string[] args = StringHelper.SplitAndTrim(Unescape(argsText), ';');
          ICryptoProvider cryptoProvider = CreateCryptoProvider(args);
          string encryptedValue = cryptoProvider.Encrypt(Unescape(value));

          // A null result, which DPAPI gives under another account, writes the section back
          // unchanged and still escaped. A later run by the right account can then encrypt it.
          // Base64 cipher contains no ']', so it is written unescaped.
          if (encryptedValue == null)
          {
            // There is no cryptoProvider result; keep the section unencrypted
            sb.AppendFormat(cEncryptFormatStr, argsText, value);
          }
          else
          {
            // There is a cryptoProvider result; save it
            sb.AppendFormat(cDecryptFormatStr, argsText, encryptedValue);
          }
        }

        // The suffix keeps the tail of the line and its line breaks, so the layout stays the same.
        foreach (Capture capture in suffixCaptures)
        { sb.Append(capture.Value); }
      }

      return sb.ToString();
    }
    #endregion

    #region DecryptSections

    /// <summary>
    /// parse the input in str and decrypt the sections of the form [[DECRYPT:args]value], structured as above.
    /// </summary>
    /// <param name="str">string to decrypt.</param>
    /// <param name="forReEncryption">If decrypting for re-encryption, write the section back as an encrypt section.</param>
    /// <returns>string with decrypted sections.</returns>
    public string DecryptSections(string str, bool forReEncryption = false)
    {
      if (str == null) { throw new ArgumentNullException("str"); }

      StringBuilder sb = new StringBuilder();
      foreach (Match match in sDecryptSectionsRegex.Matches(str))
      {
        CaptureCollection textCaptures = match.Groups["text"].Captures;
        CaptureCollection argsCaptures = match.Groups["args"].Captures;
        CaptureCollection valueCaptures = match.Groups["value"].Captures;
        CaptureCollection suffixCaptures = match.Groups["suffix"].Captures;

        for (int i = 0; i < textCaptures.Count; i++)
        {
          string text = textCaptures[i].Value;
          string argsText = argsCaptures[i].Value;
          string value = valueCaptures[i].Value;
          sb.Append(text);

          string[] args = StringHelper.SplitAndTrim(Unescape(argsText), ';');
          ICryptoProvider cryptoProvider = CreateCryptoProvider(args);
          // The value is not unescaped, because Base64 never contains ']'.
          string decryptedValue = cryptoProvider.Decrypt(value);
          // Clear text is escaped again so that a ']' inside it stays within the rebuilt section.
          // argsText is written back exactly as read.
          if (forReEncryption)
          { sb.AppendFormat(cEncryptFormatStr, argsText, Escape(decryptedValue)); }
          else
          { sb.Append(decryptedValue); }
        }

        foreach (Capture capture in suffixCaptures)
        { sb.Append(capture.Value); }
      }

      return sb.ToString();
    }
    #endregion

    #endregion

    #region Public Static Methods

    #region CreateEncryptSection

    /// <summary>
    /// Create an encrypt section from a string and the args
    /// to be passed to the section encryptor, joined with ';'.
    /// </summary>
    /// <param name="value">string to encrypt</param>
    /// <param name="args">arguments, the first being the ENCRYPTION_METHOD</param>
    /// <returns>Encrypt section.</returns>
    public static string CreateEncryptSection(string value, params string[] args)
    {
      // An empty value also throws, since both patterns need at least one value character.
      if (string.IsNullOrEmpty(value)) { throw new ArgumentNullException("value"); }

      // For example, the value "a]b" is written as "a\]b", and "C:\dir\" as "C:\dir\\".
      return string.Format(cEncryptFormatStr, Escape(StringHelper.Join(";", args)), Escape(value));
    }
    #endregion

    #endregion

    #region Private Static Methods

    #region Escape

    private static string Escape(string unescaped)
    {
      // ']' is the only character the patterns treat as a terminator, so it is escaped, and so is
      // each '\' of a run before a ']' or at the end. For example, "x]y" becomes "x\]y", and
      // "x\" becomes "x\\"; a '\' elsewhere is kept as it is.
      return Regex.Replace(unescaped, @"(\\*)(\]|\z)", m => m.Groups[1].Value + m.Groups[1].Value + (m.Groups[2].Length > 0 ? @"\]" : string.Empty));
    }
    #endregion

    #region Unescape

    private static string Unescape(string escaped)
    {
      return Regex.Replace(escaped, @"(\\+)(\]|\z)", m => new string('\\', m.Groups[1].Length / 2) + m.Groups[2].Value);
    }
    #endregion

    #endregion

    #region Private Instance Methods

    #region CreateCryptoProvider

    /// <summary>
    /// create appropriate encryption provider based on first argument (ENCRYPTION_METHOD).
    /// </summary>
    /// <param name="args">arguments where args[0] is the ENCRYPTION_METHOD.</param>
    /// <returns>encryption provider implementing encrypt and decrypt functions.</returns>
    /// <exception cref="ArgumentException">If the ENCRYPTION_METHOD is unrecognized.</exception>
    private ICryptoProvider CreateCryptoProvider(string[] args)
    {
      Func<string[], ICryptoProvider> creator;
      // An unknown method throws, which fails the whole call rather than leaving that section as
      // it was.
      if (!mCryptoProviderCreatorsByName.TryGetValue(args[0], out creator))
      { throw new ArgumentException("Unknown CryptoProvider in args[0]", "args"); }

      return creator(args);
    }
    #endregion

    #endregion

    #region Private Classes

    #region DPAPICryptoProvider

    /// <summary>
    /// With one argument, LocalMachine scope is used. With a second argument naming an account,
    /// CurrentUser scope is bound to that account.
    /// </summary>
    private class DPAPICryptoProvider : ICryptoProvider
    {
      #region Public Instance Constructors

      #region DPAPICryptoProvider

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="args">CryptoProvider args in the form: "args[0];args[1]" where args[0] is the ENCRYPTION_METHOD.</param>
      /// <exception cref="ArgumentOutOfRangeException">If args.length > 2.</exception>
      public DPAPICryptoProvider(string[] args)
      {
        // More than one argument after the method name throws.
        if (args.Length > 2) { throw new ArgumentOutOfRangeException("args"); }

        if (args.Length == 2)
        {
          User = args[1];
          Scope = DataProtectionScope.CurrentUser;
        }
        else
        {
          Scope = DataProtectionScope.LocalMachine;
        }
      }
      #endregion

      #endregion

      #region Public Instance Properties

      #region Scope

      /// <summary>
      /// Get the <see cref="DataProtectionScope"/>
      /// </summary>
      public DataProtectionScope Scope { get; private set; }
      #endregion

      #region User

      /// <summary>
      /// Get the user
      /// </summary>
      public string User { get; private set; }
      #endregion

      #endregion

      #region Public Instance Methods

      #region Encrypt

      /// <summary>
      /// Encrypt the <paramref name="value"/>.
      /// </summary>
      /// <param name="value">The string to encrypt.</param>
      /// <returns>The encrypted string, or <see langword="null"/> if we are in the wrong user context.</returns>
      public string Encrypt(string value)
      {
        // The name comparison ignores case. Under any other account Encrypt returns null, so the
        // section is not protected for the wrong user.
        bool userMatches;
        using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
        { userMatches = string.Equals(identity.Name, User, StringComparison.InvariantCultureIgnoreCase); }

        if (Scope == DataProtectionScope.CurrentUser && !userMatches)
        { return null; }

        // Base64 keeps the cipher printable and free of ']'.
        return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, Scope));
      }
      #endregion

      #region Decrypt

      /// <summary>
      /// Decrypt the string.
      /// </summary>
      /// <param name="value">The string to decrypt.</param>
      /// <returns>the decrypted string</returns>
      public string Decrypt(string value)
      {
        // User is not checked here. Under CurrentUser scope, data protected by another account
        // makes ProtectedData throw CryptographicException.
        return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, Scope));
      }
      #endregion

      #endregion
    }
    #endregion

    #region AES256CryptoProvider

    private class AES256CryptoProvider : ICryptoProvider
    {
      #region Private Instance Fields

      #region mKey

      private byte[] mKey;
      #endregion

      #region cDefaultAes256CryptoKey

      private readonly string cDefaultAes256CryptoKey = "aes256CryptoKey";
      #endregion

      #region  mCryptographyConfig

      private Config mCryptographyConfig = Config.Get(cConfigFilename);
      #endregion


      #endregion

      #region Public Instance Constructors

      #region Aes256CryptoProvider

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="args">CryptoProvider args in the form: "args[0];args[1]" where args[0] is the ENCRYPTION_METHOD.</param>
      /// <exception cref="ArgumentOutOfRangeException">If args.length > 2.</exception>
      /// <exception cref="ArgumentException">If the AES decoder key isn't the correct length (128, 192 or 256 bits)</exception>
      public AES256CryptoProvider(string[] args)
      {
        if (args.Length > 2) { throw new ArgumentOutOfRangeException("args"); }

        string keyName = args.Length > 1 ? args[1] : cDefaultAes256CryptoKey;
        // Keys are stored per Windows account. The default key name run as "DOMAIN\svc" looks up
        // "aes256CryptoKey-DOMAIN\svc".
        string keyConfigName;
        using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
        { keyConfigName = string.Format("{0}-{1}", keyName, identity.Name); }
        
        // The key is the UTF-8 bytes of the stored string, so 32 ASCII characters give a 256-bit
        // key. Keys of 16 or 24 bytes are also accepted.
        mKey = Encoding.UTF8.GetBytes(mCryptographyConfig.DemandString(keyConfigName));

        // Check keysize, throw exception if bad
        if (mKey.Length != 128 / 8 && mKey.Length != 192 / 8 && mKey.Length != 256 / 8) { throw new ArgumentException("Invalid key length", "args"); }
      }
      #endregion

      #endregion

      #region Public Instance Methods

      #region Encrypt

      /// <summary>
      /// Encrypt the <paramref name="value"/>.
      /// </summary>
      /// <param name="value">The string to encrypt.</param>
      /// <returns>The encrypted string.</returns>
      public string Encrypt(string value)
      {
        // A new SimpleAes is made per call. Its random IV makes each encryption of the same value
        // different.
        return Convert.ToBase64String(new SimpleAes(mKey).Encrypt(value));
      }
      #endregion

      #region Decrypt

      /// <summary>
      /// Decrypt the string.
      /// </summary>
      /// <param name="value">The string to decrypt.</param>
      /// <returns>the decrypted string</returns>
      public string Decrypt(string value)
      {
        return new SimpleAes(mKey).Decrypt(Convert.FromBase64String(value));
      }
      #endregion

      #endregion
    }
    #endregion

    #endregion
  }
}
