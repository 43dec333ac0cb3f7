// Stand-in for AutoMapper 3.x: enums map by member name (any case), strings by name, whole
// numbers by value.
using System;

namespace AutoMapper.Mappers
{
    /// <summary>
    /// Maps an enum, a string or a whole number to an enum.
    /// </summary>
    internal class EnumMapper : IObjectMapper
    {
        public bool IsMatch(ResolutionContext context)
        {
            if (!context.DestinationType.IsEnum)
            {
                return false;
            }

            Type sourceType = context.SourceType;
            return sourceType.IsEnum || sourceType == typeof(string) || IsWholeNumber(sourceType);
        }

        public object Map(ResolutionContext context)
        {
            Type destinationType = context.DestinationType;
            object source = context.SourceValue;
            if (source.GetType().IsEnum)
            {
                // By name; a name the destination lacks fails rather than taking another meaning.
                return Enum.Parse(destinationType, source.ToString(), true);
            }

            var text = source as string;
            if (text != null)
            {
                return text.Trim().Length == 0
                    ? Activator.CreateInstance(destinationType)
                    : Enum.Parse(destinationType, text, true);
            }

            return Enum.ToObject(destinationType, source);
        }

        private static bool IsWholeNumber(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return true;
                default:
                    return false;
            }
        }
    }
}
