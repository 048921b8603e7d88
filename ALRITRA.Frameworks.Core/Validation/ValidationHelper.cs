/*
 * Static shortcuts that create a fresh ValidationResult, run the matching Validate overload on it
 * and return it, so each call reports only its own errors.
 */
namespace ALRITRA.Frameworks.Core.Validation {
	public static class ValidationHelper {

		#region Public Member Methods

		/// <summary>
		/// A non-empty name prefixes the error messages for the collection's items.
		/// </summary>
		public static ValidationResult Validate(System.Collections.IEnumerable items, string name, bool allowNulls) {
			ValidationResult result = new ValidationResult();
			result.Validate(items, name, allowNulls);
			return result;
		}

		public static ValidationResult Validate(System.Collections.IEnumerable items, bool allowNulls) {
			ValidationResult result = new ValidationResult();
			result.Validate(items, allowNulls);
			return result;
		}

		public static ValidationResult Validate(object item, string name) {
			ValidationResult result = new ValidationResult();
			result.Validate(item, name);
			return result;
		}

		public static ValidationResult Validate(object item) {
			ValidationResult result = new ValidationResult();
			result.Validate(item);
			return result;
		}

		#endregion
	}
}
