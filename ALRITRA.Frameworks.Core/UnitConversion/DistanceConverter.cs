/*
 * Converts distances among seven units by way of meters, and turns them to and from text. An
 * instance holds an output unit plus the two format strings that Init picks for it. ToString and
 * the instance Convert take a value in any unit and express it in that output unit. Parse
 * recognises a unit in the text through regexes built from resources, falls back to a default unit
 * for bare numbers, and always returns meters. The static Convert and Parse need no instance
 * state, and parse failures surface as the nested ParseException, which carries a ParseErrors
 * code.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using ALRITRA.Frameworks.Core.Properties;

namespace ALRITRA.Frameworks.Core.UnitConversion
{
    public class DistanceConverter : ICloneable
    {
        /// <summary>
        /// Init and both switches in Convert handle exactly these seven values; any other cast
        /// integer that reaches one of those switches throws ArgumentException.
        /// </summary>
        public enum Units : int { M = 0, FT, KM, MI, NM, CM, IN };

        /// <summary>
        /// Composite format whose {0} receives the already formatted number in ToString; Init fills
        /// it from the unit's resource string.
        /// </summary>
        private string mElementFormatStr;
        /// <summary>
        /// Numeric format for the converted value: "0." rounds to a whole number, and "0.###" keeps
        /// up to three decimals and drops trailing zeros, so 2.5 km shows as 2.5 but 2.6 m shows as
        /// 3.
        /// </summary>
        private string mValueFormatStr;

        /// <summary>
        /// Target unit for ToString and the instance Convert, and default unit for the instance
        /// Parse; change it through OutUnits or Init so that the format strings follow.
        /// </summary>
        private Units mOutUnits;

        public DistanceConverter() : this(Units.M)
        {
        }

        public DistanceConverter(Units outUnits)
        {
            Init(outUnits);
        }

        /// <summary>
        /// MemberwiseClone copies the unit and both format strings; strings are immutable and the
        /// enum is a value, so setters on the clone leave the source converter unchanged.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Sets the output unit and resets both format strings to that unit's defaults, discarding
        /// any custom ElementFormatStr or ValueFormatStr. Meters, feet, centimeters and inches get
        /// whole-number output; kilometers, miles and nautical miles get up to three decimals.
        /// </summary>
        public void Init(Units outUnits)
        {
            mOutUnits = outUnits;

            switch (outUnits)
            {
                case Units.M:
                    mElementFormatStr = Resources.MFmtStr;
                    mValueFormatStr = "0.";
                    break;
                case Units.FT:
                    mElementFormatStr = Resources.FtFmtStr;
                    mValueFormatStr = "0.";
                    break;
                case Units.KM:
                    mElementFormatStr = Resources.KmFmtStr;
                    mValueFormatStr = "0.###";
                    break;
                case Units.MI:
                    mElementFormatStr = Resources.MiFmtStr;
                    mValueFormatStr = "0.###";
                    break;
                case Units.NM:
                    mElementFormatStr = Resources.NmFmtStr;
                    mValueFormatStr = "0.###";
                    break;
                case Units.CM:
                    mElementFormatStr = Resources.CmFmtStr;
                    mValueFormatStr = "0.";
                    break;
                case Units.IN:
                    mElementFormatStr = Resources.InFmtStr;
                    mValueFormatStr = "0.";
                    break;
                default:
                    throw new ArgumentException("Unsupported units", "outUnits");
            }
        }

        /// <summary>
        /// Replacing it keeps the current unit; the next Init call or OutUnits assignment
        /// overwrites it.
        /// </summary>
        public string ElementFormatStr
        {
            get { return mElementFormatStr; }
            set { mElementFormatStr = value; }
        }

        public string ValueFormatStr
        {
            get { return mValueFormatStr; }
            set { mValueFormatStr = value; }
        }

        /// <summary>
        /// units is the unit of the incoming value. The value is converted to OutUnits, formatted
        /// with ValueFormatStr, placed into ElementFormatStr, passed through
        /// StringHelper.ReplaceWhitespace with a single space, and trimmed. For example, 1500 with
        /// units M and OutUnits KM gives 1.5 as the number text.
        /// </summary>
        public string ToString(double value, Units units)
        {
            var str = string.Format(mElementFormatStr, this.Convert(value, units).ToString(mValueFormatStr));
            return StringHelper.ReplaceWhitespace(str, " ").Trim();
        }

        /// <summary>
        /// Setting this assigns the units' format strings too, as Init does, so the text shows the
        /// unit of the converted value.
        /// </summary>
        public Units OutUnits
        {
            get { return mOutUnits; }
            set { Init(value); }
        }

        public double Convert(double value, Units inUnits)
        {
            return Convert(value, inUnits, mOutUnits);
        }

        /// <summary>
        /// Pivots through meters. Each MToX constant is how many X make one meter, so the input is
        /// divided by its constant to reach meters and then multiplied by the output constant. For
        /// 1 MI: 1 / 0.00062137... = 1609.344 m, and 1609.344 times 3.2808399 gives about 5280 ft.
        /// Equal units return the value untouched, skipping both switches and their rounding.
        /// </summary>
        public static double Convert(double value, Units inUnits, Units outUnits)
        {
            double v;

            if (inUnits == outUnits)
            {
                v = value;
            }
            else
            {
                double m;
                switch (inUnits)
                {
                    case Units.M:
                        m = value;
                        break;
                    case Units.FT:
                        m = value / MToFt;
                        break;
                    case Units.KM:
                        m = value / MToKm;
                        break;
                    case Units.MI:
                        m = value / MToMi;
                        break;
                    case Units.NM:
                        m = value / MToNm;
                        break;
                    case Units.CM:
                        m = value / MToCm;
                        break;
                    case Units.IN:
                        m = value / MToIn;
                        break;
                    default:
                        throw new ArgumentException("Unsupported units", "inUnits");
                }

                switch (outUnits)
                {
                    case Units.M:
                        v = m;
                        break;
                    case Units.FT:
                        v = m * MToFt;
                        break;
                    case Units.KM:
                        v = m * MToKm;
                        break;
                    case Units.MI:
                        v = m * MToMi;
                        break;
                    case Units.NM:
                        v = m * MToNm;
                        break;
                    case Units.CM:
                        v = m * MToCm;
                        break;
                    case Units.IN:
                        v = m * MToIn;
                        break;
                    default:
                        throw new ArgumentException("Unsupported units", "outUnits");
                }
            }

            return v;
        }

        /// <summary>
        /// OutUnits serves only as the unit for text without a recognised unit; the result is in
        /// meters, not in OutUnits.
        /// </summary>
        public double Parse(string str)
        {
            return Parse(str, mOutUnits);
        }

        /// <summary>
        /// Tries the unit regexes in the fixed order M, FT, KM, MI, NM, CM, IN; the first pattern
        /// that matches and whose whole matched text parses as a double decides the unit. Text that
        /// no pattern accepts is parsed as a bare number in defaultUnits. Every branch converts to
        /// meters, so with defaultUnits FT a bare "10" returns about 3.048.
        /// </summary>
        public static double Parse(string str, Units defaultUnits)
        {
            if (str == null)
            {
                throw new ArgumentNullException("str");
            }

            str = str.Trim();
            // The check comes after the trim, so whitespace-only input is reported as
            // EMPTY_STRING; null is not wrapped and surfaces as ArgumentNullException.
            if (str.Length == 0)
            {
                throw new ParseException(ParseErrors.EMPTY_STRING);
            }

            try
            {
                Match m;
                double d;

                // m.Value is the whole match rather than a group, so it goes straight to
                // double.Parse. If that text is not a plain number, TryParse returns false and the
                // next pattern is tried. Because M is tested first, its pattern wins on text that
                // later patterns would also match.
                if ((m = sMMatcher.Match(str)).Success && TryParse(m.Value, out d))
                {
                    return d;
                }
                else if ((m = sFtMatcher.Match(str)).Success && TryParse(m.Value, out d))
                {
                    return Convert(d, Units.FT, Units.M);
                }
                else if ((m = sKmMatcher.Match(str)).Success && TryParse(m.Value, out d))
                {
                    return Convert(d, Units.KM, Units.M);
                }
                else if ((m = sMiMatcher.Match(str)).Success && TryParse(m.Value, out d))
                {
                    return Convert(d, Units.MI, Units.M);
                }
                else if ((m = sNmMatcher.Match(str)).Success && TryParse(m.Value, out d))
                {
                    return Convert(d, Units.NM, Units.M);
                }
                else if ((m = sCmMatcher.Match(str)).Success && TryParse(m.Value, out d))
                {
                    return Convert(d, Units.CM, Units.M);
                }
                else if ((m = sInMatcher.Match(str)).Success && TryParse(m.Value, out d))
                {
                    return Convert(d, Units.IN, Units.M);
                }
                else
                {
                    // Here a FormatException from double.Parse, or an ArgumentException from
                    // Convert for an unsupported defaultUnits, reaches the general catch and
                    // becomes an UNSPECIFIED ParseException.
                    return Convert(double.Parse(str), defaultUnits, Units.M);
                }
            }
            catch (OverflowException)
            {
                // This handler sits before the general one, so an OverflowException, rethrown by
                // TryParse or thrown by the bare parse, maps to OVERFLOW rather than UNSPECIFIED.
                throw new ParseException(ParseErrors.OVERFLOW);
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }

        /// <summary>
        /// Unlike double.TryParse, this lets OverflowException escape so that Parse can report
        /// OVERFLOW; any other failure yields false with value set to 0.
        /// </summary>
        private static bool TryParse(string str, out double value)
        {
            try
            {
                value = double.Parse(str);
                return true;
            }
            catch (OverflowException)
            {
                throw;
            }
            catch
            {
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// Codes carried by ParseException; Parse raises EMPTY_STRING, OVERFLOW and UNSPECIFIED.
        /// </summary>
        public enum ParseErrors
        {
            NONE = 0,
            EMPTY_STRING,
            OVERFLOW,
            UNSPECIFIED
        }

        /// <summary>
        /// Non-localizable in-band exception to convey a parsing problem.
        /// </summary>
        public class ParseException : ApplicationException
        {
            /// <summary>
            /// The exception message is the enum name, such as "OVERFLOW"; callers read Error to
            /// branch on the cause.
            /// </summary>
            public ParseException(ParseErrors error) : base(error.ToString())
            {
                mError = error;
            }

            public ParseException() : this(ParseErrors.UNSPECIFIED)
            {
            }

            public ParseErrors Error
            {
                get { return mError; }
            }

            private ParseErrors mError;
        }

        /// <summary>
        /// Static and built from resource patterns when the type initializes, so every instance and
        /// the static Parse share these compiled regexes.
        /// </summary>
        private static Regex sMMatcher = new Regex(Resources.MMatchRegex, RegexOptions.Compiled);
        private static Regex sFtMatcher = new Regex(Resources.FtMatchRegex, RegexOptions.Compiled);
        private static Regex sKmMatcher = new Regex(Resources.KmMatchRegex, RegexOptions.Compiled);
        private static Regex sMiMatcher = new Regex(Resources.MiMatchRegex, RegexOptions.Compiled);
        private static Regex sNmMatcher = new Regex(Resources.NmMatchRegex, RegexOptions.Compiled);
        private static Regex sCmMatcher = new Regex(Resources.CmMatchRegex, RegexOptions.Compiled);
        private static Regex sInMatcher = new Regex(Resources.InMatchRegex, RegexOptions.Compiled);

        /// <summary>
        /// Each constant is the count of the named unit in one meter; Convert divides by it to
        /// reach meters and multiplies by it to leave meters. MToMi is 1/1609.344 and MToNm is
        /// about 1/1852.
        /// </summary>
        public const double MToFt = 3.2808399;
        public const double MToKm = 0.001;
        public const double MToMi = 0.0006213711931818182;
        public const double MToNm = 0.000539956803;
        public const double MToCm = 100.0;
        public const double MToIn = 39.3700788;
    }
}
