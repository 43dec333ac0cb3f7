// Stand-in for the Torvirix vendor library (common): reads the attributes that the library's code
// enums carry on their members (codes, display names).
using System;
using System.Reflection;

namespace Torvirix.VendorLibrary.Common
{
    /// <summary>
    /// Reads attribute values from enum members.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Reads a value from the attribute of the given type on the enum member.
        /// </summary>
        /// <typeparam name="TAttribute">The attribute type.</typeparam>
        /// <typeparam name="TValue">The type of the value read.</typeparam>
        /// <param name="value">The enum member.</param>
        /// <param name="selector">Reads the value from the attribute.</param>
        /// <returns>The value, or the default of <typeparamref name="TValue"/> when the member has no such attribute.</returns>
        public static TValue GetAttributeValue<TAttribute, TValue>(this Enum value, Func<TAttribute, TValue> selector)
            where TAttribute : Attribute
        {
            if (value == null)
            {
                return default(TValue);
            }
            FieldInfo field = value.GetType().GetField(value.ToString());
            TAttribute attribute = field == null ? null : field.GetCustomAttribute<TAttribute>(false);
            return attribute == null ? default(TValue) : selector(attribute);
        }
    }
}
