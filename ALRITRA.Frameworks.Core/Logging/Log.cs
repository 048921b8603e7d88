using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace ALRITRA.Frameworks.Core.Logging
{
	/// <summary>
	/// Logging entry points. Each write goes to LogHelper under the type of the calling class.
	/// </summary>
	public static class Log
	{
		/// <summary>
		/// Logging levels.
		/// </summary>
		public enum Levels
		{
			DEBUG,
			INFO,
			WARN,
			ERROR
		}

		/// <summary>
		/// A logging extension, told of internal logging errors and of every error logged.
		/// </summary>
		public interface IExtension
		{
			void OnInternalError( bool recovered );
			void OnErrorLogged( string message );
		}

		/// <summary>
		/// Creates a logging extension when it is registered.
		/// </summary>
		public delegate T CreateExtensionDelegate<T>() where T : IExtension;

		#region Public methods

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void Debug( string format, params object[] args )
		{
			Write( Levels.DEBUG, format, args, null );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void Info( string format, params object[] args )
		{
			Write( Levels.INFO, format, args, null );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void Warn( string format, params object[] args )
		{
			Write( Levels.WARN, format, args, null );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void Warn( string message, Exception ex )
		{
			Write( Levels.WARN, message, null, ex );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void Error( string format, params object[] args )
		{
			Write( Levels.ERROR, format, args, null );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public static void Error( string message, Exception ex )
		{
			Write( Levels.ERROR, message, null, ex );
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Formats only when arguments are given, so a message without them may hold braces.
		/// Frame 2 is the caller of the public method that called this one.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		private static void Write( Levels level, string format, object[] args, Exception ex )
		{
			var type = new StackFrame( 2, false ).GetMethod().DeclaringType ?? typeof( Log );
			var message = args != null && args.Length > 0 ? String.Format( format, args ) : format;
			LogHelper.Message( type, level, message, ex );
		}

		#endregion
	}
}
