// Stand-in for AutoMapper 3.x: the default object mappers, in the order the engine tries them.
using System.Collections.Generic;

namespace AutoMapper.Mappers
{
    /// <summary>
    /// The default ways of mapping a value.
    /// </summary>
    public static class MapperRegistry
    {
        /// <summary>
        /// Configured maps first, then null sources, strings, nullables, enums, collections,
        /// assignable values and primitive conversions.
        /// </summary>
        public static IEnumerable<IObjectMapper> Mappers
        {
            get
            {
                return new IObjectMapper[]
                {
                    new TypeMapMapper(),
                    new NullMapper(),
                    new StringMapper(),
                    new NullableMapper(),
                    new EnumMapper(),
                    new CollectionMapper(),
                    new AssignableMapper(),
                    new ConvertibleMapper(),
                };
            }
        }
    }
}
