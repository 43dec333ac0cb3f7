/*
 * Adds an IsNullOrEmpty check that gives true for a null sequence and for one with no elements.
 */
using System.Collections.Generic;
using System.Linq;

namespace HIPS.P2P.Common.Extensions
{
    public static class IEnumerableExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> collection)
        {
            return collection == null || !collection.Any();
        }
    }
}
