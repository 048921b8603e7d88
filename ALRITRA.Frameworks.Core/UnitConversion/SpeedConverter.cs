/*
 * Converts speeds among meters per second, kilometers per hour, miles per hour and knots by way of
 * meters per second, and formats them as text in a chosen output unit. An instance holds the
 * output unit and the format strings that Init picks; ToString converts a value into that unit and
 * places the rounded number into the unit's format. A second static Convert builds a speed factor
 * from DistanceConverter and TimeConverter units.
 */
using System;
using System.Text;
using ALRITRA.Frameworks.Core.Properties;

namespace ALRITRA.Frameworks.Core.UnitConversion
{
    public class SpeedConverter : ICloneable
    {
        /// <summary>
        /// Init and both switches in Convert cover these four values; any other cast integer throws
        /// when it reaches one of those switches.
        /// </summary>
        public enum Units : int { MPS = 0, KPH, MPH, KN };

        private string mElementFormatStr;
        private string mValueFormatStr;

        private Units mOutUnits;

        public SpeedConverter() : this(Units.MPS)
        {
        }

        public SpeedConverter(Units outUnits)
        {
            Init(outUnits);
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Every unit gets ValueFormatStr "0.", so speeds show as whole numbers, for example 12.6
        /// kn as 13; Init also replaces any custom format strings.
        /// </summary>
        public void Init(Units outUnits)
        {
            mOutUnits = outUnits;

            switch (outUnits)
            {
                case Units.MPS:
                    mElementFormatStr = Resources.MpsFmtStr;
                    mValueFormatStr = "0.";
                    break;
                case Units.KPH:
                    mElementFormatStr = Resources.KphFmtStr;
                    mValueFormatStr = "0.";
                    break;
                case Units.MPH:
                    mElementFormatStr = Resources.MphFmtStr;
                    mValueFormatStr = "0.";
                    break;
                case Units.KN:
                    mElementFormatStr = Resources.KnFmtStr;
                    mValueFormatStr = "0.";
                    break;
                default:
                    throw new ArgumentException("Unsupported units", "outUnits");
            }
        }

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
        /// inUnits is the unit of value. The value is converted to OutUnits before formatting, then
        /// passed through StringHelper.ReplaceWhitespace and trimmed.
        /// </summary>
        public string ToString(double value, Units inUnits)
        {
            var str = string.Format(mElementFormatStr, this.Convert(value, inUnits).ToString(mValueFormatStr));
            return StringHelper.ReplaceWhitespace(str, " ").Trim();
        }

        /// <summary>
        /// Changing this assigns the new unit text to ElementFormatStr, as Init does.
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
        /// Pivots through m/s: divide by the input constant, then multiply by the output one. For
        /// example, 10 KN is 10 / 1.94384449, about 5.1444 m/s, which times 3.6 is about 18.52 KPH.
        /// Equal units return the value unchanged.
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
                double mps;
                switch (inUnits)
                {
                    case Units.MPS:
                        mps = value;
                        break;
                    case Units.KPH:
                        mps = value / MpsToKph;
                        break;
                    case Units.MPH:
                        mps = value / MpsToMph;
                        break;
                    case Units.KN:
                        mps = value / MpsToKn;
                        break;
                    default:
                        throw new ArgumentException("Unsupported units", "inUnits");
                }

                switch (outUnits)
                {
                    case Units.MPS:
                        v = mps;
                        break;
                    case Units.KPH:
                        v = mps * MpsToKph;
                        break;
                    case Units.MPH:
                        v = mps * MpsToMph;
                        break;
                    case Units.KN:
                        v = mps * MpsToKn;
                        break;
                    default:
                        throw new ArgumentException("Unsupported units", "outUnits");
                }
            }

            return v;
        }

        /// <summary>
        /// Multiplies the value by two factors: dist is one input distance unit in output distance
        /// units, and time is one output time unit in input time units. When both pairs match, the
        /// value is returned as is.
        /// </summary>
        public static double Convert(double value,
            DistanceConverter.Units inDistanceUnits, TimeConverter.Units inTimeUnits,
            DistanceConverter.Units outDistanceUnits, TimeConverter.Units outTimeUnits)
        {
            if ((inDistanceUnits == outDistanceUnits) && (inTimeUnits == outTimeUnits))
            {
                return value;
            }
            else
            {
                // Note that we switch the time direction since we are converting to
                // per time rather than from per time
                var dist = DistanceConverter.Convert(1, inDistanceUnits, outDistanceUnits);
                var time = TimeConverter.Convert(1, outTimeUnits, inTimeUnits);

                return value * dist * time;
            }
        }

        /// <summary>
        /// Each constant is the speed in the named unit equal to 1 m/s; MpsToKph is exactly 3.6
        /// because 1 m/s covers 3600 m, or 3.6 km, per hour.
        /// </summary>
        public const double MpsToMph = 2.23693629;
        public const double MpsToKph = 3.6;
        public const double MpsToKn = 1.94384449;
    }
}
