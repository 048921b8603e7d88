/*
 * A phone number kept both as the text it was given and as a normalized form: a plus sign followed
 * by 7 to 15 digits. The public constructor and the serializer's Text setter throw when the text
 * cannot be normalized, while TryCreate returns null instead. Equality, hashing and ordering use
 * the normalized form, but ToString and SqlParameterValue return the original text.
 */
using System;
using System.Text.RegularExpressions;

using System.Runtime.Serialization;

using ALRITRA.Frameworks.Core.Persistence;

namespace ALRITRA.Frameworks.Core.Domain
{
	[DataContract(Namespace = "http://fleetco.example/frameworks/core/wcf/v1")]
	public class PhoneNumber : ICustomSqlParameter, IComparable<PhoneNumber>
	{
		private static readonly Regex sWellFormedRegex = new Regex(@"^\+[0-9]{1,3}(?:[\.\-]?\([0-9]{0,13}\))?[0-9]*(?:[\.\-][0-9]+)*$", RegexOptions.Compiled | RegexOptions.CultureInvariant);
		private static readonly Regex sStripNonDigitsRegex = new Regex(@"[^\d]", RegexOptions.Compiled | RegexOptions.CultureInvariant);

		private string mNormalized;
		private string mText;

		public string Normalized
		{
			get { return mNormalized; }
		}

		[DataMember(Name = "Text")]
		private string Text_DataMember
		{
			get { return mText; }
			set
			{
				mText = value;
				mNormalized = TryNormalize(mText);
				if (string.IsNullOrEmpty(mNormalized))
				{
					throw new ArgumentException("Cannot be normalized", "value");
				}
			}
		}

		public PhoneNumber(string text)
		{
			mText = text;
			mNormalized = TryNormalize(mText);
			if (string.IsNullOrEmpty(mNormalized))
			{
				throw new ArgumentException("Cannot be normalized", "text");
			}
		}

		PhoneNumber(string text, string normalized)
		{
			mText = text;
			mNormalized = normalized;
		}

		public static PhoneNumber TryCreate(string text)
		{
			string normalized = TryNormalize(text);
			return string.IsNullOrEmpty(normalized) ? null : new PhoneNumber(text, normalized);
		}

		public override string ToString()
		{
			return mText;
		}

		public override int GetHashCode()
		{
			return mNormalized.GetHashCode();
		}

		/// <summary>
		/// "+1(555)123-4567" and "+1.555.123.4567" normalize alike, so they are equal and share a
		/// hash code.
		/// </summary>
		public override bool Equals(object obj)
		{
			PhoneNumber arg = obj as PhoneNumber;
			return (arg != null && string.Equals(mNormalized, arg.mNormalized));
		}

		public int CompareTo(PhoneNumber obj)
		{
			return (obj != null) ? mNormalized.CompareTo(obj.mNormalized) : 1;
		}

		/// <summary>
		/// Worked example: "+1(555)123-4567" matches the pattern of plus and country digits, an
		/// optional bracketed group, then digit groups joined by dots or dashes. Stripping
		/// non-digits leaves 15551234567, which has 11 digits, so the result is "+15551234567".
		/// Text without a leading plus, or with fewer than 7 or more than 15 digits, returns null.
		/// </summary>
		public static string TryNormalize(string text)
		{
			string stripped = StringHelper.ReplaceWhitespace(text, string.Empty);
			if (string.IsNullOrEmpty(stripped) || !sWellFormedRegex.IsMatch(stripped)) { return null; }

			stripped = sStripNonDigitsRegex.Replace(stripped, string.Empty);
			if (stripped.Length < 7 || stripped.Length > 15) { return null; }

			return '+' + stripped;
		}

		/// <summary>
		/// Returns the text as given, not the normalized form.
		/// </summary>
		public object SqlParameterValue
		{
			get { return this.mText; }
		}
	}
}
