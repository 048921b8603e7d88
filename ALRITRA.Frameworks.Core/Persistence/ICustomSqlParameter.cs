namespace ALRITRA.Frameworks.Core.Persistence
{
	/// <summary>
	/// Provides an interface that allows us to create custom types of SQL parameters beyond what is supported
	/// by default in the framework.
	/// </summary>
	public interface ICustomSqlParameter
	{
		/// <summary>
		/// Returns value of the parameter that can be passed to the data store.
		/// </summary>
		object SqlParameterValue { get; }
	}
}
