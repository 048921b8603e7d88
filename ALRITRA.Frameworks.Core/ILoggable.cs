namespace ALRITRA.Frameworks.Core
{
	/// <summary>
	/// Entity that wishes to mask sensitive properties from logging may implement this interface.
	/// </summary>
	public interface ILoggable
	{
		/// <summary>
		/// Provide a method to apply masks to sensitive properties as necessary
		/// </summary>
		/// <returns></returns>
		string ToLogString();
	}
}
