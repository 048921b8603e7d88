namespace ALRITRA.Frameworks.Core.Domain
{
	/// <summary>
	/// Provides an interface for an identifiable entity.
	/// </summary>
	/// <typeparam name="TId">Id that we are using for our identifiable entity.</typeparam>
	public interface IIdentifiable<TId>
	{
		/// <summary>
		/// This is the Id parameter used to identify an entity.  Will be Null if the identifiable is new.
		/// </summary>
		TId Id { get; }
	}
}
