using System;
using System.Linq;
using System.Text;
using System.Xml;

namespace ALRITRA.Frameworks.Core.Xml
{
	/// <summary>
	/// Filters control characters and mismatched CDATA sections from XML text.
	/// </summary>
	/// <remarks>
	/// The numbers below show the UTF-16 code points (i.e., the number which
	/// is translated through the UTF-16 encoding). UTF-16 has extra
	/// ranges outside the code point space above 65535.
	/// </remarks>
	public class XmlScrubber
	{
		#region Event handling

		/// <summary>
		/// Event raised when a substitution occurs
		/// </summary>
		public event CharSubstitutedEventHandler CharSubstituted;
		/// <summary>
		/// Event type raised when a substitution occurs
		/// </summary>
		public delegate void CharSubstitutedEventHandler( object sender, int index, int original );
		/// <summary>
		/// Event raised when a substitution occurs
		/// </summary>
		public event CharRefSubstitutedEventHandler CharRefSubstituted;
		/// <summary>
		/// Event type raised when a substitution occurs
		/// </summary>
		public delegate void CharRefSubstitutedEventHandler( object sender, int index, string original );

		#endregion
		#region Accessors

		/// <summary>
		/// Gets or sets the text used to substitute out undesirable characters.
		/// </summary>
		public string CharSubstitute
		{
			get { return mCharSubstitute; }
			set
			{
				if ( value == null )
					throw new ArgumentNullException( "value" );
				mCharSubstitute = value;
			}
		}
		#endregion

		/// <summary>
		/// Scrubs invalid or undesirable characters from XML.
		/// </summary>
		/// <param name="xml">The input XML.</param>
		/// <returns>The scrubbed XML.</returns>
		public string ScrubInvalidChars( string xml )
		{
			// Null xml throws at xml.Length.
			var sb = new StringBuilder();
			int i = 0;
			while ( i < xml.Length )
			{
				// CDATA section?
				if ( IsNext( xml, i, cCDataOpen ) )
				{
					// CDATA content is copied untouched, including characters that would be
					// invalid elsewhere; an unclosed block throws instead of passing through.
					int pos = xml.IndexOf( cCDataClose, i + cCDataOpen.Length );
					if ( pos < 0 )
						throw new ApplicationException( String.Format( "CDATA block at index {0} is not closed", i ) );
					string cdata = xml.Substring( i, pos + cCDataClose.Length - i );
					sb.Append( cdata );
					i += cdata.Length;
				}
					// Character reference?
				else if ( IsNext( xml, i, cCharRefOpen ) )
				{
					// Only numeric references starting with "&#" are checked; named entities like
					// &amp; are copied as ordinary characters.
					int pos = xml.IndexOf( cCharRefClose, i + cCharRefOpen.Length );
					if ( pos < 0 )
						throw new ApplicationException( String.Format( "Character reference at index {0} is not closed", i ) );
					string charRef = xml.Substring( i, pos + cCharRefClose.Length - i );
					int value;
					try
					{
						string valueStr = charRef.Substring( cCharRefOpen.Length, charRef.Length - cCharRefClose.Length - cCharRefOpen.Length );
						// Only lowercase "x" is read as hex, so "&#X41;" reaches int.Parse, fails
						// and throws as malformed.
						value = valueStr.StartsWith( cCharRefHexPrefix ) ?
							Convert.ToInt32( valueStr.Substring( cCharRefHexPrefix.Length ), 16 ) :
							int.Parse( valueStr );
					}
					catch ( Exception ex )
					{
						throw new ApplicationException( String.Format( "Character reference at index {0} is malformed", i ), ex );
					}
					if ( IsValid( value ) )
						sb.Append( charRef );
					else
					{
						// The substitute replaces the whole reference, and the event reports the
						// starting index in the input, not the output.
						sb.Append( mCharSubstitute );
						if ( CharRefSubstituted != null )
							CharRefSubstituted( this, i, charRef );
					}
					i += charRef.Length;
				}
					// Surrogate pair (code point above 65535)
				else if ( char.IsSurrogatePair( xml, i ) )
				{
					// A valid pair stands for a code point from 0x10000 up, which is always
					// allowed, so it is copied without checking.
					sb.Append( xml, i, 2 );
					i += 2;
				}
					// Single character
				else
				{
					// A lone surrogate half lands here and fails IsValid because 0xD800-0xDFFF
					// lies outside every allowed range.
					char c = xml[ i ];
					if ( IsValid( c ) )
						sb.Append( c );
					else
					{
						sb.Append( mCharSubstitute );
						if ( CharSubstituted != null )
							CharSubstituted( this, i, c );
					}
					++i;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Tests if a string contains a substring beginning at a given index.
		/// </summary>
		/// <param name="str">The string.</param>
		/// <param name="index">The index.</param>
		/// <param name="substring">The substring.</param>
		/// <returns>True if the substring starts at the index, else False.</returns>
		private bool IsNext(string str, int index, string substring)
		{
			// Also guards against reading past the end when the prefix would overrun the string.
			if (str.Length < index + substring.Length)
				return false;
			for (int n = 0; n < substring.Length; ++n)
				if (str[index + n] != substring[n])
					return false;
			return true;
		}
		/// <summary>
		/// Tests if a character is valid XML according to W3C.
		/// </summary>
		/// <param name="value">The character to test.</param>
		/// <returns>True if valid, else False.</returns>
		private bool IsValid(int value)
		{
			switch ( value )
			{
				case 0x09:
				case 0x0A:
				case 0x0D:
					return true;
				default:
					// Ranges are those of the XML 1.0 Char production; 0xFFFE, 0xFFFF and the
					// surrogate block are excluded.
					return ( ( value >= 0x20 ) && ( value <= 0xD7FF ) ) ||
						( ( value >= 0xE000 ) && ( value <= 0xFFFD ) ) ||
						( ( value >= 0x10000 ) && ( value <= 0x10FFFF ) );
			}
		}

		/// <summary>
		/// Character substitution string.
		/// </summary>
		private string mCharSubstitute = "&#xFFFD;";
		/// <summary>
		/// Constant for character reference open text.
		/// </summary>
		private const string cCharRefOpen = "&#";
		/// <summary>
		/// Constant for character reference close text.
		/// </summary>
		private const string cCharRefClose = ";";
		/// <summary>
		/// Constants for character reference parsing.
		/// </summary>
		private const string cCharRefHexPrefix = "x";
		/// <summary>
		/// Constant for CData open text.
		/// </summary>
		private const string cCDataOpen = "<![CDATA[";
		/// <summary>
		/// Constant for CData close text.
		/// </summary>
		private const string cCDataClose = "]]>";
	}
}
