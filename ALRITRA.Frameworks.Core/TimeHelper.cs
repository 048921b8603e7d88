using System;
using System.Globalization;

namespace ALRITRA.Frameworks.Core
{
	/// <summary>
	/// Simple date and timespan utility functions.
	/// </summary>
	public static class TimeHelper
	{
		/// <summary>
		/// Minimum DateTime value, marked as UTC.
		/// </summary>
		public static readonly DateTime MinDateTimeUtc = DateTime.SpecifyKind( DateTime.MinValue, DateTimeKind.Utc );
		/// <summary>
		/// Maximum DateTime value, marked as UTC.
		/// </summary>
		public static readonly DateTime MaxDateTimeUtc = DateTime.SpecifyKind( DateTime.MaxValue, DateTimeKind.Utc );

		/// <summary>
		/// Gets the minimum of two times.
		/// </summary>
		/// <param name="a">Input time a.</param>
		/// <param name="b">Input time b.</param>
		/// <returns>The lesser of two frames.</returns>
		public static DateTime Min( DateTime a, DateTime b )
		{
			// DateTime comparison uses Ticks only and ignores Kind, so mixing UTC and local values
			// gives meaningless results.
			return ( a < b ) ? a : b;
		}
		/// <summary>
		/// Gets the maximum of two times.
		/// </summary>
		/// <param name="a">Input time a.</param>
		/// <param name="b">Input time b.</param>
		/// <returns>The greater of two frames.</returns>
		public static DateTime Max( DateTime a, DateTime b )
		{
			return ( a > b ) ? a : b;
		}

		/// <summary>
		/// Gets the minimum of two timespans.
		/// </summary>
		/// <param name="a">Input timespan a.</param>
		/// <param name="b">Input timespan b.</param>
		/// <returns>The lesser of two timespans</returns>
		public static TimeSpan Min( TimeSpan a, TimeSpan b )
		{
			return ( a < b ) ? a : b;
		}
		/// <summary>
		/// Gets the maximum of two timespans.
		/// </summary>
		/// <param name="a">Input timespan a.</param>
		/// <param name="b">Input timespan b.</param>
		/// <returns>The greater of two timespans</returns>
		public static TimeSpan Max( TimeSpan a, TimeSpan b )
		{
			return ( a > b ) ? a : b;
		}
		/// <summary>
		/// Clamps a time within a given range.
		/// </summary>
		/// <param name="a">The time</param>
		/// <param name="min">The minimum</param>
		/// <param name="max">The maximum</param>
		/// <returns>The time clamped within the given range</returns>
		public static DateTime Clamp( DateTime a, DateTime min, DateTime max )
		{
			if ( min > max )
				throw new ArgumentOutOfRangeException( "max" );
			// Bounds are inclusive; min equal to max returns that value for any input.
			return ( a < min ) ? min : ( ( a > max ) ? max : a );
		}
		/// <summary>
		/// Clamps a timespan within a given range.
		/// </summary>
		/// <param name="a">The timespan</param>
		/// <param name="min">The minimum</param>
		/// <param name="max">The maximum</param>
		/// <returns>The timespan clamped within the given range</returns>
		public static TimeSpan Clamp( TimeSpan a, TimeSpan min, TimeSpan max )
		{
			if ( min > max )
				throw new ArgumentOutOfRangeException( "max" );
			return ( a < min ) ? min : ( ( a > max ) ? max : a );
		}
		/// <summary>
		/// Checks to see if two frames intersect.
		/// </summary>
		/// <param name="a0">The first frame start time.</param>
		/// <param name="a1">The first frame end time, inclusive.</param>
		/// <param name="b0">The second frame start time.</param>
		/// <param name="b1">The second frame end time, inclusive.</param>
		/// <returns>True if the frames intersect, else false.</returns>
		public static bool Intersects( DateTime a0, DateTime a1, DateTime b0, DateTime b1 )
		{
			// Inclusive ends, so ranges that only touch at one instant count as intersecting; Kind
			// is ignored since only Ticks are compared.
			return ( Math.Max( a0.Ticks, b0.Ticks ) <= Math.Min( a1.Ticks, b1.Ticks ) );
		}

		#region Parsing to UTC

		/// <summary>
		/// Attempts to parse a string as any date into UTC.
		/// </summary>
		/// <param name="s">The string to parse.</param>
		/// <param name="provider">Culture info provider.</param>
		/// <returns>The parsed time, in UTC. </returns>
		/// <exception cref="FormatException">If the string is not parseable as a date.</exception>
		public static DateTime ParseToUtc(string s, IFormatProvider provider)
		{
			// AssumeUniversal treats strings without an offset as UTC, and AdjustToUniversal
			// converts any offset given, so the result always has Kind Utc.
			return DateTime.Parse(
				s,
				provider,
				DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal );
		}
		/// <summary>
		/// Attempts to parse a string as a specific date format into UTC.
		/// </summary>
		/// <param name="s">The string to parse.</param>
		/// <param name="format">The specific date format to use when parsing.</param>
		/// <param name="provider">Culture info provider.</param>
		/// <returns>The parsed time, in UTC. </returns>
		/// <exception cref="FormatException">If the string doesn't match the given format.</exception>
		public static DateTime ParseToUtcExact(string s, string format, IFormatProvider provider)
		{
			// Only this overload falls back to the invariant culture when provider is null; the
			// others pass null on, which means the current culture.
			return DateTime.ParseExact(
				s,
				format,
				provider ?? CultureInfo.InvariantCulture,
				DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal );
		}
		/// <summary>
		/// Attempts to parse a string as a specific date format into UTC.
		/// </summary>
		/// <param name="s">The string to parse.</param>
		/// <param name="formats">An array of date formats to use when parsing.</param>
		/// <param name="provider">Culture info provider.</param>
		/// <returns>The parsed time, in UTC. </returns>
		/// <exception cref="FormatException">If the string doesn't match the the given formats.</exception>
		public static DateTime ParseToUtcExact(string s, string[] formats, IFormatProvider provider)
		{
			return DateTime.ParseExact(
				s,
				formats,
				provider,
				DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal );
		}
		/// <summary>
		/// Attempts to parse a string as any date into UTC.
		/// </summary>
		/// <param name="s">The string to parse.</param>
		/// <param name="provider">Culture info provider.</param>
		/// <param name="resultUtc">(Out) The parsed time, in UTC. </param>
		/// <returns>True if succeeded parsing, else false. No exceptions are thrown.</returns>
		public static bool TryParseToUtc(string s, IFormatProvider provider, out DateTime resultUtc)
		{
			return DateTime.TryParse(
				s,
				provider,
				DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal,
				out resultUtc );
		}
		/// <summary>
		/// Attempts to parse a string as a specific date format into UTC.
		/// </summary>
		/// <param name="s">The string to parse.</param>
		/// <param name="format">The specific date format to use when parsing.</param>
		/// <param name="provider">Culture info provider.</param>
		/// <param name="resultUtc">(Out) The parsed time, in UTC. </param>
		/// <returns>True if succeeded parsing, else false. No exceptions are thrown.</returns>
		public static bool TryParseToUtcExact(string s, string format, IFormatProvider provider, out DateTime resultUtc)
		{
			return DateTime.TryParseExact(
				s,
				format,
				provider,
				DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal,
				out resultUtc );
		}
		/// <summary>
		/// Attempts to parse a string as a specific date format into UTC.
		/// </summary>
		/// <param name="s">The string to parse.</param>
		/// <param name="formats">An array of date formats to use when parsing.</param>
		/// <param name="provider">Culture info provider.</param>
		/// <param name="resultUtc">(Out) The parsed time, in UTC. </param>
		/// <returns>True if succeeded parsing, else false. No exceptions are thrown.</returns>
		public static bool TryParseToUtcExact(string s, string[] formats, IFormatProvider provider, out DateTime resultUtc)
		{
			return DateTime.TryParseExact(
				s,
				formats,
				provider,
				DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal,
				out resultUtc );
		}
		#endregion
		#region Roundtripping - (un)converting time to and from strings

		/// <summary>
		/// Converts a nullable date to a string using the Round-Trip convention.
		/// </summary>
		/// <param name="dt">The date</param>
		/// <returns>Round-trip string form</returns>
		public static string RoundTrip( DateTime? dt )
		{
			// The "O" format keeps Kind and full tick precision, so RoundTrip(string) restores the
			// same value.
			return dt.HasValue ? dt.Value.ToString( "O" ) : null;
		}
		/// <summary>
		/// Converts a string to a DateTime using the Round-Trip convention.
		/// </summary>
		/// <param name="s">The string form</param>
		/// <returns>Date</returns>
		public static DateTime? RoundTrip( string s )
		{
			// RoundtripKind restores the Kind recorded in the string: "Z" gives Utc, an offset
			// gives Local, and no suffix gives Unspecified.
			return ( s != null ) ? DateTime.Parse( s, null, DateTimeStyles.RoundtripKind ) : (DateTime?)null;
		}
		#endregion

		/// <summary>
		/// Returns true if a test time falls within an inclusive range.
		/// </summary>
		/// <param name="value">The first time.</param>
		/// <param name="min">The minimum time.</param>
		/// <param name="max">The maximum time.</param>
		/// <returns>True if first time falls between the second and third inclusive.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">If there is a mismatch in 
		/// kinds between the arguments, or if max is earlier than min.</exception>
		public static bool IsBetweenInclusive( DateTime value, DateTime min, DateTime max )
		{
			if ( min > max )
				throw new ArgumentOutOfRangeException( "max" );
			// Kinds must match because DateTime comparison ignores Kind and would compare UTC
			// against local ticks as raw numbers.
			if ( ( value.Kind != min.Kind ) || ( value.Kind != max.Kind ) )
				throw new ArgumentException( "value, max and min must all be of the same Kind" );
			return ( value >= min ) && ( value <= max );
		}
		/// <summary>
		/// Returns true if a test time falls within an inclusive range.
		/// </summary>
		/// <param name="value">The first time.</param>
		/// <param name="min">The minimum time.</param>
		/// <param name="max">The maximum time.</param>
		/// <returns>True if first time falls between the second and third inclusive.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">If max is earlier than min.</exception>
		public static bool IsBetweenInclusive( TimeSpan value, TimeSpan min, TimeSpan max )
		{
			if ( min > max )
				throw new ArgumentOutOfRangeException( "max" );
			return ( value >= min ) && ( value <= max );
		}
		/// <summary>
		/// Converts a timespan to hours, minutes and seconds.
		/// </summary>
		/// <param name="value">The input timespan.</param>
		/// <param name="decimals">Precision of rounding for the seconds value.</param>
		/// <param name="h">(out) The number of hours.</param>
		/// <param name="m">(out) The number of minutes.</param>
		/// <param name="s">(out) The remainder seconds.</param>
		public static void TimeSpanToHms( TimeSpan value, int decimals, out int h, out int m, out double s )
		{
			// Hours, minutes and seconds all carry the sign, as TimeSpan's own parts do, so -90 s
			// gives h=0, m=-1, s=-30.
			int sign = ( value.TotalSeconds < 0 ) ? -1 : +1;
			// Rounding happens before the split, so 59.996 s with 2 decimals becomes 60.00 and
			// comes out as m=1, s=0.
			s = Math.Round( Math.Abs( value.TotalSeconds ), decimals );
			m = (int)s / 60;
			h = ( m / 60 ) * sign;
			s = ( s - ( m * 60 ) ) * sign;
			m = ( m % 60 ) * sign;
		}

		/// <summary>
		/// The POSIX epoch.
		/// </summary>
		private static readonly DateTime cPosixEpoch = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );
		/// <summary>
		/// Converts a time value to a POSIX timespan.
		/// </summary>
		/// <param name="value">The time</param>
		/// <returns>The timespan since the POSIX epoch.</returns>
		public static TimeSpan DateTimeToPosix( DateTime value )
		{
			// Value is subtracted by ticks without regard to its Kind, so a local time gives an
			// offset that is off by the UTC difference.
			return value - cPosixEpoch;
		}
		/// <summary>
		/// Converts a POSIX timespan to a time value
		/// </summary>
		/// <param name="value">The timespan</param>
		/// <returns>The time at the given offset from the POSIX epoch.</returns>
		public static DateTime PosixToDateTime( TimeSpan value )
		{
			// The result has Kind Utc because the epoch does.
			return cPosixEpoch + value;
		}
	}
}
