namespace ALRITRA.Frameworks.Core.Authentication
{
	using System;
	using System.Security.Cryptography;

	public class PasswordV1 : IPassword
	{
		// Allowed change the salt size, cost factor, plus other implementation changes.
		private const int cSaltByteSize = 32;
		private const int cHashByteSize = 32;
		private const int cIterations = 1300000;

		// cIterations:cSalt:cPBKDF2 includes the salt so that we can change the SaltByteSize and CostFactor
		// without breaking existing hashes.
		private const string cDummyHash = "1300000:AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=:AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=";

		#region Hash Location Indexes
		// Indexes in the above hash structure
		private const int cIterationIndex = 0;
		private const int cSaltIndex = 1;
		private const int cPBKDF2Index = 2;

		public int Version
		{
			get { return 1; }
		}

		public bool ShouldUpdate
		{
			get { return false; }
		}

		#endregion Hash Location Indexes

		public string Hash { get; private set; }

		public PasswordV1(string hash)
		{
			// Must have three parts
			var parts = hash?.Split(new[] { ':' }, 3);
			if (parts?.Length != 3)
			{
				throw new ArgumentException("hash must be made of 3 parts", "hash");
			}

			this.Hash = hash;
		}

		public static PasswordV1 CreateFromPassword(string password)
		{
			var newHash = CreateHash(password);
			return new PasswordV1(newHash);
		}

		public bool ValidatePassword(string password)
		{
			// Fall back to a dummy hash when none is stored, so the same work is done either way.
			var hash = string.IsNullOrEmpty(this.Hash) ? cDummyHash : this.Hash;

			var split = hash.Split(':');
			var iterations = int.Parse(split[cIterationIndex]);
			var salt = Convert.FromBase64String(split[cSaltIndex]);
			var hashB = Convert.FromBase64String(split[cPBKDF2Index]);

			var hashPass = PBKDF2(password, salt, iterations, hashB.Length);
			var ret = PasswordHelper.SlowEquals(hashB, hashPass);
			return ret;
		}

		#region Utility Methods
		/// <summary>
		/// Creates a new hash string for the password with a random salt.
		/// </summary>
		/// <param name="password"></param>
		/// <returns></returns>
		private static string CreateHash(string password)
		{
			// Generate a random salt
			var salt = new byte[cSaltByteSize];
			using(var csprng = new RNGCryptoServiceProvider())
			{
				csprng.GetBytes(salt);
			}

			// Hash the password
			var pbkdf2 = PBKDF2(password, salt, cIterations, cHashByteSize);

			// format iterations / salt / hash
			return String.Format("{0}:{1}:{2}",
				cIterations,
				Convert.ToBase64String(salt),
				Convert.ToBase64String(pbkdf2));
		}

		/// <summary>
		/// Uses Password Based Key Derivation Function to hash Password, with the specified salt and iterations
		/// </summary>
		/// <param name="password"></param>
		/// <param name="salt"></param>
		/// <param name="iterations"></param>
		/// <param name="outputBytes"></param>
		/// <returns></returns>
		private static byte[] PBKDF2(string password, byte[] salt, int iterations, int outputBytes)
		{
			using(var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations))
			{
				return pbkdf2.GetBytes(outputBytes);
			}
		}
		#endregion Utility Methods
	}
}
