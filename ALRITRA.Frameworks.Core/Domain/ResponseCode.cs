/*
 * A named numeric result code. Success is judged from the number alone, and two codes are equal
 * when their numbers match.
 */
using System;

using System.Runtime.Serialization;

namespace ALRITRA.Frameworks.Core.Domain
{
	[DataContract(Namespace = "http://fleetco.example/frameworks/core/wcf/v1")]
	public class ResponseCode
	{
		public const int ExtendedCodeBaseValue = 1000;

		private string mName = CommonResponseCodes.cBadResponseCodeName;
		private int mValue = CommonResponseCodes.cBadResponseCodeValue;

		public ResponseCode()
		{
		}

		public ResponseCode(string name, int value)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}

			mName = name;
			mValue = value;
		}

		[DataMember(Name = "Name")]
		public string Name
		{
			get { return mName; }
			set
			{
				// An empty name is rejected with ArgumentNullException here too, as in the
				// constructor.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException("value");
				}

				mName = value;
			}
		}

		[DataMember(Name = "Value")]
		public int Value
		{
			get { return mValue; }
			set { mValue = value; }
		}

		public bool Succeeded
		{
			// Zero and every positive value count as success; only negative values are failures.
			get { return mValue >= 0; }
		}

		public override string ToString()
		{
			return string.Format("['{0}' ({1})]", mName, mValue);
		}

		public override bool Equals(object obj)
		{
			ResponseCode rc = obj as ResponseCode;
			// Names are ignored, so ('A', 5) equals ('B', 5), which agrees with GetHashCode using
			// only the value.
			return (rc != null && this.mValue == rc.mValue);
		}

		public override int GetHashCode()
		{
			return mValue.GetHashCode();
		}
	}
}
