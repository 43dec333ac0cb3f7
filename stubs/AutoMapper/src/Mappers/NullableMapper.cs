// Stand-in for AutoMapper 3.x: a value mapped to a nullable type is mapped to its underlying type.
using System;

namespace AutoMapper.Mappers
{
    /// <summary>
    /// Maps a non-null value to Nullable&lt;T&gt; through T.
    /// </summary>
    internal class NullableMapper : IObjectMapper
    {
        public bool IsMatch(ResolutionContext context)
        {
            return Nullable.GetUnderlyingType(context.DestinationType) != null;
        }

        public object Map(ResolutionContext context)
        {
            Type underlyingType = Nullable.GetUnderlyingType(context.DestinationType);
            return context.Engine.Map(context.CreateChild(context.SourceValue, context.SourceType, underlyingType));
        }
    }
}
