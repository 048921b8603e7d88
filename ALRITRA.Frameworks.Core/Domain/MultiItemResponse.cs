/*
 * A response carrying an array of items. The array constructor marks it Success, while the
 * code-only constructors leave Items as an empty array. Neither the array constructor nor the
 * setter accepts null.
 */
using System;
using System.Runtime.Serialization;

namespace ALRITRA.Frameworks.Core.Domain
{
	/// <summary>
	/// The {0} is replaced by the data contract name of T, giving each item type its own contract
	/// name.
	/// </summary>
	[DataContract(Namespace = "http://fleetco.example/frameworks/core/wcf/v1", Name = "MultiItemResponseOf{0}")]
    public class MultiItemResponse<T> : SimpleResponse
	{
		private T[] mItems = new T[0];

		public MultiItemResponse()
			: base()
		{
		}

		public MultiItemResponse(ResponseCode code)
            : base(code)
		{
		}

		public MultiItemResponse(ResponseCode code, string details)
            : base(code, details)
		{
		}

		public MultiItemResponse(T[] items)
			: base(CommonResponseCodes.Success)
		{
			if (items == null)
			{
				throw new ArgumentNullException("items");
			}

			mItems = items;
		}

		[DataMember(Name = "Items")]
		public T[] Items
		{
			get { return mItems; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				mItems = value;
			}
		}

		public override string ToString()
		{
            return string.Format("[MultiItemResponse s={0} l={1} c={2} d='{3}']", this.Succeeded, mItems.Length, this.Code, this.Details);
		}
	}
}
