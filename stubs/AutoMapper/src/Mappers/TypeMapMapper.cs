// Stand-in for AutoMapper 3.x: maps a value by its configured map: ConvertUsing, or construct
// (ConstructUsing or the parameterless constructor) and map every destination member; a plain map
// between two enums is left to the enum mapper.
using System;

namespace AutoMapper.Mappers
{
    /// <summary>
    /// Maps by a configured type map.
    /// </summary>
    internal class TypeMapMapper : IObjectMapper
    {
        /// <summary>
        /// A map is configured; a null source goes here only when the map converts by itself.
        /// </summary>
        public bool IsMatch(ResolutionContext context)
        {
            TypeMap typeMap = context.TypeMap;

            // A plain map between two enums leaves the value to the enum mapper (by member name).
            if (typeMap != null && typeMap.CustomConverter == null && typeMap.CustomConstructor == null && typeMap.SourceType.IsEnum && typeMap.DestinationType.IsEnum)
            {
                return false;
            }

            return typeMap != null && (context.SourceValue != null || typeMap.CustomConverter != null);
        }

        public object Map(ResolutionContext context)
        {
            TypeMap typeMap = context.TypeMap;
            object source = context.SourceValue;
            if (typeMap.CustomConverter != null)
            {
                return typeMap.CustomConverter(source);
            }

            object destination = typeMap.CustomConstructor != null
                ? typeMap.CustomConstructor(source)
                : CreateDestination(typeMap);
            if (destination == null)
            {
                return null;
            }

            foreach (PropertyMap propertyMap in typeMap.PropertyMaps)
            {
                object value;
                Type valueType;
                if (!propertyMap.CanWrite || !propertyMap.TryResolve(source, context, out value, out valueType))
                {
                    continue;
                }

                object mapped = context.Engine.Map(context.CreateChild(value, valueType, propertyMap.DestinationMemberType));
                propertyMap.SetValue(destination, mapped);
            }

            return destination;
        }

        private static object CreateDestination(TypeMap typeMap)
        {
            Type type = typeMap.DestinationType;
            if (type.IsAbstract || type.IsInterface)
            {
                throw new InvalidOperationException(string.Format(
                    "Cannot create an instance of {0} for the map from {1} in profile {2}: give the map ConstructUsing, ConvertUsing, As or Include.",
                    type.FullName,
                    typeMap.SourceType.FullName,
                    typeMap.ProfileName));
            }

            return Activator.CreateInstance(type, true);
        }
    }
}
