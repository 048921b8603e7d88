/*
 * A response carrying one item. The item constructor marks it Success, while the code-only
 * constructors leave Item at its default.
 */
using System.Runtime.Serialization;

namespace ALRITRA.Frameworks.Core.Domain
{
	[DataContract(Namespace = "http://fleetco.example/frameworks/core/wcf/v1", Name = "SingleItemResponseOf{0}")]
    public class SingleItemResponse<T> : SimpleResponse
	{
		private T mItem;

		public SingleItemResponse()
			: base()
		{
		}

		public SingleItemResponse(ResponseCode code)
            : base(code)
		{
		}

		public SingleItemResponse(ResponseCode code, string details)
            : base(code, details)
		{
		}

		public SingleItemResponse(T item)
			: base(CommonResponseCodes.Success)
		{
			// A null item is accepted and still yields a Success response.
			mItem = item;
		}

		[DataMember(Name = "Item")]
		public T Item
		{
			get { return mItem; }
			set { mItem = value; }
		}

		public override string ToString()
		{
            return string.Format("[SingleItemResponse s={0} i={1} c={2} d='{3}']", this.Succeeded, mItem, this.Code, this.Details);
		}
	}
}
