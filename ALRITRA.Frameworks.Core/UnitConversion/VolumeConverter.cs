using System;

namespace ALRITRA.Frameworks.Core.UnitConversion
{
	/// <summary>
	/// Converts volume units
	/// </summary>
	public class VolumeConverter : ICloneable
	{
		#region Supporting types

		/// <summary>
		/// Input and output units
		/// </summary>
		public enum Units
		{
			/// <summary>
			/// Liter(s)
			/// </summary>
			L,

			/// <summary>
			/// (U.S.) Gallon(s)
			/// </summary>
			USG
		}

		#endregion

		#region Private fields

		private string mElementFormatStr;
		private string mValueFormatStr;
		private Units mOutUnits;

		#endregion

		#region Public constants

		/// <summary>
		/// Liters to US gallons factor
		/// </summary>
		public const double LToUSG = 0.264172;

		#endregion

		#region Construction

		/// <summary>
		/// Default constructor
		/// </summary>
		public VolumeConverter()
			: this(VolumeConverter.Units.L)
		{
		}

		/// <summary>
		/// Initializing constructor
		/// </summary>
		/// <param name="outUnits">Output units</param>
		public VolumeConverter(VolumeConverter.Units outUnits)
		{
			this.Init(outUnits);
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
		/// <param name="outUnits">Output units</param>
		public void Init(VolumeConverter.Units outUnits)
		{
			this.mOutUnits = outUnits;

			switch (outUnits)
			{
				case VolumeConverter.Units.L:
					this.mElementFormatStr = Properties.Resources.LFmtStr;
					this.mValueFormatStr = "0.";
					break;
				case VolumeConverter.Units.USG:
					this.mElementFormatStr = Properties.Resources.USGFmtStr;
					this.mValueFormatStr = "0.";
					break;
				default:
					throw new ArgumentException("Unsupported units", "outUnits");
			}
		}

		#endregion

		#region Public properties

		/// <summary>
		/// The element format
		/// </summary>
		public string ElementFormatStr
		{
			get { return mElementFormatStr; }
			set { mElementFormatStr = value; }
		}

		/// <summary>
		/// The value format
		/// </summary>
		public string ValueFormatStr
		{
			get { return mValueFormatStr; }
			set { mValueFormatStr = value; }
		}

		/// <summary>
		/// Gets a string representing a double value expressed with the specified input units, using the current format
		/// </summary>
		/// <param name="value">Value converted into a string</param>
		/// <returns>A string</returns>
		public string ToString(double value, Units units)
		{
			string valueStr = string.Format(mElementFormatStr, Convert(value, units).ToString(mValueFormatStr));
			return StringHelper.ReplaceWhitespace(valueStr, " ").Trim();
		}

		/// <summary>
		/// The output units
		/// </summary>
		public Units OutUnits
		{
			get { return mOutUnits; }
			set { Init(value); }
		}

		/// <summary>
		/// Gets the value converted to the specified units
		/// </summary>
		/// <param name="value">Value to convert</param>
		/// <param name="inUnits">Input units</param>
		/// <returns>Converted value</returns>
		public double Convert(double value, Units inUnits)
		{
			return Convert(value, inUnits, this.mOutUnits);
		}

		#endregion

		#region Static functions

		/// <summary>
		/// Converts a value between volume units
		/// </summary>
		/// <param name="value">Value converted</param>
		/// <param name="inUnits">Input units of value</param>
		/// <param name="outUnits">Output units of calculation</param>
		/// <returns>Converted value with specified output units</returns>
		public static double Convert(double value, Units inUnits, Units outUnits)
		{
			double outValue;

			if (inUnits == outUnits)
			{
				// no conversion necessary
				outValue = value;
			}
			else
			{
				// convert to liters first
				double lValue;
				switch (inUnits)
				{
					case Units.L:
						lValue = value;
						break;
					case Units.USG:
						lValue = value / VolumeConverter.LToUSG;
						break;
					default:
						throw new ArgumentException("Unsupported units", "inUnits");
				}

				// then convert to target units
				switch (outUnits)
				{
					case Units.L:
						outValue = lValue;
						break;
					case Units.USG:
						outValue = lValue * VolumeConverter.LToUSG;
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
