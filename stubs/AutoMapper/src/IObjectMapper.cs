// Stand-in for AutoMapper 3.x: one way of mapping a value (by a configured map, to a string, an
// enum, a collection, ...); MapperRegistry.Mappers lists the ways in the order they are tried.

namespace AutoMapper
{
    /// <summary>
    /// One way of mapping a value to a destination type.
    /// </summary>
    public interface IObjectMapper
    {
        /// <summary>
        /// Whether this mapper maps the context's value to its destination type.
        /// </summary>
        bool IsMatch(ResolutionContext context);

        /// <summary>
        /// Maps the context's value to its destination type.
        /// </summary>
        object Map(ResolutionContext context);
    }
}
