using System;

namespace ALRITRA.Frameworks.Core.UnitConversion {
	/// <summary>Converts an angle from decimal degrees to a variety of other formats.</summary>
	public class AngleConverter : AngleConverterBase, System.ICloneable {

		#region Public Constants

		/// <summary>Predefined formats supported by this class.</summary>
		public enum KnownFormats {
			/// <summary>Decimal degrees with one decimal place.</summary>
			DD_1,

			/// <summary>Decimal degrees and decimal arc minutes with no decimal places.</summary>
			DDM_0,
		}

		/// <summary>Parse errors returned by this class.</summary>
		/// <remarks>
		/// <para>
		/// The error codes returned may not include all possible occurrances.
		/// The member methods of this class remain free to change the exception thrown to
		/// one that is more appropriate.
		/// </para>
		/// </remarks>
		public enum ParseErrors {
			/// <summary>An exception other than <see cref="ParseException"/> has been thrown.</summary>
			NONE,
			///<summary>No specific error has been specified.</summary>
			UNSPECIFIED,
			/// <summary>The string was empty.</summary>
			EMPTY_STRING,
			/// <summary>The angle was out of bounds.</summary>
			OUT_OF_BOUNDS,
			/// <summary>The string contained unexpected text.</summary>
			UNEXPECTED_TEXT,
			/// <summary>The degrees were negative implying a double negative angle.</summary>
			NEGATIVE_DEGREES,
			/// <summary>The degrees were not specified correctly.</summary>
			BAD_DEGREES,
			/// <summary>The minutes were not specified correctly.</summary>
			BAD_MINUTES,
			/// <summary>The minutes were negative.</summary>
			NEGATIVE_MINUTES,
			/// <summary>The seconds were not specified correctly.</summary>
			BAD_SECONDS,
			/// <summary>The seconds were negative.</summary>
			NEGATIVE_SECONDS,
		}

		/// <summary>An exception thrown by this class when an error occurs parsing text.</summary>
		public class ParseException : System.ApplicationException {
			/// <summary>A code describing the error.</summary>
			public ParseErrors Error {
				get {return mError;}
			}

			/// <summary>Constructor.</summary>
			/// <param name="error">The error code.</param>
			public ParseException(ParseErrors error) : base(error.ToString()) {
				mError = error;
			}

			/// <summary>Constructor.</summary>
			/// <remarks>The error code in this instance is <c>UNSPECIFIED</c></remarks>
			public ParseException() : this(ParseErrors.UNSPECIFIED) {}

			#region Private Members

			private ParseErrors mError;

			#endregion
		}

		#endregion

		#region Public Constructors

		/// <summary>Initializes a new instance of the Converter class with <see cref="KnownFormats.DD_1"/>.</summary>
		public AngleConverter() : this(KnownFormats.DD_1) {}

		/// <summary>Initializes a new instance of the Converter class with the specified format.</summary>
		/// <param name="format"></param>
		public AngleConverter(KnownFormats format) {this.Init(format);}

		#endregion
		#region System.ICloneable implementation

		/// <summary>Creates a shallow copy.</summary>
		public object Clone() {return this.MemberwiseClone();}

		#endregion
		#region Public Properties

		/// <summary>The element format string to use with <c>String.Format</c>.</summary>
		/// <remarks>
		/// <para>
		/// The string recognized by this property is expected to contain four substituions,
		/// corresponding to sign, degrees, minutes and seconds.
		/// Not all substitions need to be present.
		/// For example, the <see cref="KnownFormats.DD_1">DD_1</see> format uses two substitutions - sign and degrees.
		/// </para>
		/// </remarks>
		public string ElementFormatStr {
			get {return mElementFormatStr;} set {mElementFormatStr = value;}
		}

		/// <summary>The sign format string to use with <c>String.Format</c>.</summary>
		/// <remarks>
		/// The string recognized by this property is expected to contain one substitution, corresponding
		/// to the sign.
		/// </remarks>
		public string SignFormatStr {
			get {return mSignFormatStr;} set {mSignFormatStr = value;}
		}

		#endregion
		#region Public Member Methods

		/// <summary>Assigns formatting properties based on the specified named format.</summary>
		/// <param name="format">One of the <see cref="KnownFormats"/> recognized by this class.</param>
		public void Init(KnownFormats format) {
			switch(format) {
				case KnownFormats.DD_1:
					this.mElementFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.AngleDdFmtStr;
					this.mSignFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.SignDefaultFmtStr;
					this.DegreesFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.DegreesFmtStr;
					this.MinutesFormatStr = null;
					this.Decimals = 1;
					this.ZeroPad = true;
					this.Terse = false;
					break;
				case KnownFormats.DDM_0:
					this.mElementFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.AngleDdmFmtStr;
					this.mSignFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.SignDefaultFmtStr;
					this.DegreesFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.DegreesFmtStr;
					this.MinutesFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.ArcMinutesFmtStr;
					this.Decimals = 0;
					this.ZeroPad = true;
					this.Terse = false;
					break;
				default:
					throw new System.ArgumentException("Unsupported format", "format");
			}
		}

		/// <summary>Formats the angle.</summary>
		/// <param name="degrees">The angle in decimal degrees.</param>
		/// <returns>The string representation of the angle.</returns>
		public string ToString(double degrees) {
			string degStr, minStr, secStr;
			// The sign is applied separately through SignFormatStr, since Format always writes the
			// degrees unsigned.
			Format(degrees, 3, false, out degStr, out minStr, out secStr);
			string elementFormatStr = string.Format(
				this.mElementFormatStr,
				string.Format(this.mSignFormatStr, (degrees < 0 ? -1 : 1)),
				degStr, minStr, secStr
			);
			// Runs of whitespace left by empty substitutions collapse to a single space.
			return StringHelper.ReplaceWhitespace(elementFormatStr, " ").Trim();
		}

		/// <summary>
		/// Extracts the next double value from the specifed string at the next occurance of any of the specified delimiters.
		/// </summary>
		/// <remarks>The specified string is truncated appropriately by this method.</remarks>
		/// <param name="str">The string to evaluate. Truncated by this method.</param>
		/// <param name="delims">The sequence of delimiters.</param>
		/// <param name="result">Out: the extracted double value.</param>
		/// <param name="required">If <c>true</c> must find a double or throw an error.</param>
		/// <returns><c>true</c> if a double was extracted, <c>false</c> otherwise.</returns>
		private static bool ExtractDouble(
			ref string str, char[] delims, out double result, bool required
		) {
			// The text before the first delimiter is parsed and the delimiter is consumed. A
			// leading delimiter yields no value. With no delimiter at all, the whole remainder is
			// parsed.
			int delimPos = str.IndexOfAny(delims);
			if(delimPos > 0) {
				result = double.Parse(str.Substring(0, delimPos));
				str = str.Substring(delimPos + 1).Trim();
				return true;
			} else if(delimPos == 0) {
				if(required) {throw new ParseException();}
				result = 0;
				str = str.Substring(1).Trim();
				return false;
			} else {
				try { // To parse the whole thing as a double
					result = double.Parse(str);
					str = string.Empty;
					return true;
				} catch(System.Exception /* ignore */) {
					// When the value is not required, unparsable text is left in str so the caller
					// can detect leftover text.
					if(required) {throw;}
					result = 0;
					return false;
				}
			}
		}

		/// <summary>
		/// Extracts the next double value from the specifed string at the next occurance of any of the delimiters
		/// <c>'\t', ' ', '°', 'o', 'd'</c>
		/// </summary>
		/// <remarks>The specified string is truncated appropriately by this method.</remarks>
		/// <param name="str">The string to evaluate. Truncated by this method.</param>
		/// <param name="negHStrs">A collection of strings to interpret as Negative Hints.</param>
		/// <param name="posHStrs">A collection of strings to interpret as Positive Hints.</param>
		/// <param name="defaultSign">The default sign to use if not specified.</param>
		/// <returns>The angle in decimal degrees.</returns>
		public static double ExtractDegrees(
			ref string str, System.Collections.Generic.IEnumerable<string> negHStrs,
			System.Collections.Generic.IEnumerable<string> posHStrs, int defaultSign
		) {
			if(string.IsNullOrEmpty(str)) {throw new System.ArgumentNullException("str");}
			if(negHStrs == null) {throw new System.ArgumentNullException("negHStrs");}
			if(posHStrs == null) {throw new System.ArgumentNullException("posHStrs");}
			double degrees = 0;
			double minutes = 0;
			double seconds = 0;
			string negHStr = string.Empty;
			string posHStr = string.Empty;
			int negHPos = -1, posHPos = -1;
			// This angle's text ends, once a digit is seen, at a comma not followed by a digit, before
			// a sign (written before its number) or after a hemisphere hint (written after it); the
			// rest goes back to str, so each number takes only its own sign or hemisphere.
			int end = str.Length;
			for(int i = 0, digits = 0; i < str.Length && end == str.Length; i++) {
				if(char.IsDigit(str[i])) {digits++; continue;}
				if(digits == 0) {continue;}
				if((str[i] == ',') && ((i + 1 == str.Length) || !char.IsDigit(str[i + 1]))) {end = i; break;}
				foreach(string h in System.Linq.Enumerable.Concat(negHStrs, posHStrs)) {
					if((h.Length == 0) || (string.Compare(str, i, h, 0, h.Length, System.StringComparison.CurrentCultureIgnoreCase) != 0)) {continue;}
					end = ((h == "-") || (h == "+")) ? i : i + h.Length;
					break;
				}
			}
			string rest = str.Substring(end).Trim().TrimStart(',');
			str = str.Substring(0, end);
			// Only one hemisphere hint may appear. A second match of any hint, including another
			// negative one, raises UNEXPECTED_TEXT.
			foreach(string hNeg in negHStrs) {
				int pos = str.IndexOf(hNeg, 0, System.StringComparison.CurrentCultureIgnoreCase);
				if(pos < 0) {continue;}
				if((negHPos >= 0) || (posHPos >= 0)) {// Can't mix and match N/S/E/W
					throw new ParseException(ParseErrors.UNEXPECTED_TEXT);
				}
				negHStr = hNeg;
				negHPos = pos;
			}
			foreach(string hPos in posHStrs) {
				int pos = str.IndexOf(hPos, 0, System.StringComparison.CurrentCultureIgnoreCase);
				if(pos < 0) {continue;}
				if((negHPos >= 0) || (posHPos >= 0)) {// Can't mix and match N/S/E/W
					throw new ParseException(ParseErrors.UNEXPECTED_TEXT);
				}
				posHStr = hPos;
				posHPos = pos;
			}
			// The hint is replaced with a space rather than removed, so it still separates the
			// numbers around it.
			if(negHPos >= 0) {
				str = str.Substring(0, negHPos) + " " + str.Substring(negHPos + negHStr.Length, str.Length - negHPos - negHStr.Length);
			}
			if(posHPos >= 0) {
				str = str.Substring(0, posHPos) + " " + str.Substring(posHPos + posHStr.Length, str.Length - posHPos - posHStr.Length);
			}
			str = str.Trim();
			bool minus = str.StartsWith("-");
			try {ExtractDouble(ref str, new char[]{'\t', ' ', '°', 'o', 'd'}, out degrees, false);}
			catch {throw new ParseException(ParseErrors.BAD_DEGREES);}
			// A hint already gives the sign, so a negative number alongside it would be a double
			// negative.
			if(((negHPos >= 0) || (posHPos >= 0)) && (degrees < 0.0)) {
				throw new ParseException(ParseErrors.NEGATIVE_DEGREES);
			}
			try {ExtractDouble(ref str, new char[]{'\t', ' ', '\'', '′', '’'}, out minutes, false);}
			catch {throw new ParseException(ParseErrors.BAD_MINUTES);}
			if(minutes < 0.0) {throw new ParseException(ParseErrors.NEGATIVE_MINUTES);}
			try {ExtractDouble(ref str, new char[]{'\t', ' ', '"', '″', '”'}, out seconds, false);}
			catch {throw new ParseException(ParseErrors.BAD_SECONDS);}
			if(seconds < 0.0) {throw new ParseException(ParseErrors.NEGATIVE_SECONDS);}
			int sign = 1;
			// A negative number or negative hint makes the result negative. Otherwise defaultSign
			// applies unless a positive hint is present. The magnitude is taken from Math.Abs of
			// the degrees.
			if(minus || (negHPos >= 0) || ((defaultSign < 0) && (posHPos < 0))) {sign = -1;}
			str = (str + " " + rest).Trim();
			return MathHelper.DmsToDegrees(sign, Math.Abs(degrees), minutes, seconds);
		}

		/// <summary>
		/// Parses a whole string with no hemisphere hints. Anything left after degrees, minutes and
		/// seconds is rejected, so "12 30 15 x" fails with UNEXPECTED_TEXT.
		/// </summary>
		public static double Parse(string str) {
			if(str == null) {throw new ArgumentNullException("str");}
			str = str.Trim();
			if(str.Length == 0) {throw new ParseException(ParseErrors.EMPTY_STRING);}
			double result;
			try {
				result = ExtractDegrees(ref str, new string[0], new string[0], 1);
			} catch(AngleConverter.ParseException) {
				throw;
			} catch(System.Exception) {
				throw new ParseException();
			}
			if(str.Length != 0) {throw new ParseException(ParseErrors.UNEXPECTED_TEXT);}
			return result;
		}

		#endregion

		#region Private Members

		private string mElementFormatStr;
		private string mSignFormatStr;

		#endregion
	}
}
