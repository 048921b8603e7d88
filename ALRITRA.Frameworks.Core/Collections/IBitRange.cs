namespace ALRITRA.Frameworks.Core.Collections
{
	/// <summary>
	/// Whether EndBit is inclusive is left to each implementation.
	/// </summary>
	public interface IBitRange
	{
		/// <summary>
		/// Defines the beginning bit of the range.
		/// </summary>
		int StartBit { get; }

		/// <summary>
		/// Defines the end bit of the range.
		/// </summary>
		int EndBit { get; }
	}
}
