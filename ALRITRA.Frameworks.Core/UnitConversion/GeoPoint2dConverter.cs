/*
 * Formats geographic points as latitude and longitude text in seven layouts, and parses such text
 * back into a GeoPoint2d or into a single latitude or longitude. Init chooses one layout: it sets
 * the point, element and hemisphere format strings held here, plus the degree, minute and second
 * formats, Decimals, ZeroPad and Terse inherited from AngleConverterBase. The inherited Format
 * splits an angle into the pieces that the element format places. Each coordinate has a display
 * hemisphere form and a for-parsing one. Parsing goes through AngleConverter.ExtractDegrees with
 * the sign-marker arrays and default signs kept here, then rejects leftover text and out-of-range
 * values with AngleConverter.ParseException.
 */
using System;
using ALRITRA.Frameworks.Core.Geometry;
using ALRITRA.Frameworks.Core.Properties;

namespace ALRITRA.Frameworks.Core.UnitConversion
{
    /// <summary>
    /// Provides a way to convert a GeoPoint2d to and from a standard string form.
    /// </summary>
    public class GeoPoint2dConverter : AngleConverterBase, ICloneable
    {
        /// <summary>
        /// Layouts whose names start with S write the hemisphere with SignDefaultFmtStr, while the
        /// H layouts use the N/S and E/W resource formats. DD, DDM and DMS select degrees only,
        /// degrees and minutes, or degrees, minutes and seconds, and the trailing number matches
        /// the Decimals value Init sets. SDDC_5 differs from SDD_5 only in its comma point format.
        /// </summary>
        public enum KnownFormats
        {
            SDD_5 = 0, SDDC_5, SDDM_3, SDMS_1, DDH_5, DDMH_3, DMSH_1
        };

        private KnownFormats mOutKnownFormat;
        /// <summary>
        /// In ToString, {0} takes the latitude text and {1} the longitude text.
        /// </summary>
        private string mPointFormatStr;
        /// <summary>
        /// Placeholders are {0} degrees, {1} minutes, {2} seconds and {3} hemisphere text, as
        /// filled by LatToString and LonToString.
        /// </summary>
        private string mElementFormatStr;
        /// <summary>
        /// Display hemisphere format; the Parsable pair below replaces it when ToString runs with
        /// forParsing set.
        /// </summary>
        private string mLatHemisphereFormatStr;
        private string mLonHemisphereFormatStr;
        private string mParsableLatHemisphereFormatStr;
        private string mParsableLonHemisphereFormatStr;

        public GeoPoint2dConverter() : this(KnownFormats.SDD_5)
        {
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Default signs are forwarded to Init, which stores them for parsing and, in the signed
        /// layouts, uses a negative one to pick the for-parsing hemisphere format.
        /// </summary>
        public GeoPoint2dConverter(KnownFormats format, int defaultLatSign = 1, int defaultLonSign = 1)
        {
            Init(format, defaultLatSign, defaultLonSign);
        }

        /// <summary>
        /// Sign handed to ExtractDegrees for latitude and longitude respectively by every Parse
        /// method; Init overwrites these initial values in each supported layout.
        /// </summary>
        int mDefaultLatSign = 1;
        int mDefaultLonSign = 1;

        /// <summary>
        /// Every case assigns all of these fields and inherited settings, so calling Init again
        /// replaces any earlier customisation made through the setters; an undefined format throws
        /// ArgumentException.
        /// </summary>
        public void Init(KnownFormats format, int defaultLatSign = 1, int defaultLonSign = 1)
        {
            mOutKnownFormat = format;

            switch (format)
            {
                case KnownFormats.SDD_5:
                    mPointFormatStr = Resources.GeoPoint2dFmtStr;
                    mElementFormatStr = Resources.GeoPoint2dSddFmtStr;
                    mLatHemisphereFormatStr = Resources.SignDefaultFmtStr;
                    mLonHemisphereFormatStr = Resources.SignDefaultFmtStr;
                    // In the signed layouts, a negative default sign switches only the for-parsing
                    // hemisphere format to SignPosNegFmtStr; the display format stays
                    // SignDefaultFmtStr either way, and Parse passes the same default signs to
                    // ExtractDegrees.
                    mParsableLatHemisphereFormatStr = defaultLatSign < 0 ?
                        Resources.SignPosNegFmtStr : Resources.SignDefaultFmtStr;
                    mParsableLonHemisphereFormatStr = defaultLonSign < 0 ?
                        Resources.SignPosNegFmtStr : Resources.SignDefaultFmtStr;
                    mDefaultLatSign = defaultLatSign;
                    mDefaultLonSign = defaultLonSign;
                    DegreesFormatStr = Resources.DegreesFmtStr;
                    MinutesFormatStr = null;
                    SecondsFormatStr = null;
                    // Decimals shrinks as finer pieces are shown: 5 with degrees only, 3 with
                    // minutes, 1 with seconds.
                    Decimals = 5;
                    ZeroPad = true;
                    Terse = false;
                    break;
                case KnownFormats.SDDC_5:
                    mPointFormatStr = Resources.GeoPoint2dCommaFmtStr;
                    mElementFormatStr = Resources.GeoPoint2dSddFmtStr;
                    mLatHemisphereFormatStr = Resources.SignDefaultFmtStr;
                    mLonHemisphereFormatStr = Resources.SignDefaultFmtStr;
                    mParsableLatHemisphereFormatStr = defaultLatSign < 0 ?
                        Resources.SignPosNegFmtStr : Resources.SignDefaultFmtStr;
                    mParsableLonHemisphereFormatStr = defaultLonSign < 0 ?
                        Resources.SignPosNegFmtStr : Resources.SignDefaultFmtStr;
                    mDefaultLatSign = defaultLatSign;
                    mDefaultLonSign = defaultLonSign;
                    DegreesFormatStr = Resources.DegreesFmtStr;
                    MinutesFormatStr = null;
                    SecondsFormatStr = null;
                    Decimals = 5;
                    ZeroPad = true;
                    Terse = false;
                    break;
                case KnownFormats.SDDM_3:
                    mPointFormatStr = Resources.GeoPoint2dFmtStr;
                    mElementFormatStr = Resources.GeoPoint2dSddmFmtStr;
                    mLatHemisphereFormatStr = Resources.SignDefaultFmtStr;
                    mLonHemisphereFormatStr = Resources.SignDefaultFmtStr;
                    mParsableLatHemisphereFormatStr = defaultLatSign < 0 ?
                        Resources.SignPosNegFmtStr : Resources.SignDefaultFmtStr;
                    mParsableLonHemisphereFormatStr = defaultLonSign < 0 ?
                        Resources.SignPosNegFmtStr : Resources.SignDefaultFmtStr;
                    mDefaultLatSign = defaultLatSign;
                    mDefaultLonSign = defaultLonSign;
                    DegreesFormatStr = Resources.DegreesFmtStr;
                    MinutesFormatStr = Resources.ArcMinutesFmtStr;
                    SecondsFormatStr = null;
                    Decimals = 3;
                    ZeroPad = true;
                    Terse = false;
                    break;
                case KnownFormats.SDMS_1:
                    mPointFormatStr = Resources.GeoPoint2dFmtStr;
                    mElementFormatStr = Resources.GeoPoint2dSdmsFmtStr;
                    mLatHemisphereFormatStr = Resources.SignDefaultFmtStr;
                    mLonHemisphereFormatStr = Resources.SignDefaultFmtStr;
                    mParsableLatHemisphereFormatStr = defaultLatSign < 0 ?
                        Resources.SignPosNegFmtStr : Resources.SignDefaultFmtStr;
                    mParsableLonHemisphereFormatStr = defaultLonSign < 0 ?
                        Resources.SignPosNegFmtStr : Resources.SignDefaultFmtStr;
                    mDefaultLatSign = defaultLatSign;
                    mDefaultLonSign = defaultLonSign;
                    DegreesFormatStr = Resources.DegreesFmtStr;
                    MinutesFormatStr = Resources.ArcMinutesFmtStr;
                    SecondsFormatStr = Resources.ArcSecondsFmtStr;
                    Decimals = 1;
                    ZeroPad = true;
                    Terse = false;
                    break;
                case KnownFormats.DDH_5:
                    mPointFormatStr = Resources.GeoPoint2dFmtStr;
                    mElementFormatStr = Resources.GeoPoint2dDdhFmtStr;
                    // The chained assignment gives display and for-parsing output the same N/S
                    // format, so the hemisphere layouts store the default signs but do not use
                    // them to choose formats.
                    mLatHemisphereFormatStr =
                    mParsableLatHemisphereFormatStr = Resources.SignNsFmtStr;
                    mLonHemisphereFormatStr =
                    mParsableLonHemisphereFormatStr = Resources.SignEwFmtStr;
                    mDefaultLatSign = defaultLatSign;
                    mDefaultLonSign = defaultLonSign;
                    DegreesFormatStr = Resources.DegreesFmtStr;
                    MinutesFormatStr = null;
                    SecondsFormatStr = null;
                    Decimals = 5;
                    ZeroPad = true;
                    Terse = false;
                    break;
                case KnownFormats.DDMH_3:
                    mPointFormatStr = Resources.GeoPoint2dFmtStr;
                    mElementFormatStr = Resources.GeoPoint2dDdmhFmtStr;
                    mLatHemisphereFormatStr =
                    mParsableLatHemisphereFormatStr = Resources.SignNsFmtStr;
                    mLonHemisphereFormatStr =
                    mParsableLonHemisphereFormatStr = Resources.SignEwFmtStr;
                    mDefaultLatSign = defaultLatSign;
                    mDefaultLonSign = defaultLonSign;
                    DegreesFormatStr = Resources.DegreesFmtStr;
                    MinutesFormatStr = Resources.ArcMinutesFmtStr;
                    SecondsFormatStr = null;
                    Decimals = 3;
                    ZeroPad = true;
                    Terse = false;
                    break;
                case KnownFormats.DMSH_1:
                    mPointFormatStr = Resources.GeoPoint2dFmtStr;
                    mElementFormatStr = Resources.GeoPoint2dDmshFmtStr;
                    mLatHemisphereFormatStr =
                    mParsableLatHemisphereFormatStr = Resources.SignNsFmtStr;
                    mLonHemisphereFormatStr =
                    mParsableLonHemisphereFormatStr = Resources.SignEwFmtStr;
                    mDefaultLatSign = defaultLatSign;
                    mDefaultLonSign = defaultLonSign;
                    DegreesFormatStr = Resources.DegreesFmtStr;
                    MinutesFormatStr = Resources.ArcMinutesFmtStr;
                    SecondsFormatStr = Resources.ArcSecondsFmtStr;
                    Decimals = 1;
                    ZeroPad = true;
                    Terse = false;
                    break;
                default:
                    throw new ArgumentException("Unsupported format", "format");
            }
        }

        /// <summary>
        /// Setting this only records the value; it does not rerun Init, so the format strings keep
        /// the layout last passed to Init.
        /// </summary>
        public KnownFormats OutKnownFormat
        {
            get { return mOutKnownFormat; }
            set { mOutKnownFormat = value; }
        }

        public string PointFormatStr
        {
            get { return mPointFormatStr; }
            set { mPointFormatStr = value; }
        }

        public string ElementFormatStr
        {
            get { return mElementFormatStr; }
            set { mElementFormatStr = value; }
        }

        /// <summary>
        /// True when the element format contains the minutes placeholder that LatToString and
        /// LonToString fill.
        /// </summary>
        public bool IncludesMinutes
        {
            get { return mElementFormatStr.Contains("{1}"); }
        }

        public bool IncludesSeconds
        {
            get { return mElementFormatStr.Contains("{2}"); }
        }

        public string LatHemisphereFormatStr
        {
            get { return mLatHemisphereFormatStr; }
            set { mLatHemisphereFormatStr = value; }
        }

        public string LonHemisphereFormatStr
        {
            get { return mLonHemisphereFormatStr; }
            set { mLonHemisphereFormatStr = value; }
        }

        public string ParsableLatHemisphereFormatStr
        {
            get { return mParsableLatHemisphereFormatStr; }
            set { mParsableLatHemisphereFormatStr = value; }
        }

        public string ParsableLonHemisphereFormatStr
        {
            get { return mParsableLonHemisphereFormatStr; }
            set { mParsableLonHemisphereFormatStr = value; }
        }

        /// <summary>
        /// A null point gives an empty string instead of throwing; otherwise each coordinate is
        /// formatted on its own and placed into PointFormatStr.
        /// </summary>
        public string ToString(IGeoPoint2d p, bool forParsing = false)
        {
            if (p == null)
            {
                return string.Empty;
            }

            return string.Format(mPointFormatStr,
                LatToString(p.Lat, forParsing),
                LonToString(p.Lon, forParsing));
        }

        /// <summary>
        /// The latitude is passed through GeoPoint2d.CorrectLat, then split by the inherited Format
        /// into degree, minute and second strings. The hemisphere placeholder gets the hemisphere
        /// format applied to -1 for a negative corrected latitude and 1 otherwise, so 0 takes the
        /// positive form; for example, -33.5 formats its hemisphere text with -1. The result is
        /// then passed through StringHelper.ReplaceWhitespace and trimmed.
        /// </summary>
        public string LatToString(double lat, bool forParsing = false)
        {
            lat = GeoPoint2d.CorrectLat(lat);

            string d, m, s;
            Format(lat, 2, false, out d, out m, out s);

            var latHemisphereFmtStr = forParsing ? mParsableLatHemisphereFormatStr : mLatHemisphereFormatStr;
            var str = string.Format(mElementFormatStr, d, m, s,
                string.Format(latHemisphereFmtStr, lat < 0 ? -1 : 1));
            return StringHelper.ReplaceWhitespace(str, " ").Trim();
        }

        /// <summary>
        /// Same steps as LatToString, but with GeoPoint2d.CorrectLon, the longitude hemisphere
        /// formats, and 3 instead of 2 passed to Format.
        /// </summary>
        public string LonToString(double lon, bool forParsing = false)
        {
            lon = GeoPoint2d.CorrectLon(lon);

            string d, m, s;
            Format(lon, 3, false, out d, out m, out s);

            var lonHemisphereFmtStr = forParsing ? mParsableLonHemisphereFormatStr : mLonHemisphereFormatStr;
            var str = string.Format(mElementFormatStr, d, m, s,
                string.Format(lonHemisphereFmtStr, lon < 0 ? -1 : 1));
            return StringHelper.ReplaceWhitespace(str, " ").Trim();
        }

        // derived from hemisphere format strings to be in sync with them
        private string[] SStrs
        {
            // Both "-" and the N/S format applied to -1 count as south markers; each read builds a
            // new array.
            get
            {
                return new string[] { "-", string.Format(Resources.SignNsFmtStr, -1) };
            }
        }

        /// <summary>
        /// North markers are "+" and the N/S format applied to 1, which is the text LatToString
        /// writes for non-negative latitudes in the hemisphere layouts.
        /// </summary>
        private string[] NStrs
        {
            get
            {
                return new string[] { "+", string.Format(Resources.SignNsFmtStr, 1) };
            }
        }

        /// <summary>
        /// West and east use the E/W resource in the same way, so "-" and "+" are accepted for
        /// longitude in every layout.
        /// </summary>
        private string[] WStrs
        {
            get
            {
                return new string[] { "-", string.Format(Resources.SignEwFmtStr, -1) };
            }
        }

        private string[] EStrs
        {
            get
            {
                return new string[] { "+", string.Format(Resources.SignEwFmtStr, 1) };
            }
        }

        /// <summary>
        /// Setting this changes only the sign passed to ExtractDegrees; the for-parsing hemisphere
        /// format that Init chose stays as it was until Init runs again.
        /// </summary>
        public int DefaultLatSign
        {
            get
            {
                return mDefaultLatSign;
            }
            set
            {
                mDefaultLatSign = value;
            }
        }

        public int DefaultLonSign
        {
            get
            {
                return mDefaultLonSign;
            }
            set
            {
                mDefaultLonSign = value;
            }
        }

        /// <summary>
        /// Null throws ArgumentNullException and blank text throws an EMPTY_STRING ParseException.
        /// Latitude is read first and longitude from what remains, so the text must give them in
        /// that order.
        /// </summary>
        public GeoPoint2d Parse(string str)
        {
            if (str == null)
            {
                throw new ArgumentNullException("str");
            }

            str = str.Trim();
            if (str.Length == 0)
            {
                throw new AngleConverter.ParseException(AngleConverter.ParseErrors.EMPTY_STRING);
            }

            // ExtractDegrees takes str by ref, and the leftover check below depends on str then
            // holding only the text not yet read.
            var lat = AngleConverter.ExtractDegrees(ref str, SStrs, NStrs, mDefaultLatSign);
            var lon = AngleConverter.ExtractDegrees(ref str, WStrs, EStrs, mDefaultLonSign);

            // make sure no text is left over
            if (str.Length != 0)
            {
                throw new AngleConverter.ParseException(AngleConverter.ParseErrors.UNEXPECTED_TEXT);
            }

            // check if outside bounds
            if (!GeoPoint2d.IsLatCorrect(lat))
            {
                // Unlike LatToString and LonToString, parsing does not correct values, so an
                // out-of-range coordinate throws OUT_OF_BOUNDS rather than being adjusted.
                throw new AngleConverter.ParseException(AngleConverter.ParseErrors.OUT_OF_BOUNDS);
            }
            if (!GeoPoint2d.IsLonCorrect(lon))
            {
                throw new AngleConverter.ParseException(AngleConverter.ParseErrors.OUT_OF_BOUNDS);
            }

            return new GeoPoint2d(lat, lon);
        }

        /// <summary>
        /// Single-coordinate form of Parse using the south and north markers and DefaultLatSign;
        /// any text after the latitude gives UNEXPECTED_TEXT.
        /// </summary>
        public double ParseLat(string str)
        {
            if (str == null)
            {
                throw new ArgumentNullException("str");
            }

            str = str.Trim();
            if (str.Length == 0)
            {
                throw new AngleConverter.ParseException(AngleConverter.ParseErrors.EMPTY_STRING);
            }

            var lat = AngleConverter.ExtractDegrees(ref str, SStrs, NStrs, mDefaultLatSign);

            // make sure no text is left over
            if (str.Length != 0)
            {
                throw new AngleConverter.ParseException(AngleConverter.ParseErrors.UNEXPECTED_TEXT);
            }

            // check if outside bounds
            if (!GeoPoint2d.IsLatCorrect(lat))
            {
                throw new AngleConverter.ParseException(AngleConverter.ParseErrors.OUT_OF_BOUNDS);
            }

            return lat;
        }

        /// <summary>
        /// Longitude counterpart using the west and east markers and DefaultLonSign, bounded by
        /// GeoPoint2d.IsLonCorrect.
        /// </summary>
        public double ParseLon(string str)
        {
            if (str == null)
            {
                throw new ArgumentNullException("str");
            }

            str = str.Trim();
            if (str.Length == 0)
            {
                throw new AngleConverter.ParseException(AngleConverter.ParseErrors.EMPTY_STRING);
            }

            var lon = AngleConverter.ExtractDegrees(ref str, WStrs, EStrs, mDefaultLonSign);

            // make sure no text is left over
            if (str.Length != 0)
            {
                throw new AngleConverter.ParseException(AngleConverter.ParseErrors.UNEXPECTED_TEXT);
            }

            // check if outside bounds
            if (!GeoPoint2d.IsLonCorrect(lon))
            {
                throw new AngleConverter.ParseException(AngleConverter.ParseErrors.OUT_OF_BOUNDS);
            }

            return lon;
        }
    }
}
