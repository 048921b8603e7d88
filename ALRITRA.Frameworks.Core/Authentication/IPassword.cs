/*
 * Contract for a stored password hash that can check a candidate password.
 */
namespace ALRITRA.Frameworks.Core.Authentication
{
	public interface IPassword
	{
		int Version { get; }

		bool ShouldUpdate { get; }

		string Hash { get; }

		bool ValidatePassword(string password);
	}
}
