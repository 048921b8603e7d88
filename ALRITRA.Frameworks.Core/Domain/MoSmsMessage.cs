/*
 * A received text message: the sender's number, the body and id held by SmsMessage, and optionally
 * the id of the message it answers. The shorter constructors chain to the four-argument one,
 * passing null for any id not supplied. Validation requires only a sender.
 */
using System.Linq;
using System.Runtime.Serialization;
using ALRITRA.Frameworks.Core.Validation;

namespace ALRITRA.Frameworks.Core.Domain
{
	/// <summary>
	/// A message received from a PhoneNumber.
	/// </summary>
	[DataContract(Namespace = "http://fleetco.example/frameworks/core/wcf/v1")]
	public class MoSmsMessage : SmsMessage
	{
		private PhoneNumber mFromNumber;
		private string mInReplyToId;

		[DataMember(Name = "FromNumber")]
		public PhoneNumber FromNumber { get { return mFromNumber; } set { mFromNumber = value; } }

		[DataMember(Name = "InReplyToId")]
		public string InReplyToId { get { return mInReplyToId; } set { mInReplyToId = value; } }

		public MoSmsMessage() : base()
		{
		}

		public MoSmsMessage(string body, PhoneNumber fromNumber)
			: this(body, fromNumber, null, null)
		{
		}

		public MoSmsMessage(string body, PhoneNumber fromNumber, string id)
			: this(body, fromNumber, id, null)
		{
		}

		public MoSmsMessage(string body, PhoneNumber fromNumber, string id, string inReplyToId)
			: base(body, id)
		{
			mFromNumber = fromNumber;
			mInReplyToId = inReplyToId;
		}

		public override void Validate(ValidationResult vr)
		{
			// An empty or null Body passes here, unlike in MtSmsMessage; only a missing sender is
			// reported.
			vr.AddErrorIf(mFromNumber == null, "FromNumber");
		}

		public override string ToString()
		{
			return string.Format("[MoSmsMessage b='{0}' f='{1}' id='{2}' irt='{3}']", Body, mFromNumber, Id, mInReplyToId);
		}
	}
}
