/*
 * Reads a value from an attribute of type T on an enum member, giving default(TExpected) when the
 * member has no such attribute.
 */
using System;
using System.Linq;

namespace HIPS.P2P.Resource.Neps.Utility
{
    internal static class Extensions
    {
        public static TExpected GetAttributeValue<T, TExpected>(this Enum enumeration, Func<T, TExpected> expression)
            where T : Attribute
        {
            // The member is looked up by its ToString name, so the value must be a single defined
            // member, or indexing [0] throws.
            T attribute = enumeration
                .GetType()
                .GetMember(enumeration.ToString())[0]
                .GetCustomAttributes(typeof(T), false)
                .Cast<T>()
                .SingleOrDefault();

            if (attribute != null)
            {
                return expression(attribute);
            }

            return default(TExpected);
        }
    }
}
