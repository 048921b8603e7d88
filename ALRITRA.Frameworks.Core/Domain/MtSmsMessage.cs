/*
 * A text message to be sent: the recipient number plus SmsMessage's body and id. The two-argument
 * constructor passes a null id.
 */
using System.Runtime.Serialization;
using ALRITRA.Frameworks.Core.Validation;

namespace ALRITRA.Frameworks.Core.Domain
{
	/// <summary>
	/// A short text message to be sent to a PhoneNumber.
	/// </summary>
	[DataContract(Namespace = "http://fleetco.example/frameworks/core/wcf/v1")]
	public class MtSmsMessage : SmsMessage
	{
		private PhoneNumber mToNumber;

		[DataMember(Name = "ToNumber")]
		public PhoneNumber ToNumber { get { return mToNumber; } set { mToNumber = value; } }

		public MtSmsMessage() : base()
		{
		}

		public MtSmsMessage(string body, PhoneNumber toNumber)
			: this(body, toNumber, null)
		{
		}

		public MtSmsMessage(string body, PhoneNumber toNumber, string id)
			: base(body, id)
		{
			mToNumber = toNumber;
		}

		public override void Validate(ValidationResult vr)
		{
			// Both checks always run, with no early return after the first, and an empty string
			// counts as a missing Body.
			vr.AddErrorIf(string.IsNullOrEmpty(Body), "Body");
			vr.AddErrorIf(mToNumber == null, "ToNumber");
		}

		public override string ToString()
		{
			return string.Format("[MtSmsMessage b='{0}' t='{1}' id='{2}']", Body, mToNumber, Id);
		}
	}
}
