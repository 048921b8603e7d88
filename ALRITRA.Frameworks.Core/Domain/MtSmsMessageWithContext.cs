using System;
using System.Runtime.Serialization;
using ALRITRA.Frameworks.Core.Validation;

namespace ALRITRA.Frameworks.Core.Domain
{
    /// <summary>
    /// A short text message to be sent to a PhoneNumber, with a context.
    /// </summary>
    [DataContract(Namespace = "http://fleetco.example/frameworks/core/wcf/v1")]
    public class MtSmsMessageWithContext
    {
        /// <summary>
        /// The context may be null, but the message may not.
        /// </summary>
        public MtSmsMessageWithContext(MtSmsMessage sms, MtSmsContext context)
        {
            if (sms == null)
                throw new ArgumentNullException("sms");

            Sms = sms;
            Context = context;
        }

        [DataMember(Name = "Sms")]
        public MtSmsMessage Sms { get; set; }

        [DataMember(Name = "Context")]
        public MtSmsContext Context { get; set; }
    }
}
