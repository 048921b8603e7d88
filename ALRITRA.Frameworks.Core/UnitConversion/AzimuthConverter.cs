using System;
using System.Text.RegularExpressions;

using ALRITRA.Frameworks.Core.Magnetism;

namespace ALRITRA.Frameworks.Core.UnitConversion {
	/// <summary>Converts an azimuth from decimal degrees to a variety of other formats.</summary>
	public class AzimuthConverter : AngleConverterBase, System.ICloneable {

		#region Public Constants

		/// <summary>Predefined formats supported by this class.</summary>
		public enum KnownFormats {
			/// <summary>Decimal degrees with one decimal place.</summary>
			DD_1,

			/// <summary>Decimal degrees, expressed with 'deg' sign, with one decimal place.</summary>
			DDA_1,

			/// <summary>Decimal degrees and decimal arc minutes with no decimal places.</summary>
			DDM_0,

		}

		/// <summary>Reference frames supported by this class.</summary>
		public enum ReferenceFrames { TRUE, MAGNETIC }

		#endregion

		#region Public Constructors

		/// <summary>Initializes a new instance of the Converter class with <see cref="KnownFormats.DD_1"/>.</summary>
		public AzimuthConverter() : this(KnownFormats.DD_1, false, ReferenceFrames.TRUE) {}

		/// <summary>Initializes a new instance of the Converter class with the specified reference frame.</summary>
		/// <param name="format">One of the <see cref="KnownFormats"/> recognized by this class.</param>
		/// <param name="northIs360">Whether or not to express <c>0</c> as <c>360</c>, <c>N 0°</c> as <c>N 360°</c>.</param>
		/// <param name="outReferenceFrame">One of the <see cref="ReferenceFrames"/> recognized by this class.</param>
		public AzimuthConverter(
			AzimuthConverter.KnownFormats format, bool northIs360, ReferenceFrames outReferenceFrame
		) {
			this.Init(format, northIs360, outReferenceFrame);
		}

		#endregion
		#region System.ICloneable implementation

		/// <summary>Creates a shallow copy.</summary>
		public object Clone() {return this.MemberwiseClone();}

		#endregion
		#region Public Properties

		/// <summary>The element format string to use with <c>String.Format</c>.</summary>
		/// <remarks>
		/// <para>
		/// The string recognized by this property is expected to contain five substituions,
		/// corresponding to sign, degrees, minutes and seconds, and reference frame (magnetic or true).
		/// Not all substitions need to be present.
		/// For example, the <see cref="KnownFormats.DD_1">DD_1</see> format uses three substitutions -
		/// sign, degrees, and reference frame.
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

		/// <summary>The reference frame format string to use with <c>String.Format</c>.</summary>
		public string ReferenceFrameStr {
			get {return mReferenceFrameStr;} set {mReferenceFrameStr = value;}
		}

		/// <summary>Whether or not to express <c>0</c> as <c>360</c>, <c>N 0°</c> as <c>N 360°</c>.</summary>
		public bool NorthIs360 {
			get {return mNorthIs360;} set {mNorthIs360 = value;}
		}

		#endregion
		#region Public Member Methods

		/// <summary>Formats the specified azimuth reference frame.</summary>
		/// <param name="degrees">The azimuth in decimal degrees.</param>
		/// <param name="position84">Input unit 84 WGS lat/lon position needed to calculate declination.</param>
		/// <param name="altitudeM84">Input unit footprint height in meters at 84 WGS position.</param>
		/// <param name="timeUtc">Input unit time in UTC needed to calculate declination.</param>
		/// <param name="inReferenceFrame">One of the <see cref="ReferenceFrames"/> recognized by this class.</param>
		/// <returns>The string representation in the reference frame of this instance.</returns>
		public string ToString(
			double degrees, ALRITRA.Frameworks.Core.Geometry.IGeoPoint2d position84, double altitudeM84,
			DateTime timeUtc, ReferenceFrames inReferenceFrame
		) {
			return ToString(Convert(degrees, position84, altitudeM84, timeUtc, inReferenceFrame));
		}

		/// <summary>Formats the specified azimuth assuming this instance's reference frame.</summary>
		/// <param name="degrees">The azimuth in decimal degrees.</param>
		/// <returns>The string representation in the reference frame of this instance.</returns>
		public string ToString(double degrees) {
			// Normalizing first keeps the azimuth in range before the sign and 360 handling in
			// Format.
			degrees = MathHelper.NormalizeAngle(degrees);
			string degStr, minStr, secStr;
			Format(degrees, 3, this.mNorthIs360, out degStr, out minStr, out secStr);
			string elementFormatStr = string.Format(
				this.mElementFormatStr,
				string.Format(this.mSignFormatStr, (degrees < 0 ? -1 : 1)),
				degStr, minStr, secStr, this.mReferenceFrameStr
			);
			return StringHelper.ReplaceWhitespace(elementFormatStr, " ").Trim();
		}

		/// <summary>The reference frame of <see cref="ToString"/>; setting it sets its label too.</summary>
		public ReferenceFrames OutReferenceFrame {
			get {return mOutReferenceFrame;}
			set {
				switch(value) {
					case ReferenceFrames.MAGNETIC:
						this.mReferenceFrameStr = ALRITRA.Frameworks.Core.Properties.Resources.AzimuthMStr;
						break;
					case ReferenceFrames.TRUE:
						this.mReferenceFrameStr = ALRITRA.Frameworks.Core.Properties.Resources.AzimuthTStr;
						break;
					default:
						throw new ArgumentException("Unsupported reference frame", "value");
				}
				mOutReferenceFrame = value;
			}
		}

		/// <returns>The specified azimuth converted to this instance's reference frame.</returns>
		/// <param name="position84">Input unit 84 WGS lat/lon position needed to calculate declination.</param>
		/// <param name="altitudeM84">Input unit footprint height in meters at 84 WGS position.</param>
		/// <param name="dateTimeUtc">Input unit time in UTC needed to calculate declination.</param>
		/// <param name="inReferenceFrame">One of the <see cref="ReferenceFrames"/> recognized by this class.</param>
		public double Convert(
			double degrees, ALRITRA.Frameworks.Core.Geometry.IGeoPoint2d position84, double altitudeM84,
			DateTime dateTimeUtc, ReferenceFrames inReferenceFrame
		) {
			return Convert(degrees, position84, altitudeM84, dateTimeUtc, inReferenceFrame, mOutReferenceFrame);
		}

		/// <returns>
		/// The specified azimuth converted from the specified input reference frame to the specified output
		/// reference frame.
		/// </returns>
		/// <param name="degrees">Input unit.</param>
		/// <param name="position84">Input unit 84 WGS lat/lon position needed to calculate declination.</param>
		/// <param name="altitudeM84">Input unit footprint height in meters at 84 WGS position.</param>
		/// <param name="dateTimeUtc">Input unit time in UTC needed to calculate declination.</param>
		/// <param name="inReferenceFrame">Input unit reference frame.</param>
		/// <param name="outReferenceFrame">Return unit reference frame.</param>
		public static double Convert(
			double degrees, ALRITRA.Frameworks.Core.Geometry.IGeoPoint2d position84, double altitudeM84, DateTime dateTimeUtc,
			ReferenceFrames inReferenceFrame, ReferenceFrames outReferenceFrame
		) {
			// Even with matching frames, the result is still normalized. No declination is
			// computed in that case.
			if(inReferenceFrame == outReferenceFrame) {
				return MathHelper.NormalizeAngle(degrees);
			}

			// NaN marks declination as not yet computed, so the model is queried at most once per
			// call.
			double declination = double.NaN;

			// 1. Normalize against true north
			double inTval;
			switch(inReferenceFrame) {
				case ReferenceFrames.TRUE:
					inTval = degrees;
					break;
				case ReferenceFrames.MAGNETIC:
					if(double.IsNaN(declination)) {
						declination = MagneticModel.CalcDeclination(position84, altitudeM84, dateTimeUtc);
					}
					// Declination is added to convert from magnetic to true, and subtracted to
					// convert back to magnetic.
					inTval = degrees + declination;
					break;
				default:
					throw new ArgumentException("Unsupported reference frame", "inReferenceFrame");
			}

			// 2. Convert from normalized true north to specified reference frame
			switch(outReferenceFrame) {
				case ReferenceFrames.TRUE:
					return MathHelper.NormalizeAngle(inTval);
				case ReferenceFrames.MAGNETIC:
					if(double.IsNaN(declination)) {
						declination = MagneticModel.CalcDeclination(position84, altitudeM84, dateTimeUtc);
					}
					return MathHelper.NormalizeAngle(inTval - declination);
				default:
					throw new ArgumentException("Unsupported reference frame", "outReferenceFrame");
			}
		}

		/// <summary>
		/// Gets the declination for this instance's reference frame to use in
		/// converting between this instance's reference frame and a reference frame representing
		/// true north. Returns <c>0</c> if this instance's reference frame is not magnetic.
		/// </summary>
		/// <param name="position84">Input unit 84 WGS lat/lon position needed to calculate declination.</param>
		/// <param name="altitudeM84">Input unit footprint height in meters at 84 WGS position.</param>
		/// <param name="dateTimeUtc">Input unit time in UTC needed to calculate declination.</param>
		public double GetDeclination(
			ALRITRA.Frameworks.Core.Geometry.GeoPoint2d position84, int altitudeM84, DateTime dateTimeUtc
		) {
			// Unlike Convert, this overload takes a GeoPoint2d and an integer altitude.
			return (mOutReferenceFrame == ReferenceFrames.MAGNETIC) ?
				MagneticModel.CalcDeclination(position84, altitudeM84, dateTimeUtc) : 0;
		}

		/// <remarks>
		/// Interprets <paramref name="str"/> as a azimuth with ReferenceFrames based on
		/// <see cref="OutReferenceFrame"/>.
		/// That is, if there's a <c>M</c> in the <see cref="mReferenceFrameStr"/>, magnetic
		/// will be assumed, otherwise true.
		/// </remarks>
		/// <param name="str">Input unit azimith string to parse.</param>
		/// <param name="wgs84P">Input unit 84 WGS lat/lon position needed to calculate declination.</param>
		/// <param name="wgs84HeightM">Input unit footprint height in meters at 84 WGS position.</param>
		/// <param name="utcTime">Input unit time in UTC needed to calculate declination.</param>
		public double Parse(
			string str, ALRITRA.Frameworks.Core.Geometry.IGeoPoint2d wgs84P, double wgs84HeightM, DateTime utcTime
		) {
			return Parse(str, wgs84P, wgs84HeightM, utcTime, mOutReferenceFrame);
		}

		/// <remarks>
		/// Interprets <paramref name="str"/> as a azimuth with ReferenceFrames based on
		/// <see cref="OutReferenceFrame"/>.
		/// That is, if there's a <c>M</c> in the <see cref="mReferenceFrameStr"/>, magnetic
		/// will be assumed, otherwise true.
		/// </remarks>
		/// <param name="str">Input unit azimuth string to parse.</param>
		/// <param name="wgs84P">Input unit 84 WGS lat/lon position needed to calculate declination.</param>
		/// <param name="wgs84HeightM">Input unit footprint height in meters at 84 WGS position.</param>
		/// <param name="utcTime">Input unit time in UTC needed to calculate declination.</param>
		/// <param name="defaultReferenceFrame">Default ReferenceFrames to assume if none indicated in <paramref name="str"/></param>
		public static double Parse(
			string str, ALRITRA.Frameworks.Core.Geometry.IGeoPoint2d wgs84P, double wgs84HeightM, DateTime utcTime,
			ReferenceFrames defaultReferenceFrame
		) {
			if(str == null) {throw new ArgumentNullException("str");}
			try {
				str = str.Trim();
				// An explicit true marker is checked first, then a magnetic marker. Only the text
				// matched by the regex is parsed. The result is always returned relative to true
				// north.
				Match m = sTMatcher.Match(str);
				if(m.Success) {
					return MathHelper.NormalizeAngle(AngleConverter.Parse(m.Value));
				}
				m = sMMatcher.Match(str);
				if(m.Success) {
					return Convert(
						AngleConverter.Parse(m.Value), wgs84P, wgs84HeightM, utcTime,
						ReferenceFrames.MAGNETIC, ReferenceFrames.TRUE
					);
				}
					// Last ditch, use default reference frame
				return Convert(
					AngleConverter.Parse(str), wgs84P, wgs84HeightM, utcTime,
					defaultReferenceFrame, ReferenceFrames.TRUE
				);
			} catch(AngleConverter.ParseException) {
				throw;
			} catch(System.Exception /* ignore. shouldn't happen */) {
				throw new AngleConverter.ParseException();
			}
		}

		#endregion

		#region Private Members

		private static Regex sTMatcher = new Regex(
			ALRITRA.Frameworks.Core.Properties.Resources.AzimuthTMatchRegex, RegexOptions.Compiled
		);

		private static Regex sMMatcher = new Regex(
			ALRITRA.Frameworks.Core.Properties.Resources.AzimuthMMatchRegex, RegexOptions.Compiled
		);

		private string mElementFormatStr;
		private string mSignFormatStr;
		private string mReferenceFrameStr;
		private bool mNorthIs360;
		private ReferenceFrames mOutReferenceFrame;

		/// <summary>Assigns formatting properties based on the specified named format.</summary>
		/// <param name="format">One of the <see cref="KnownFormats"/> recognized by this class.</param>
		/// <param name="northIs360">Whether or not to express <c>0</c> as <c>360</c>, <c>N 0°</c> as <c>N 360°</c>.</param>
		/// <param name="outReferenceFrame">One of the <see cref="ReferenceFrames"/> recognized by this class.</param>
		public void Init(KnownFormats format, bool northIs360, ReferenceFrames outReferenceFrame) {
			switch(format) {
				case KnownFormats.DD_1:
					this.mElementFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.AzimuthDdFmtStr;
					this.mSignFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.SignDefaultFmtStr;
					this.DegreesFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.DegreesFmtStr;
					this.MinutesFormatStr = null;
					this.Decimals = 1;
					this.ZeroPad = true;
					this.Terse = false;
					break;
				case KnownFormats.DDA_1:
					this.mElementFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.AzimuthDdFmtStr;
					this.mSignFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.SignDefaultFmtStr;
					this.DegreesFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.DegreesAsciiFmtStr;
					this.MinutesFormatStr = null;
					this.Decimals = 1;
					this.ZeroPad = true;
					this.Terse = false;
					break;
				case KnownFormats.DDM_0:
					this.mElementFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.AzimuthDdmFmtStr;
					this.mSignFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.SignDefaultFmtStr;
					this.DegreesFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.DegreesFmtStr;
					this.MinutesFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.ArcMinutesFmtStr;
					this.Decimals = 0;
					this.ZeroPad = true;
					this.Terse = false;
					break;
				default:
					throw new ArgumentException("Unsupported format", "format");
			}
			this.mNorthIs360 = northIs360;
			// The frame label is set from the output frame by OutReferenceFrame's setter.
			this.OutReferenceFrame = outReferenceFrame;
		}

		#endregion
	}
}
