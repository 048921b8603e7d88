/*
 * A response holding a ResponseCode and optional details text, with Succeeded taken from the code.
 * The constructor and the Code setter both reject a null code. CodeEquals tests any Response
 * against a given code.
 */
using System;
using System.Runtime.Serialization;

namespace ALRITRA.Frameworks.Core.Domain
{
	[DataContract(Namespace = "http://fleetco.example/frameworks/core/wcf/v1")]
	public class SimpleResponse : Response
	{
		private string mDetails;
		/// <summary>
		/// The parameterless constructor leaves this default in place.
		/// </summary>
		private ResponseCode mCode = CommonResponseCodes.BadResponseCode;

		public SimpleResponse() : base()
		{
		}

		public SimpleResponse(ResponseCode code) : this(code, null)
		{
		}

        public SimpleResponse(ResponseCode code, string details)
        {
            if (code == null)
            {
                throw new ArgumentNullException("code");
            }

            mCode = code;
            mDetails = details;
        }

        public static bool CodeEquals(Response response, ResponseCode code)
		{
			if (code == null)
			{
				throw new ArgumentNullException("code");
			}

			// A null response or any other Response type gives false. The match uses
			// ResponseCode.Equals, so only the numeric values are compared.
			return (response is SimpleResponse) ? code.Equals(((SimpleResponse)response).Code) : false;
		}

		public override bool Succeeded
		{
			get { return mCode.Succeeded; }
		}

		[DataMember(Name = "Details")]
		public string Details
		{
			get { return mDetails; }
			set { mDetails = value; }
		}

		[DataMember(Name = "Code")]
		public ResponseCode Code
		{
			get { return mCode; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				mCode = value;
			}
		}

		public override string ToString()
		{
			return string.Format("[SimpleResponse s={0} c={1} d='{2}']", Succeeded, mCode, mDetails);
		}
	}
}
