/*
 * Base of all responses. KnownType lets the serializer read SimpleResponse or CompositeResponse
 * wherever Response is declared.
 */
using System.Runtime.Serialization;

namespace ALRITRA.Frameworks.Core.Domain
{
	[DataContract(Namespace = "http://fleetco.example/frameworks/core/wcf/v1")]
    [KnownType(typeof(SimpleResponse))]
    [KnownType(typeof(CompositeResponse))]
	public abstract class Response
	{
		public abstract bool Succeeded { get; }
	}
}
