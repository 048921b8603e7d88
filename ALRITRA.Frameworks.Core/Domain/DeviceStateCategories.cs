namespace ALRITRA.Frameworks.Core.Domain
{
	#region Device State Categories
	/// <summary>
	/// All value parameters are in all caps; the actual values transmitted back to us and stored in the database are
	/// otherwise in whatever case format the protocol handler likes it (typically lowercase). These are analogous to
	/// enums except that any protocol layer can provide any state value, including ones we haven't encountered before, and because
	/// they're stored as strings in the database, we can store anything we receive even if the enums do not change.
	/// </summary>
	public static class DeviceStateCategories
	{
		/// <summary>
		/// Engine state category of the device
		/// </summary>
		public const string Engine = "ENGINE";

		/// <summary>
		/// Airborne state category of the vehicle
		/// </summary>
		public const string Airborne = "AIRBORNE";

		/// <summary>
		/// Indicates the specific engine state of the device, such as "OFF", etc.
		/// </summary>
		public enum EngineValues { Off, WarmingUp, On }

		/// <summary>
		/// Airborne state of the vehicle
		/// </summary>
		public enum AirborneValues { OnGround, Airborne }
	}
	#endregion Device States
}
