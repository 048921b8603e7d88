using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ALRITRA.Frameworks.Core.Collections;

namespace ALRITRA.Frameworks.Core.Domain {
    /// <summary>
    /// A response that contains a number of nested Response objects.
    /// </summary>
    /// <remarks>This class is OK to pass over the wire, although nested composite Responses will be ignored from the object graph.</remarks>
    [DataContract(Namespace = "http://vendor.example/tp/frameworks/core/wcf/v1")]
    public class CompositeResponse : Response {
        /// <summary>
        /// This starts as an empty array and both writers reject null. With no children, Succeeded
        /// is true.
        /// </summary>
        private Response[] mChildren = new Response[0];

        /// <summary>
        /// Constructs a CompositeResponse with no nested children.
        /// </summary>
        public CompositeResponse() {
        }

        /// <summary>
        /// Constructs a CompositeResponse with nested children.
        /// </summary>
        /// <param name="children">The responses</param>
        public CompositeResponse(IEnumerable<Response> children) {
            if (children == null) {
                throw new ArgumentNullException("children");
            }
            // The children are copied into a new array, so later changes to the source sequence
            // are not seen.
            mChildren = CollectionHelper.ToArray<Response>(children);
        }

        /// <summary>
        /// Gets or sets the children.
        /// </summary>
        /// <value>
        /// The children.
        /// </value>
        /// <exception cref="System.ArgumentNullException">value</exception>
        [DataMember(Name = "Children")]
        public Response[] Children {
            get {
                return mChildren;
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException("value");
                }
                mChildren = value;
            }
        }

        /// <summary>
        /// Returns true is all children passed.
        /// </summary>
        public override bool Succeeded {
            get {
                // The loop stops at the first failed child. An empty array is reported as success.
                foreach (Response child in mChildren) {
                    if (!child.Succeeded) {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// String representation
        /// </summary>
        /// <returns>The string representation</returns>
        public override string ToString() {
            // Succeeded is evaluated again for every call, which walks all the children.
            return String.Format("[CompositeResponse s={0} ch=({1})]", Succeeded, StringHelper.Join(", ", mChildren));
        }
    }
}
