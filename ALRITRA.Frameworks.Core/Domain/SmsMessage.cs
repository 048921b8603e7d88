/*
 * Abstract base for text messages, holding a body and an id. Each subclass decides in Validate
 * which fields are required.
 */
using System.Runtime.Serialization;
using ALRITRA.Frameworks.Core.Validation;

namespace ALRITRA.Frameworks.Core.Domain
{
	/// <summary>
	/// Represents a short text message.
	/// </summary>
	[DataContract(Namespace = "http://fleetco.example/frameworks/core/wcf/v1")]
	public abstract class SmsMessage : IValidatable
	{
		private string mBody;
		private string mId;

		[DataMember(Name = "Body")]
		public string Body { get { return mBody; } set { mBody = value; } }

		[DataMember(Name = "Id")]
		public string Id { get { return mId; } set { mId = value; } }

		public SmsMessage()
		{
		}

		public SmsMessage(string body, string id)
		{
			mBody = body;
			mId = id;
		}

		/// <summary>
		/// Implementations record problems in the given result rather than throwing.
		/// </summary>
		public abstract void Validate(ValidationResult vr);
	}
}
