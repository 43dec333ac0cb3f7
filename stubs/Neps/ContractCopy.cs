// Stand-in for the NEPS national provider directory: copies records between the lookup and subscription contract types.
using System;
using System.Linq;

namespace Neps
{
    /// <summary>
    /// Copies a value into another contract type of the same shape (for example a lookup
    /// AddressExtended[] into a subscription AddressExtended[]): properties are matched by name,
    /// arrays element by element, enums by member name; properties the target lacks are left out.
    /// (Copying through XML instead loses elements under Mono: its XmlSerializer stops reading a
    /// subscription address's geoCode after the lookup-only postCode element.)
    /// </summary>
    public static class ContractCopy
    {
        public static T To<T>(object source)
        {
            return (T)Copy(source, typeof(T));
        }

        private static object Copy(object source, Type target)
        {
            if (source == null)
            {
                return null;
            }
            if (target.IsEnum)
            {
                return Enum.Parse(target, source.ToString());
            }
            if (target.IsPrimitive || target == typeof(string) || target == typeof(decimal) || target == typeof(DateTime) || target == typeof(object))
            {
                return target.IsInstanceOfType(source) && (source is string || source.GetType().IsValueType) ? source : null;
            }
            if (target.IsArray)
            {
                var items = (Array)source;
                var copy = Array.CreateInstance(target.GetElementType(), items.Length);
                for (var i = 0; i < items.Length; i++)
                {
                    copy.SetValue(Copy(items.GetValue(i), target.GetElementType()), i);
                }
                return copy;
            }
            var result = Activator.CreateInstance(target);
            foreach (var property in target.GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                var from = source.GetType().GetProperty(property.Name);
                if (from != null)
                {
                    property.SetValue(result, Copy(from.GetValue(source), property.PropertyType));
                }
            }
            return result;
        }
    }
}
