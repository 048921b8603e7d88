using System;

namespace ALRITRA.Frameworks.Core.UnitConversion
{
	/// <summary>
	/// Converts time units
	/// </summary>
	public class TimeConverter : ICloneable
	{
		#region Supporting types

		/// <summary>
		/// Output formats
		/// </summary>
		public enum Formats
		{
			/// <summary>
			/// Millisecond(s)
			/// </summary>
			MS,

			/// <summary>
			/// Second(s)
			/// </summary>
			SEC,

			/// <summary>
			/// Minute(s)
			/// </summary>
			MIN,

			/// <summary>
			/// Hour(s)
			/// </summary>
			HR,

			/// <summary>
			/// Day(s)
			/// </summary>
			DAY,

			/// <summary>
			/// Week(s)
			/// </summary>
			WK,

			/// <summary>
			/// Year(s)
			/// </summary>
			YR,

			/// <summary>
			/// Time of day
			/// </summary>
			HMS,

			/// <summary>
			/// Most appropriate output format based on input data
			/// </summary>
			ADAPTIVE
		}

		/// <summary>
		/// Input units
		/// </summary>
		public enum Units
		{
			/// <summary>
			/// Second(s)
			/// </summary>
			SEC,

			/// <summary>
			/// Minute(s)
			/// </summary>
			MIN,

			/// <summary>
			/// Hour(s)
			/// </summary>
			HR,

			/// <summary>
			/// Day(s)
			/// </summary>
			DAY,

			/// <summary>
			/// Week(s)
			/// </summary>
			WK,

			/// <summary>
			/// Year(s)
			/// </summary>
			YR
		}

		#endregion

		#region Private fields

		private Formats mFormat;
		private string mElementFormatStr;
		private string mMillisecondStr;
		private string mMillisecondsStr;
		private string mSecondStr;
		private string mSecondsStr;
		private string mMinuteStr;
		private string mMinutesStr;
		private string mHourStr;
		private string mHoursStr;
		private string mDayStr;
		private string mDaysStr;
		private string mWeekStr;
		private string mWeeksStr;
		private string mYearStr;
		private string mYearsStr;
		private string mHmsFormatStr;
		private int mDecimals;
		private bool mZeroPad;

		#endregion

		#region Public constants

		/// <summary>
		/// Seconds to minutes factor
		/// </summary>
		public const double SecToMin = 1 / 60.0;

		/// <summary>
		/// Seconds to hours factor
		/// </summary>
		public const double SecToHr = 1 / 3600.0;

		/// <summary>
		/// Seconds to days factor
		/// </summary>
		public const double SecToDay = 1 / (24.0 * 3600.0);

		/// <summary>
		/// Seconds to weeks factor
		/// </summary>
		public const double SecToWk = 1 / (7.0 * 24.0 * 3600.0);

		/// <summary>
		/// Seconds to years factor
		/// </summary>
		public const double SecToYr = 1 / (365.25 * 24.0 * 3600.0);

		#endregion

		#region Construction

		/// <summary>
		/// Non-verbose constructor
		/// </summary>
		public TimeConverter()
			: this(TimeConverter.Formats.SEC, false)
		{
		}

		/// <summary>
		/// Initializing constructor
		/// </summary>
		/// <param name="format">Preferred output format</param>
		/// <param name="verbose">true for full output strings, false for abbreviated output strings</param>
		public TimeConverter(TimeConverter.Formats format, bool verbose)
		{
			this.Init(format, verbose);
		}

		#endregion

		#region ICloneable members

		/// <summary>
		/// Creates a memberwise clone of this object
		/// </summary>
		/// <returns>The new clone</returns>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		#endregion

		#region Public methods

		/// <summary>
		/// (Re-)Initializes the converter
		/// </summary>
		/// <param name="format">Preferred output format</param>
		/// <param name="verbose">true for full output strings, false for abbreviated output strings</param>
		public void Init(TimeConverter.Formats format, bool verbose)
		{
			if (verbose)
			{
				this.mElementFormatStr = Properties.Resources.TimeFmtStr;
				this.mMillisecondStr = Properties.Resources.MillisecondStr;
				this.mMillisecondsStr = Properties.Resources.MillisecondsStr;
				this.mSecondStr = Properties.Resources.SecondStr;
				this.mSecondsStr = Properties.Resources.SecondsStr;
				this.mMinuteStr = Properties.Resources.MinuteStr;
				this.mMinutesStr = Properties.Resources.MinutesStr;
				this.mHourStr = Properties.Resources.HourStr;
				this.mHoursStr = Properties.Resources.HoursStr;
				this.mDayStr = Properties.Resources.DayStr;
				this.mDaysStr = Properties.Resources.DaysStr;
				this.mWeekStr = Properties.Resources.WeekStr;
				this.mWeeksStr = Properties.Resources.WeeksStr;
				this.mYearStr = Properties.Resources.YearStr;
				this.mYearsStr = Properties.Resources.YearsStr;
				this.mHmsFormatStr = Properties.Resources.HrMinSecFmtStr;
				this.mZeroPad = false;
			}
			else
			{
				this.mElementFormatStr = Properties.Resources.TimeFmtStr;
				this.mMillisecondsStr = this.mMillisecondStr = Properties.Resources.MsStr;
				this.mSecondsStr = this.mSecondStr = Properties.Resources.SecStr;
				this.mMinutesStr = this.mMinuteStr = Properties.Resources.MinStr;
				this.mHoursStr = this.mHourStr = Properties.Resources.HrStr;
				this.mDaysStr = this.mDayStr = Properties.Resources.DayStr;
				this.mWeeksStr = this.mWeekStr = Properties.Resources.WkStr;
				this.YearsStr = this.mYearStr = Properties.Resources.YrStr;
				this.mHmsFormatStr = Properties.Resources.HmsFmtStr;
				this.mZeroPad = (format == TimeConverter.Formats.HMS);
			}

			this.mFormat = format;
		}

		#endregion

		#region Public properties

		/// <summary>
		/// The preferred output format
		/// </summary>
		public TimeConverter.Formats Format
		{
			get { return mFormat; }
			set { mFormat = value; }
		}

		/// <summary>
		/// The element format
		/// </summary>
		public string ElementFormatStr
		{
			get { return mElementFormatStr; }
			set { mElementFormatStr = value; }
		}

		/// <summary>
		/// The string representing the millisecond unit (Msec)
		/// </summary>
		public string MillisecondStr
		{
			get { return mMillisecondStr; }
			set { mMillisecondStr = value; }
		}

		/// <summary>
		/// The string representing plural of the millisecond unit (Mss)
		/// </summary>
		public string MillisecondsStr
		{
			get { return mMillisecondsStr; }
			set { mMillisecondsStr = value; }
		}

		/// <summary>
		/// The string representing the second unit (Sec)
		/// </summary>
		public string SecondStr
		{
			get { return mSecondStr; }
			set { mSecondStr = value; }
		}

		/// <summary>
		/// The string representing plural of the second unit (Secs)
		/// </summary>
		public string SecondsStr
		{
			get { return mSecondsStr; }
			set { mSecondsStr = value; }
		}

		/// <summary>
		/// The string representing the minute unit (Min)
		/// </summary>
		public string MinuteStr
		{
			get { return mMinuteStr; }
			set { mMinuteStr = value; }
		}

		/// <summary>
		/// The string representing plural of the minute unit (Mins)
		/// </summary>
		public string MinutesStr
		{
			get { return mMinutesStr; }
			set { mMinutesStr = value; }
		}

		/// <summary>
		/// The string representing the hour unit (Hr)
		/// </summary>
		public string HourStr
		{
			get { return mHourStr; }
			set { mHourStr = value; }
		}

		/// <summary>
		/// The string representing plural of the hour unit (Hrs)
		/// </summary>
		public string HoursStr
		{
			get { return mHoursStr; }
			set { mHoursStr = value; }
		}

		/// <summary>
		/// The string representing the day unit (Day)
		/// </summary>
		public string DayStr
		{
			get { return mDayStr; }
			set { mDayStr = value; }
		}

		/// <summary>
		/// The string representing plural of the day unit (Days)
		/// </summary>
		public string DaysStr
		{
			get { return mDaysStr; }
			set { mDaysStr = value; }
		}

		/// <summary>
		/// The string representing the week unit (Wk)
		/// </summary>
		public string WeekStr
		{
			get { return mWeekStr; }
			set { mWeekStr = value; }
		}

		/// <summary>
		/// The string representing plural of the week unit (Wks)
		/// </summary>
		public string WeeksStr
		{
			get { return mWeeksStr; }
			set { mWeeksStr = value; }
		}

		/// <summary>
		/// The string representing the year unit (Yr)
		/// </summary>
		public string YearStr
		{
			get { return mYearStr; }
			set { mYearStr = value; }
		}

		/// <summary>
		/// The string representing plural of the year unit (Yrs)
		/// </summary>
		public string YearsStr
		{
			get { return mYearsStr; }
			set { mYearsStr = value; }
		}

		/// <summary>
		/// The format string for time of day
		/// </summary>
		public string HmsFormatStr
		{
			get { return mHmsFormatStr; }
			set { mHmsFormatStr = value; }
		}

		/// <summary>
		/// The number of decimal places for display
		/// </summary>
		public int Decimals
		{
			get { return mDecimals; }
			set { mDecimals = value; }
		}

		/// <summary>
		/// Flag for 0-padding
		/// </summary>
		public bool ZeroPad
		{
			get { return mZeroPad; }
			set { mZeroPad = value; }
		}

		/// <summary>
		/// Gets a string representing a double value expressed with the specified input units, using the current format
		/// </summary>
		/// <param name="value">Value converted into a string</param>
		/// <returns>A string</returns>
		public string ToString(double value, TimeConverter.Units units)
		{
			return ToString(TimeSpan.FromSeconds(Convert(value, units, Units.SEC)));
		}

		/// <summary>
		/// Gets a string representing a TimeSpan value, using the current format
		/// </summary>
		/// <param name="value">Value converted into a string</param>
		/// <returns>A string</returns>
		public string ToString(TimeSpan value)
		{
			Formats format;
			if (mFormat == Formats.ADAPTIVE)
			{
				// use the most intuitive format
				if (Convert(value.TotalDays, Units.DAY, Units.YR) >= 1)
				{
					format = Formats.YR;
				}
				else if (value.TotalDays >= 7)
				{
					format = Formats.WK;
				}
				else if (value.TotalDays >= 1)
				{
					format = Formats.DAY;
				}
				else if (value.TotalHours >= 1)
				{
					format = Formats.HR;
				}
				else if (value.TotalMinutes >= 1)
				{
					format = Formats.MIN;
				}
				else if (value.TotalSeconds >= 1)
				{
					format = Formats.SEC;
				}
				else
				{
					format = Formats.MS;
				}
			}
			else
			{
				format = mFormat;
			}

			string valueStr;
			switch (format)
			{
				case Formats.MS:
					valueStr = string.Format(mElementFormatStr, DoubleToString(value.TotalMilliseconds, 1),
						value.TotalMilliseconds == 1 ? mMillisecondStr : mMillisecondsStr);
					break;
				case Formats.SEC:
					valueStr = string.Format(mElementFormatStr, DoubleToString(value.TotalSeconds, 1),
						value.TotalSeconds == 1 ? mSecondStr : mSecondsStr);
					break;
				case Formats.MIN:
					valueStr = string.Format(mElementFormatStr, DoubleToString(value.TotalMinutes, 1),
						value.TotalMinutes == 1 ? mMinuteStr : mMinutesStr);
					break;
				case Formats.HR:
					valueStr = string.Format(mElementFormatStr, DoubleToString(value.TotalHours, 1),
						value.TotalHours == 1 ? mHourStr : mHoursStr);
					break;
				case Formats.DAY:
					valueStr = string.Format(mElementFormatStr, DoubleToString(value.TotalDays, 1),
						value.TotalDays == 1 ? mDayStr : mDaysStr);
					break;
				case Formats.WK:
					double weekValue = Convert(value.TotalDays, Units.DAY, Units.WK);
					valueStr = string.Format(mElementFormatStr, DoubleToString(weekValue, 1),
						value.TotalDays == 7 ? mWeekStr : mWeeksStr);
					break;
				case Formats.YR:
					double yearValue = Convert(value.TotalDays, Units.DAY, Units.YR);
					valueStr = string.Format(mElementFormatStr, DoubleToString(yearValue, 1),
						yearValue == 1 ? mYearStr : mYearsStr);
					break;
				case Formats.HMS:
					int hrs, mins;
					double secs;
					TimeHelper.TimeSpanToHms(value, mDecimals, out hrs, out mins, out secs);
					valueStr = string.Format(mElementFormatStr, string.Format(mHmsFormatStr,
						value.TotalSeconds < 0 ? "-" : string.Empty, IntToString(Math.Abs(hrs), 2),
						IntToString(Math.Abs(mins), 2), DoubleToString(Math.Abs(secs), 2)), string.Empty);
					break;
				default:
					throw new ArgumentException("Unsupported format", "format");
			}

			return StringHelper.ReplaceWhitespace(valueStr, " ").Trim();
		}

		#endregion

		#region Private methods

		private string IntToString(int value, int length)
		{
			string format = this.mZeroPad ? new string('0', length) : "0";
			return value.ToString(format);
		}

		private string DoubleToString(double value, int length)
		{
			string format = (this.mZeroPad ? new string('0', length) + "." + new string('0', this.mDecimals) :
				"0." + new string('#', this.mDecimals));
			return value.ToString(format);
		}

		#endregion

		#region Static functions

		/// <summary>
		/// Converts a value between time units
		/// </summary>
		/// <param name="value">Value converted</param>
		/// <param name="inUnits">Input units of value</param>
		/// <param name="outUnits">Output units of calculation</param>
		/// <returns>Converted value with specified output units</returns>
		public static double Convert(double value, TimeConverter.Units inUnits, TimeConverter.Units outUnits)
		{
			double outValue;

			if (inUnits == outUnits)
			{
				// no conversion necessary
				outValue = value;
			}
			else
			{
				// convert to seconds first
				double secValue;
				switch (inUnits)
				{
					case TimeConverter.Units.SEC:
						secValue = value;
						break;
					case TimeConverter.Units.MIN:
						secValue = value / TimeConverter.SecToMin;
						break;
					case TimeConverter.Units.HR:
						secValue = value / TimeConverter.SecToHr;
						break;
					case TimeConverter.Units.DAY:
						secValue = value / TimeConverter.SecToDay;
						break;
					case TimeConverter.Units.WK:
						secValue = value / TimeConverter.SecToWk;
						break;
					case TimeConverter.Units.YR:
						secValue = value / TimeConverter.SecToYr;
						break;
					default:
						throw new ArgumentException("Unsupported units", "inUnits");
				}

				// then convert to target units
				switch (outUnits)
				{
					case TimeConverter.Units.SEC:
						outValue = secValue;
						break;
					case TimeConverter.Units.MIN:
						outValue = secValue * TimeConverter.SecToMin;
						break;
					case TimeConverter.Units.HR:
						outValue = secValue * TimeConverter.SecToHr;
						break;
					case TimeConverter.Units.DAY:
						outValue = secValue * TimeConverter.SecToDay;
						break;
					case TimeConverter.Units.WK:
						outValue = secValue * TimeConverter.SecToWk;
						break;
					case TimeConverter.Units.YR:
						outValue = secValue * TimeConverter.SecToYr;
						break;
					default:
						throw new ArgumentException("Unsupported units", "outUnits");
				}
			}

			return outValue;
		}

		#endregion
	}
}
