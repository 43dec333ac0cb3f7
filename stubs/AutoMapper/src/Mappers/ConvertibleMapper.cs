// Stand-in for AutoMapper 3.x: primitive conversions (Convert.ChangeType), type converters
// (such as string to Uri or Guid) and implicit or explicit conversion operators.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace AutoMapper.Mappers
{
    /// <summary>
    /// Converts a value that no other mapper takes.
    /// </summary>
    internal class ConvertibleMapper : IObjectMapper
    {
        public bool IsMatch(ResolutionContext context)
        {
            Type sourceType = context.SourceValue.GetType();
            Type destinationType = context.DestinationType;
            return (context.SourceValue is IConvertible && typeof(IConvertible).IsAssignableFrom(destinationType) && !destinationType.IsEnum)
                || TypeDescriptor.GetConverter(destinationType).CanConvertFrom(sourceType)
                || TypeDescriptor.GetConverter(sourceType).CanConvertTo(destinationType)
                || FindOperator(sourceType, destinationType) != null;
        }

        public object Map(ResolutionContext context)
        {
            object source = context.SourceValue;
            Type sourceType = source.GetType();
            Type destinationType = context.DestinationType;
            if (source is IConvertible && typeof(IConvertible).IsAssignableFrom(destinationType) && !destinationType.IsEnum)
            {
                return Convert.ChangeType(source, destinationType, CultureInfo.InvariantCulture);
            }

            TypeConverter converter = TypeDescriptor.GetConverter(destinationType);
            if (converter.CanConvertFrom(sourceType))
            {
                return converter.ConvertFrom(null, CultureInfo.InvariantCulture, source);
            }

            converter = TypeDescriptor.GetConverter(sourceType);
            if (converter.CanConvertTo(destinationType))
            {
                return converter.ConvertTo(null, CultureInfo.InvariantCulture, source, destinationType);
            }

            return FindOperator(sourceType, destinationType).Invoke(null, new[] { source });
        }

        private static MethodInfo FindOperator(Type sourceType, Type destinationType)
        {
            return sourceType.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Concat(destinationType.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(m => (m.Name == "op_Implicit" || m.Name == "op_Explicit")
                    && m.ReturnType == destinationType
                    && m.GetParameters().Length == 1
                    && m.GetParameters()[0].ParameterType.IsAssignableFrom(sourceType));
        }
    }
}
