using ALRITRA.Frameworks.Core.Logging;

namespace ALRITRA.Frameworks.Core
{
	/// <summary>
	/// General unit testing utilities.
	/// </summary>
	public static class TestHelper
	{
		/// <summary>
		/// Logs a test message which may be filtered out of the log stream.
		/// </summary>
		/// <param name="message">The message</param>
		public static void WriteLine( string message )
		{
			// The "[TEST]" prefix is what lets these messages be filtered from the log stream.
			Log.Info( "[TEST] " + message );
		}
		/// <summary>
		/// Logs a test message which may be filtered out of the log stream.
		/// </summary>
		/// <param name="format">The message format string</param>
		/// <param name="args">Optional arguments</param>
		public static void WriteLine( string format, params object[] args )
		{
			// The prefix goes into the format string, so a brace in the prefix would change
			// formatting; this one has none.
			Log.Info( "[TEST] " + format, args );
		}
	}
}
