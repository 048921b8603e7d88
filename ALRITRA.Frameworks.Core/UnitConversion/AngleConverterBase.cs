/*
 * Splits an angle in decimal degrees into formatted degree, minute and second strings for derived
 * converters, using the settings those converters assign: format strings, Decimals, ZeroPad and
 * Terse. Format prints decimal degrees when no minutes format is set, degrees and decimal minutes
 * when a minutes format but no seconds format is set, and degrees, whole minutes and decimal
 * seconds otherwise. The private helpers turn Decimals and ZeroPad into .NET custom numeric format
 * strings.
 */
using System;

namespace ALRITRA.Frameworks.Core.UnitConversion {
	public abstract class AngleConverterBase {
		#region Public Properties

		public string DegreesFormatStr {
			get {return mDegreesFormatStr;} set {mDegreesFormatStr = value;}
		}
		public string MinutesFormatStr {
			get {return mMinutesFormatStr;} set {mMinutesFormatStr = value;}
		}
		public string SecondsFormatStr {
			get {return mSecondsFormatStr;} set {mSecondsFormatStr = value;}
		}
		public bool Terse {
			get {return mTerse;} set {mTerse = value;}
		}
		public int Decimals {
			get {return mDecimals;} set {mDecimals = value;}
		}
		public bool ZeroPad {
			get {return mZeroPad;} set {mZeroPad = value;}
		}

		#endregion
		#region Protected Members

		protected void Format(
			double degrees, int degreesLength, bool zeroIs360,
			out string degreesStr, out string minutesStr, out string secondsStr
		) {
			minutesStr = string.Empty;
			secondsStr = string.Empty;
			if(string.IsNullOrEmpty(mMinutesFormatStr)) {
				// Only the magnitude is printed, so the sign has to come from the caller's own
				// sign format.
				double val = MathHelper.UnwindAngle(System.Math.Round(degrees, this.mDecimals));
				if(zeroIs360 && (val == 0.0)) {val = 360.0;}
				degreesStr = string.Format(
					this.mDegreesFormatStr,
					this.DoubleToString(System.Math.Abs(val), degreesLength)
				);
			} else {
				int sign;
				int degs;
				if(string.IsNullOrEmpty(mSecondsFormatStr)) {
					double mins;
					MathHelper.DegreesToDm(degrees, this.mDecimals, out sign, out degs, out mins);
					degs = (int) MathHelper.UnwindAngle(degs);
					// The 360 substitution applies only when degrees are zero and the minutes also
					// round to zero at Decimals places.
					if(zeroIs360 && (degs == 0) && (System.Math.Round(mins, this.mDecimals) == 0.0)) {degs = 360;}
					// With Terse set, zero minutes leave minutesStr empty.
					if(!mTerse || (mins != 0.0)) {minutesStr = string.Format(this.mMinutesFormatStr, DoubleToString(mins, 2));}
				} else {
					int mins;
					double secs;
					MathHelper.DegreesToDms(degrees, this.mDecimals, out sign, out degs, out mins, out secs);
					degs = (int) MathHelper.UnwindAngle(degs);
					if(zeroIs360 && (degs == 0) && (mins == 0) && (System.Math.Round(secs, this.mDecimals) == 0.0)) {
						degs = 360;
					}
					if(!mTerse || (mins != 0)) {minutesStr = string.Format(this.mMinutesFormatStr, this.IntToString(mins, 2));}
					if(!mTerse || (secs != 0.0)) {secondsStr = string.Format(this.mSecondsFormatStr, this.DoubleToString(secs, 2));}
				}
				degreesStr = string.Format(this.mDegreesFormatStr, this.IntToString(degs, degreesLength));
			}
		}

		#endregion
		#region Private Members

		private string mDegreesFormatStr;
		private string mMinutesFormatStr;
		private string mSecondsFormatStr;
		private bool mTerse = false;
		private int mDecimals;
		private bool mZeroPad;

		/// <summary>
		/// With ZeroPad, intPartLength 3 and Decimals 1 give "000.0", so 7.5 prints as "007.5";
		/// without ZeroPad the format is "0.#", so 7.0 prints as "7".
		/// </summary>
		private string DoubleToString(double value, int intPartLength) {
			string formatStr =
				this.mZeroPad ?
					new String('0', intPartLength) + "." + new System.String('0', mDecimals) :
					"0." + new String('#', mDecimals);
			return value.ToString(formatStr);
		}

		/// <summary>
		/// With ZeroPad and length 2, the value 7 prints as "07".
		/// </summary>
		private string IntToString(int value, int length) {
			string formatStr = (this.mZeroPad ? new String('0', length) : "0");
			return value.ToString(formatStr);
		}

		#endregion
	}
}
