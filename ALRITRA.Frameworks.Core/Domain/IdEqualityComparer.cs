using System.Collections.Generic;

namespace ALRITRA.Frameworks.Core.Domain {
    /// <summary>
    /// Compares an IIdentifiable instance by Id.
    /// </summary>
    /// <typeparam name="T">An IIdentifiable type.</typeparam>
    /// <typeparam name="TId">The Id value type.</typeparam>
    public class IdEqualityComparer<T, TId> : IEqualityComparer<T> where T : IIdentifiable<TId> {
        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        /// <returns>true if the objects are equal; otherwise, false.</returns>
        public bool Equals(T a, T b) {
            // Equality depends only on the Id. Two distinct instances with equal Ids are treated
            // as duplicates in sets and dictionaries.
            return IdentifiableHelper.Equals<T, TId>(a, b);
        }

        /// <summary>
        /// Gets the hash code for the object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>Integer hash code.</returns>
        public int GetHashCode(T obj) {
            return IdentifiableHelper.GetHashCode<T, TId>(obj);
        }
    }
}
