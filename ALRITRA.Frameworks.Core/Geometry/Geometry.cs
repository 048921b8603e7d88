namespace ALRITRA.Frameworks.Core.Geometry
{
	using System;

	/// <summary>
	/// XmlSerializer writes these enum members by name, so renaming one in either enum breaks XML
	/// written earlier.
	/// </summary>
	[Serializable]
	public enum Poles { SOUTH, NORTH };

	[Serializable]
	public enum GeoReferenceFrames { DATUM, WGS84 };


	/// <summary>
	/// Used when doing calculations with geographic points
	/// </summary>
	public interface ICartPoint2d
	{
		/// <summary>
		/// current east-west position
		/// </summary>
		double X { get; }

		/// <summary>
		/// current north-south position
		/// </summary>
		double Y { get; }
	}


	/// <summary>
	/// An interface for geographic points
	/// </summary>
	public interface IGeoPoint2d
	{
		/// <summary>
		/// This vehicle's latitude
		/// </summary>
		double Lat { get; }

		/// <summary>
		/// This vehicle's longitude
		/// </summary>
		double Lon { get; }
	}
}
