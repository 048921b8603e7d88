using System;

namespace ALRITRA.Frameworks.Core.UnitConversion {
	/// <summary>Converts an area from square metres to a variety of other formats.</summary>
	public class AreaConverter : ICloneable {

		#region Public Constants

		/// <summary>Length units supported by this class.</summary>
		public enum Units {
			/// <summary>Square Metres.</summary>
			M2,
			/// <summary>Square Feet.</summary>
			FT2,
			/// <summary>Acres.</summary>
			ACRES,
			/// <summary>Hectares.</summary>
			HA,
			/// <summary>Square Kilometres.</summary>
			KM2,
			/// <summary>Square Miles.</summary>
			MI2,
			/// <summary>Square Nautical miles.</summary>
			NM2,
		}

		#region Unit conversion constants

		/// <summary>Conversion factor from square metres to square feet.</summary>
		public const double M2ToFt2 = 10.76391044943201;

		/// <summary>Conversion factor from square metres to hectares.</summary>
		public const double M2ToHa = 0.0001;

		/// <summary>Conversion factor from square metres to acres.</summary>
		public const double M2ToAcres = 0.0002471053822183657;

		/// <summary>Conversion factor from square metres to square kilometres.</summary>
		public const double M2ToKm2 = 0.000001;

		/// <summary>Conversion factor from square metres to square miles.</summary>
		public const double M2ToMi2 = 0.0000003861021597161964;

		/// <summary>Conversion factor from square metres to square nautical miles.</summary>
		public const double M2ToNm2 = 0.00000029155334910598083;

		#endregion

		#endregion

		#region Public Constructors

		/// <summary>
		/// Initializes a new instance of the AreaConverter class with <see cref="Units.M2">Units.M2</see>.
		/// </summary>
		public AreaConverter() : this(Units.M2) {}

		/// <summary>Initializes a new instance of the AreaConverter class with the specified units.</summary>
		/// <param name="outUnits"></param>
		public AreaConverter(Units outUnits) { this.Init(outUnits); }

		#endregion
		#region ICloneable implementation

		/// <summary>Creates a shallow copy.</summary>
		public object Clone() {return this.MemberwiseClone();}

		#endregion
		#region Public Properties

		/// <summary>The element format string to use with <c>String.Format</c>.</summary>
		/// <remarks>
		/// The string recognized by this property is expected to contain a single substitution
		/// that accepts a string representing the value according to the <see cref="ValueFormatStr"/>.
		/// </remarks>
		public string ElementFormatStr {
			get { return mElementFormatStr; } set { mElementFormatStr = value; }
		}

		/// <summary>The value format string to use with <c>String.Format</c>.</summary>
		/// <remarks>
		/// The string recognized by this property is expected to contain a single substituion,
		/// and is appropriate for the type <c>double</c>.
		/// For example, the <see cref="Units.M2">M2</see> format uses the following format string:
		/// <code>0.</code>
		/// </remarks>
		public string ValueFormatStr {
			get { return mValueFormatStr; } set { mValueFormatStr = value; }
		}

		#endregion
		#region Public Member Methods

		/// <summary>Assigns formatting properties based on the specified named format.</summary>
		/// <param name="outUnits">One of the <see cref="Units"/> recognized by this class.</param>
		public void Init(Units outUnits) {
			mOutUnits = outUnits;
			switch(outUnits) {
				case Units.M2:
					mElementFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.M2FmtStr;
					// "0." prints no decimals; for example, 12.6 prints as "13.".
					mValueFormatStr = "0.";
					break;
				case Units.FT2:
					mElementFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.Ft2FmtStr;
					mValueFormatStr = "0.";
					break;
				case Units.ACRES:
					mElementFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.AcresFmtStr;
					mValueFormatStr = "0.#";
					break;
				case Units.HA:
					mElementFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.HaFmtStr;
					mValueFormatStr = "0.#";
					break;
				case Units.KM2:
					mElementFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.Km2FmtStr;
					mValueFormatStr = "0.###";
					break;
				case Units.MI2:
					mElementFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.Mi2FmtStr;
					mValueFormatStr = "0.###";
					break;
				case Units.NM2:
					mElementFormatStr = ALRITRA.Frameworks.Core.Properties.Resources.Nm2FmtStr;
					mValueFormatStr = "0.###";
					break;
				default:
					throw new System.ArgumentException("Unsupported units", "outUnits");
			}
		}

		/// <summary>Formats the area.</summary>
		/// <param name="value">The area.</param>
		/// <param name="inUnits">The units of the specified value.</param>
		/// <returns>The string representation of the area.</returns>
		public string ToString(double value, Units inUnits) {
			string elementFormatStr = string.Format(
				this.mElementFormatStr, this.Convert(value, inUnits).ToString(this.mValueFormatStr)
			);
			return StringHelper.ReplaceWhitespace(elementFormatStr, " ").Trim();
		}

		/// <summary>The output units of <see cref="ToString"/>; setting it assigns their formatting, as <see cref="Init"/> does.</summary>
		public Units OutUnits {
			get {return mOutUnits;} set {Init(value);}
		}

		/// <returns>The specified value converted to this instance's output units.</returns>
		public double Convert(double value, Units inUnits) {
			return Convert(value, inUnits, mOutUnits);
		}

		/// <returns>The specified value converted to the specified output units.</returns>
		public static double Convert(double value, Units inUnits, Units outUnits) {
			double valM2; // Begin by converting to square metres
			if(inUnits == outUnits) {
				return value;
			} else switch(inUnits) {
				case Units.M2:
					valM2 = value;
					break;
				case Units.FT2:
					valM2 = value / M2ToFt2;
					break;
				case Units.ACRES:
					valM2 = value / M2ToAcres;
					break;
				case Units.HA:
					valM2 = value / M2ToHa;
					break;
				case Units.KM2:
					valM2 = value / M2ToKm2;
					break;
				case Units.MI2:
					valM2 = value / M2ToMi2;
					break;
				case Units.NM2:
					valM2 = value / M2ToNm2;
					break;
				default:
					throw new System.ArgumentException("Unsupported units", "inUnits");
			}

			switch(outUnits) { // Now convert from square metres.
				case Units.M2:
					return valM2;
				case Units.FT2:
					return valM2 * M2ToFt2;
				case Units.ACRES:
					return valM2 * M2ToAcres;
				case Units.HA:
					return valM2 * M2ToHa;
				case Units.KM2:
					return valM2 * M2ToKm2;
				case Units.MI2:
					return valM2 * M2ToMi2;
				case Units.NM2:
					return valM2 * M2ToNm2;
				default:
					throw new System.ArgumentException("Unsupported units", "outUnits");
			}
		}

		#endregion

		#region Private Members

		private string mElementFormatStr;
		private string mValueFormatStr;
		private Units mOutUnits;

		#endregion
	}
}
