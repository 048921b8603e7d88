/*
 * Exception that carries a ValidationResult and a message listing that result's errors. The static
 * ThrowIfInvalid overloads run ValidationHelper on an item or a collection and throw only when the
 * result has errors.
 */
namespace ALRITRA.Frameworks.Core.Validation {
	public class ValidationException : System.Exception {

		#region Public Properties

		public ValidationResult Result {
			get {return mResult;}
		}

		#endregion

		#region Public Member Methods

		/// <summary>
		/// The base constructor is never given the text, so Message returns the string built in
		/// this class's constructor.
		/// </summary>
		public override string Message {
			get {return mMessage;}
		}

		#endregion

		#region Public Members

		public ValidationException(ValidationResult result) : this(null, result) {}

		public ValidationException(string message, ValidationResult result) {
			if(result == null) {throw new System.ArgumentNullException("result");}
			mResult = result;
			// A null or empty message starts the text with "Validation failed.\n". The errors are
			// joined by StringHelper.Join with "', '" and wrapped in quotes, so errors a and b end
			// the text with "Validation errors: 'a', 'b'".
			string msgStr = string.IsNullOrEmpty(message) ? "Validation failed.\n" : string.Format("{0}\n", message);
			mMessage = string.Format("{0}Validation errors: '{1}'", msgStr, StringHelper.Join("', '", result.GetErrors()));
		}
		public static void ThrowIfInvalid(System.Collections.IEnumerable items, bool allowNulls, string message) {
			ValidationResult result = ValidationHelper.Validate(items, allowNulls);
			if(!result.IsValid) {throw new ValidationException(message, result);}
		}

		public static void ThrowIfInvalid(System.Collections.IEnumerable items, bool allowNulls) {
			ValidationResult result = ValidationHelper.Validate(items, allowNulls);
			if(!result.IsValid) {throw new ValidationException(result);}
		}

		public static void ThrowIfInvalid(object item, string message) {
			ValidationResult result = ValidationHelper.Validate(item);
			if(!result.IsValid) {throw new ValidationException(message, result);}
		}

		public static void ThrowIfInvalid(object item) {
			ValidationResult result = ValidationHelper.Validate(item);
			if(!result.IsValid) {throw new ValidationException(result);}
		}

		#endregion

		#region Private Members

		private ValidationResult mResult;
		private string mMessage;

		#endregion
	}
}
