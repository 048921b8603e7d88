using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;
using System.Text.RegularExpressions;
using ALRITRA.Frameworks.Core.Collections;

namespace ALRITRA.Frameworks.Core
{
	/// <summary>
	/// Helper classes for String manipulation
	/// </summary>
	public static class StringHelper
	{
		/// <summary>
		/// Converts collection to a list of strings and concatenates them with a C#-style delimiter
		/// between elements.
		/// </summary>
		/// <typeparam name="T">Type of items</typeparam>
		/// <param name="separator">Separator to be placed between items</param>
		/// <param name="items">Collection of items (cannot be null)</param>
		/// <returns>All items converted to strings, concatenated with the given separator.</returns>
		public static string Join<T>( string separator, IEnumerable<T> items )
		{
			// Null items are allowed and become null array entries; String.Join writes them as
			// empty text, so ["a", null, "b"] with "," gives "a,,b".
			if ( items == null )
				throw new ArgumentNullException( "items" );
			// Each item is converted up front because String.Join(string, string[]) is the
			// overload available for any T.
			var sList = new List<string>();
			foreach ( var item in items )
				sList.Add( item != null ? item.ToString() : null );
			return String.Join( separator, sList.ToArray() );
		}
		/// <summary>
		/// Trims a string, passing null through.
		/// </summary>
		/// <param name="str">The string</param>
		/// <returns>The trimmed string</returns>
		public static string Trim( string str )
		{
			// Null passes through unchanged, so callers can chain this without a null check of
			// their own.
			if (str != null)
				return str.Trim();
			else return null;
		}
		/// <summary>
		/// Trims a string and replaces it with a
		/// default value if it is null or contains only whitespace.
		/// </summary>
		/// <param name="str">The string</param>
		/// <param name="defaultValue">Value to return if the string is null or blank</param>
		/// <returns>The trimmed string or a default value</returns>
		public static string Trim( string str, string defaultValue )
		{
			string trimmed = StringHelper.Trim( str );
			// A blank string trims to empty and is replaced too, so Trim("   ", "x") gives "x".
			return !String.IsNullOrEmpty( trimmed ) ? trimmed : defaultValue;
		}
		/// <summary>
		/// Splits and trims a string containing several delimited elements
		/// </summary>
		/// <param name="str">The string to split</param>
		/// <param name="separators">An optional list of separators (default is whitespace)</param>
		/// <returns>An array of trimmed, non-empty strings</returns>
		public static string[] SplitAndTrim( string str, params char[] separators )
		{
			var items = new List<string>();
			// Null or empty input yields an empty array, never null.
			if ( !String.IsNullOrEmpty( str ) )
			{
				// A null or empty separator array makes Split break on whitespace; entries made
				// only of spaces survive Split and are dropped after trimming.
				foreach ( var item in str.Split( separators, StringSplitOptions.RemoveEmptyEntries ) )
				{
					string trimmed = StringHelper.Trim( item );
					if ( !String.IsNullOrEmpty( trimmed ) )
						items.Add( trimmed );
				}
			}
			return items.ToArray();
		}
		/// <summary>
		/// Truncates a string to the max length without raising errors.
		/// </summary>
		/// <param name="str">The string (can be empty)</param>
		/// <param name="maxLength">Maximum length of returned string</param>
		/// <returns>The truncated string or empty string, or null</returns>
		public static string Truncate( string str, int maxLength )
		{
			if ( maxLength < 0 )
				throw new ArgumentOutOfRangeException( "maxLength" );
			// Null, empty and already-short strings come back as the same instance; maxLength 0
			// turns any non-empty string into "".
			return ( !String.IsNullOrEmpty( str ) && ( str.Length > maxLength ) ) ? str.Substring( 0, maxLength ) : str;
		}
		/// <summary>
		/// Replaces whitespace in a string.
		/// </summary>
		/// <param name="str">The string.</param>
		/// <param name="replacement">The string to replace whitespace with.</param>
		/// <returns>The string with each run of whitespace replaced.</returns>
		public static string ReplaceWhitespace( string str, string replacement )
		{
			if ( replacement == null )
				throw new ArgumentNullException( "replacement" );
			// Each run of whitespace becomes one replacement, so "a \t b" with "_" gives "a_b"; an
			// empty replacement removes whitespace entirely.
			return String.IsNullOrEmpty( str ) ? str : sReplaceWhitespaceRegex.Replace( str, replacement );
		}
		/// <summary>
		/// Truncates a string to the max length incorporating
		/// an ellipsis if necessary.
		/// </summary>
		/// <param name="str">The string (can be empty)</param>
		/// <param name="maxLength">Maximum length of returned string</param>
		/// <param name="ellipsis">The ellipsis (such as '...', '[cut]', etc.), can be empty</param>
		/// <returns>The truncated string or empty string, or null</returns>
		public static string Truncate( string str, int maxLength, string ellipsis )
		{
			if ( maxLength < 0 )
				throw new ArgumentOutOfRangeException( "maxLength" );
			if ( ellipsis == null )
				throw new ArgumentNullException( "ellipsis" );
			// The ellipsis is added only when something is actually cut, so a string that already
			// fits is never decorated.
			if ( String.IsNullOrEmpty( str ) || ( str.Length <= maxLength ) )
				return str;
			// When the ellipsis is as long as the limit, only its prefix is returned; e.g.
			// "abcdefgh", 6, "..." gives "abc...", while "abcdefgh", 2, "..." gives "..".
			return ( ellipsis.Length >= maxLength ) ? ellipsis.Substring( 0, maxLength ) : str.Substring( 0, maxLength - ellipsis.Length ) + ellipsis;
		}
		/// <summary>
		/// Adds a given prefix to all items in a given collection. 
		/// </summary>
		/// <param name="items">The items (cannot be null).</param>
		/// <param name="prefix">The prefix (cannot be null).</param>
		/// <returns>The prefixed strings as an array.</returns>
		public static string[] Prefix( IEnumerable<string> items, string prefix )
		{
			if ( items == null )
				throw new ArgumentNullException( "items" );
			if ( prefix == null )
				throw new ArgumentNullException( "prefix" );
			var list = new List<string>();
			foreach ( var item in items )
				list.Add( ( item != null ) ? prefix + item : null );
			return list.ToArray();
		}
		#region Packing and unpacking
		/// <summary>
		/// Packs a set of strings into a length-delimited string.
		/// </summary>
		/// <param name="items">An array of strings to pack.</param>
		/// <returns>The packed items as a single string.</returns>
		public static string Pack( params string[] items )
		{
			// Layout is one digit giving the width of every length field, then for each item its
			// zero-padded length followed by its text.
			if ( items == null )
				throw new ArgumentNullException( "items" );

			// Figure out the max length
			int maxLength = 0;
			foreach ( var item in items )
			{
				if ( item == null )
					throw new ArgumentException( "Null item", "items" );
				// Null items are rejected because the format has no way to tell a null from an
				// empty string.
				maxLength = Math.Max( maxLength, item.Length );
			}

			// Figure out the number of chars we need to represent
			// the length. Since we can use UTF-8, we can hold up
			// to 9 characters of length (numbers up to a billion)
			// which is plenty.
			int digits = maxLength > 0 ? (int)Math.Floor( Math.Log10( maxLength ) ) + 1 : 1;
			// The width is stored in one character, so it must stay a single decimal digit; e.g.
			// the longest item being 120 chars gives 3 digits, and ["ab","hello"] packs to "1" +
			// "2ab" + "5hello" with width 1.
			if ( digits > 9 )
				throw new ArgumentException( "Item too long", "items" );

			// Format used for all lengths
			string format = new string( '0', digits );
			StringBuilder sb = new StringBuilder();
			sb.Append( digits );
			foreach ( var item in items )
			{
				sb.Append( item.Length.ToString( format ) );
				sb.Append( item );
			}

			return sb.ToString();
		}
		/// <summary>
		/// Unpacks a set of length-delimited strings.
		/// </summary>
		/// <param name="packed">The string holding the packed data.</param>
		/// <returns>The unpacked strings.</returns>
		public static string[] Unpack( string packed )
		{
			// An empty string is rejected because it lacks even the leading width digit.
			if ( String.IsNullOrEmpty( packed ) )
				throw new ArgumentNullException( "packed" );
			try
			{

				int digits = int.Parse( packed[ 0 ].ToString() );
				var list = new List<string>();
				int index = 1;
				while ( index < packed.Length )
				{
					// A truncated length field or text makes Substring throw, which is rewrapped
					// below as ArgumentException.
					int len = int.Parse( packed.Substring( index, digits ) );
					list.Add( packed.Substring( index + digits, len ) );
					index += digits + len;
				}
				// The loop ends exactly at the end or throws inside Substring, so this check only
				// guards against an overshooting index.
				if ( index != packed.Length )
					throw new Exception( "Inconsistent packing" );
				return list.ToArray();
			}
			catch ( Exception ex )
			{
				// Every parse failure, including the one above, surfaces as ArgumentException with
				// the original as inner exception.
				throw new ArgumentException( "Invalid format", "packed", ex );
			}
		}
		#endregion

		/// <summary>
		/// Tries to parse a nullable long, which can be null.
		/// </summary>
		/// <param name="str">The string to parse (can be null).</param>
		/// <param name="value">The value</param>
		/// <returns><c>true</c> if the string is null, empty, or is parseable as a long.</returns>
		public static bool TryParseNullableLong( string str, out long? value )
		{
			value = null;
			// Null or empty counts as a successful parse of "no value", returning true with value
			// null.
			if ( String.IsNullOrEmpty( str ) )
				return true;
			long t;
			// Whitespace or an out-of-range number returns false while value remains null.
			if ( !long.TryParse( str, out t ) )
				return false;
			value = t;
			return true;
		}
		/// <summary>
		/// Takes a set of strings and appends a count to each set of duplicate items.
		/// </summary>
		/// <param name="items">The items.</param>
		/// <param name="formatStr">A format string for the duplicate strings. Receives two
		/// arguments: {0} is the item text; {1} is the duplicate index starting with 0.</param>
		/// <returns>The new items.</returns>
		public static List<string> Uniquify( IEnumerable<string> items, string formatStr )
		{
			if ( items == null )
				throw new ArgumentNullException( "items" );
			// An empty format string is rejected as well, because it would make every output item
			// "".
			if ( string.IsNullOrEmpty( formatStr ) )
				throw new ArgumentNullException( "formatStr" );
			var output = new List<string>();
			var counts = new Dictionary<string, int>();
			foreach ( var item in items )
			{
				int count;
				// A missing key leaves count at 0, so the first occurrence gets index 0; with
				// "{0}_{1}", ["a","a","b"] becomes ["a_0","a_1","b_0"].
				counts.TryGetValue( item, out count );
				output.Add( string.Format( formatStr, item, count ) );
				counts[ item ] = count + 1;
			}
			return output;
		}
		/// <summary>
		/// Reads a line without allocating any line buffers other than
		/// the string you keep.
		/// </summary>
		/// <param name="reader">The TextReader to read from.</param>
		/// <param name="maxLength">Maximum length of the line to accept (inclusive).</param>
		/// <param name="nextByte">A ref parameter holding the next byte to read (initially 
		/// set it to null to start from the beginning). Set to null when done.</param>
		/// <returns>The string or null if done.</returns>
		public static string ReadLine( TextReader reader, int maxLength, ref int? nextByte )
		{
			if ( reader == null )
				throw new ArgumentNullException( "reader" );
			// maxLength must be positive; longer lines are truncated to maxLength characters.
			if ( maxLength <= 0 )
				throw new ArgumentOutOfRangeException( "maxLength" );

			StringBuilder sb = null;

			// Start reading
			if ( !nextByte.HasValue )
				nextByte = reader.Read();
			while ( nextByte >= 0 )
			{
				if ( sb == null )
					sb = new StringBuilder();
				// Read returns UTF-16 chars despite the byte naming, so the cast keeps the full
				// character.
				char c = (char)nextByte.Value;
				if ( ( c == '\n' ) || ( c == '\r' ) )
				{
					// Peek first byte and drop it if needs be
					nextByte = null;
					// CR, LF and CRLF are each one line break; a character read after a lone CR is
					// kept in nextByte for the next call.
					if ( c == '\r' )
					{
						nextByte = reader.Read();
						if ( nextByte >= 0 && (char)nextByte == '\n' )
							nextByte = null;
					}
					break;
				}
				// Truncation stops here, and the rest of the line is returned by later calls as
				// further lines, starting with the character now held in nextByte.
				if ( sb.Length == maxLength )		//Drop rest of line
					break;
				sb.Append( c );
				nextByte = reader.Read();
			}

			// If null, we're done
			return ( sb == null ) ? null : sb.ToString();
		}

		/// <summary>
		/// Reverses a string, with sensitivity to text elements.
		/// </summary>
		/// <param name="str">The input string (can be null or empty).</param>
		/// <returns>The reversed string, or the input if empty.</returns>
		public static string Reverse( string str )
		{
			if ( String.IsNullOrEmpty( str ) )
				return str;
			var elements = new List<string>();
			// Text elements keep surrogate pairs and combining marks together, so reversal does
			// not split them into invalid sequences.
			TextElementEnumerator e = StringInfo.GetTextElementEnumerator( str );
			while ( e.MoveNext() )
				elements.Add( e.GetTextElement() );
			elements.Reverse();
			return String.Concat( elements.ToArray() );
		}
		/// <summary>
		/// Filters contents of a string to only contain a given set of characters.
		/// </summary>
		/// <param name="str">The input string (can be null).</param>
		/// <param name="allowed">The list of allowed characters.</param>
		/// <returns>The filtered string (can be null or empty).</returns>
		public static string Filter( string str, params char[] allowed )
		{
			if ( allowed == null )
				throw new ArgumentNullException( "allowed" );
			if ( string.IsNullOrEmpty( str ) )
				return str;
			// A set gives lookups that do not depend on the length of allowed; with an empty
			// allowed list the result is "".
			var setAllowed = new Set<char>();
			foreach ( char c in allowed )
				setAllowed.Put( c );
			var sb = new StringBuilder();
			foreach ( char c in str )
			{
				if ( setAllowed.Contains( c ) )
					sb.Append( c );
			}
			return sb.ToString();
		}
		/// <summary>
		/// Checks if a string contains any Unicode characters.
		/// </summary>
		/// <param name="str">The string to check.</param>
		/// <returns>True if there are Unicode characters (code higher than 127).</returns>
		public static bool ContainsUnicode( string str )
		{
			// Null input throws here, unlike most helpers in this class.
			return str.Any( c => c > 127 );
		}

		/// <summary>
		/// Converts an object to its string form for logging.
		/// </summary>
		/// <param name="obj">The object to convert.</param>
		/// <returns>The log string of the object.</returns>
		public static string ToLogString( object obj )
		{
			// Null obj throws NullReferenceException.
			return ( obj is ILoggable ) ? ( obj as ILoggable ).ToLogString() : obj.ToString();
		}

		/// <summary>
		/// Regex for use by ReplaceWhitespace.
		/// </summary>
		private static readonly Regex sReplaceWhitespaceRegex =
			new Regex( @"\s+", RegexOptions.CultureInvariant | RegexOptions.Compiled );
	}
}
