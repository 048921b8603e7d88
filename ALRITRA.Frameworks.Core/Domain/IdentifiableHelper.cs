namespace ALRITRA.Frameworks.Core.Domain {
    /// <summary>
    /// Helper class for IIdentifiable objects.
    /// </summary>
    public static class IdentifiableHelper {
        /// <summary>
        /// Determines whether the specified objects are the same.
        /// </summary>
        /// <typeparam name="T">An IIdentifiable type.</typeparam>
        /// <typeparam name="TId">The Id value type.</typeparam>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        /// <returns>
        ///   <c>true</c> if the specified objects are the same; otherwise, <c>false</c>.
        /// </returns>
        public static bool Equals<T, TId>(T a, T b) where T : IIdentifiable<TId> {
            // Two objects are equal only when both have non-null Ids and those Ids are equal.
            if (a != null && a.Id != null && b != null && b.Id != null) {
                return object.Equals(a.Id, b.Id);
            }
            // Null objects and null Ids count as the same "no identity". Two such values are
            // equal, but never equal to one with an Id.
            return (a == null || a.Id == null) && (b == null || b.Id == null);
        }

        /// <summary>
        /// Gets the hash code for the object.
        /// </summary>
        /// <typeparam name="T">An IIdentifiable type.</typeparam>
        /// <typeparam name="TId">The Id value type.</typeparam>
        /// <param name="obj">The object.</param>
        /// <returns>The object's hash code.</returns>
        public static int GetHashCode<T, TId>(T obj) where T : IIdentifiable<TId> {
            // Everything without an Id shares NullHashCode, which keeps the hash consistent with
            // Equals.
            return obj != null && obj.Id != null ? obj.Id.GetHashCode() : HashingHelper.NullHashCode;
        }
    }
}
