/*
 * Checks a password against a stored version-0 record by MD5-hashing the ASCII bytes of salt, a
 * fixed constant, user id and password, then comparing with the hex-decoded Hash through
 * PasswordHelper.SlowEquals. New records cannot be created, and ShouldUpdate always reports true.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ALRITRA.Frameworks.Core.Authentication
{

	public class PasswordV0 : IPassword
	{
		private const String cnCopyright = "Copyright (C) 2004 Example Labs Inc";

		public int Version
		{
			get { return 0; }
		}

		public bool ShouldUpdate
		{
			get { return true; }
		}

		public string UserId { get; private set; }
		public string Hash { get; private set; }
		public string Salt { get; private set; }

		public PasswordV0(string userId, string hash, string salt)
		{
			this.UserId = userId;
			this.Hash = hash;
			this.Salt = salt;
		}

		public static PasswordV0 CreateFromPassword(string userId, string password)
		{
			throw new InvalidOperationException("Creation of new passwords under this version is no longer allowed.");
		}

		public bool ValidatePassword(string password)
		{
			var passwordBytes = new ASCIIEncoding().GetBytes(Salt + cnCopyright + UserId + password);
			byte[] loginHash;
			using(MD5 md5 = MD5.Create())
			{
				loginHash = md5.ComputeHash(passwordBytes);
			}

			// Reads Hash two hex digits at a time, so "0AFF" becomes bytes 0x0A and 0xFF. An
			// odd-length Hash throws on the last Substring.
			var hashBytes = Enumerable.Range(0, Hash.Length)
				.Where(x => x % 2 == 0)
				.Select(x => Convert.ToByte(Hash.Substring(x, 2), 16)).ToArray();

			var ret = PasswordHelper.SlowEquals(loginHash, hashBytes);

			return ret;
		}
	}
}
