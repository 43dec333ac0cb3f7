// Stand-in for AutoMapper 3.x: a null source gives null, the default of a value type, or an
// empty collection for a collection destination.
using System;

namespace AutoMapper.Mappers
{
    /// <summary>
    /// Maps a null source.
    /// </summary>
    internal class NullMapper : IObjectMapper
    {
        public bool IsMatch(ResolutionContext context)
        {
            return context.SourceValue == null;
        }

        public object Map(ResolutionContext context)
        {
            Type destinationType = context.DestinationType;
            if (CollectionMapper.CanCreateCollection(destinationType))
            {
                return CollectionMapper.CreateCollection(destinationType, new object[0]);
            }

            return destinationType.IsValueType && Nullable.GetUnderlyingType(destinationType) == null
                ? Activator.CreateInstance(destinationType)
                : null;
        }
    }
}
