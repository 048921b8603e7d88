namespace ALRITRA.Frameworks.Core.Validation
{
	/// <summary>
	/// Provides an interface by which an object can determine its valid state.
	/// </summary>
	public interface IValidatable
	{
		/// <summary>
		/// Determines validity of the current state of the implementing object.
		/// </summary>
		/// <param name="vr">Pass a ValidationResult object for the object to add errors to, or a new ValidationResult
		/// object if none is being passed in.</param>
		void Validate(ValidationResult vr);
	}
}
