using System;
using System.Collections;

namespace ALRITRA.Frameworks.Core.Validation
{
	/// <summary>
	/// An exception for failed argument validation, which is also an ArgumentException.
	/// </summary>
	public class ArgumentInvalidException : ArgumentException
	{
		/// <summary>
		/// Gets the validation result that caused this ArgumentInvalidException.
		/// </summary>
		public ValidationResult Result { get { return mResult; } }
		/// <summary>
		/// Gets the exception message text.
		/// </summary>
		public override string Message { get { return mMessage; } }
		/// <summary>
		/// Gets the name of the parameter passed to the validation function.
		/// </summary>
		public override string ParamName { get { return mParamName; } }

		/// <summary>
		/// Constructs an ArgumentInvalidException from a validation result.
		/// </summary>
		/// <param name="result">The validation results.</param>
		public ArgumentInvalidException(ValidationResult result)
			: this(null, result)
		{
		}
		/// <summary>
		/// Constructs an ArgumentInvalidException from a validation result, with
		/// explicit specification of the parameter name passed to the callee.
		/// </summary>
		/// <param name="result">The validation results.</param>
		/// <param name="paramName">The parameter name</param>
		public ArgumentInvalidException( string paramName, ValidationResult result )
		{
			if ( result == null )
				throw new ArgumentNullException( "result" );

			mParamName = paramName;
			mResult = result;

			// ParamName is kept separate from the message, so the base ArgumentException text adds
			// nothing; a null or empty name drops the line.
			string pn = !String.IsNullOrEmpty( paramName ) ? String.Format( "Parameter name: {0}\n", paramName ) : String.Empty;
			mMessage = String.Format(
				"Parameter is invalid.\n{0}Validation errors: '{1}'",
				pn, StringHelper.Join( "', '", result.GetErrors() ) );
		}

		/// <summary>
		/// Throws this exception if a validation fails.
		/// </summary>
		/// <param name="items">An enumerable list of items.</param>
		/// <param name="allowNulls">If <c>true</c>, then null items allowed.</param>
		/// <param name="paramName">The name of the parameter</param>
		public static void ThrowIfInvalid( IEnumerable items, bool allowNulls, string paramName )
		{
			ValidationResult r = ValidationHelper.Validate( items, allowNulls );
			if ( !r.IsValid )
				throw new ArgumentInvalidException( paramName, r );
		}
		/// <summary>
		/// Throws this exception if a validation fails.
		/// </summary>
		/// <param name="items">An enumerable list of items.</param>
		/// <param name="allowNulls">If <c>true</c>, then null items allowed.</param>
		public static void ThrowIfInvalid( IEnumerable items, bool allowNulls )
		{
			ValidationResult r = ValidationHelper.Validate( items, allowNulls );
			if ( !r.IsValid )
				throw new ArgumentInvalidException( r );
		}
		/// <summary>
		/// Throws this exception if validation fails.
		/// </summary>
		/// <param name="item">The object to validate</param>
		/// <param name="paramName">The name of the parameter</param>
		public static void ThrowIfInvalid( object item, string paramName )
		{
			ValidationResult r = ValidationHelper.Validate( item );
			if ( !r.IsValid )
				throw new ArgumentInvalidException( paramName, r );
		}
		/// <summary>
		/// Throws this exception if validation fails.
		/// </summary>
		/// <param name="item">The object to validate</param>
		public static void ThrowIfInvalid( object item )
		{
			ValidationResult r = ValidationHelper.Validate( item );
			if ( !r.IsValid )
				throw new ArgumentInvalidException( r );
		}
		/// <summary>
		/// State variable for Result property
		/// </summary>
		private ValidationResult mResult;
		/// <summary>
		/// State variable for Message property
		/// </summary>
		private string mMessage;		// Set into Exception.Message property
		/// <summary>
		/// State variable for ParamName property
		/// </summary>
		private string mParamName;		// Set into ArgumentException.ParamName property
	}
}
