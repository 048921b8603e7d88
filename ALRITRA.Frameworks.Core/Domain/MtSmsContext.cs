namespace ALRITRA.Frameworks.Core.Domain
{
	/// <summary>
	/// A set of values that indicate the purpose of an SMS message.
	/// </summary>
	public enum MtSmsContext
	{
		/// <summary>
		/// No context; this SMS is a ping.
		/// </summary>
		None = 0,

		/// <summary>
		/// This SMS is going to the device.
		/// </summary>
		DeviceSms
	};
}
