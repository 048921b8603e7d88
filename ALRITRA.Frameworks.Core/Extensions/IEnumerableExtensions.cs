using System;
using System.Collections.Generic;
using System.Linq;

namespace ALRITRA.Frameworks.Core.Extensions
{
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Returns the only element of a sequence, or a default value if the sequence is empty or 
        /// contains more than one element. This method will NOT throw an exception
        /// in either of those cases. If a default value is not supplied, a default value for type T
        /// is returned.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public static T SingleOr<T>(this IEnumerable<T> source, T defaultValue)
        {
            if (source == null) throw new ArgumentNullException("source");
            // Count() walks the whole sequence, and First() then enumerates it a second time, so
            // one-pass or lazy sources are evaluated twice.
            return source.Count() == 1 ? source.First() : defaultValue;
        }
    }
}
