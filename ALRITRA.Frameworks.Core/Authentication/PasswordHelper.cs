using System;
using System.Security.Cryptography;
using System.Text;

namespace ALRITRA.Frameworks.Core.Authentication
{
	public static class PasswordHelper
	{
		public static string CreateRandomPassword(int desiredLength)
		{
			var characters = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZ0123456789".ToCharArray();
			var data = new byte[desiredLength];

			using (var crypto = new RNGCryptoServiceProvider())
			{
				crypto.GetBytes(data);
			}
			var result = new StringBuilder();
			for (var index = 0; index < desiredLength; index++)
			{
				var position = data[index] % characters.Length;
				result.Append(characters[position]);
			}
			
			return result.ToString();
		}

		/// <summary>
		/// Compares two byte arrays in length-constant time. This comparison
		/// method is used so that password hashes cannot be extracted from
		/// on-line systems using a timing attack and then attacked off-line.
		/// </summary>
		/// <param name="a">The first byte array.</param>
		/// <param name="b">The second byte array.</param>
		/// <returns>True if both byte arrays are equal. False otherwise.</returns>
		public static bool SlowEquals(byte[] a, byte[] b)
		{
			// Starting from the length difference makes unequal lengths fail, while the loop still
			// walks the shorter array with no early exit on the first mismatching byte.
			var diff = (uint)a.Length ^ (uint)b.Length;
			for (int index = 0; (index < a.Length && index < b.Length); index++)
			{
				diff |= (uint)a[index] ^ (uint)b[index];
			}

			return diff == 0;
		}

		/// <summary>
		/// New passwords are always created under version 1.
		/// </summary>
		public static IPassword CreatePassword(string password)
		{
			var ret = PasswordV1.CreateFromPassword(password);
			return ret;
		}

		public static IPassword CreatePassword(int version, string hash, string salt, string userId)
		{
			// Version selects the stored format: 0 needs hash, salt and user id, 1 uses only the
			// hash, and any other value throws.
			switch (version)
			{
				case 0:
					return new PasswordV0(userId, hash, salt);
				case 1:
					return new PasswordV1(hash);
				default:
					throw new ArgumentException("Invalid version number", "version");
			}
		}
	}
}
