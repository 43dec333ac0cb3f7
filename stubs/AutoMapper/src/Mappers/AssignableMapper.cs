// Stand-in for AutoMapper 3.x: a value already of the destination type is taken as it is.

namespace AutoMapper.Mappers
{
    /// <summary>
    /// Takes a value whose type the destination type accepts.
    /// </summary>
    internal class AssignableMapper : IObjectMapper
    {
        public bool IsMatch(ResolutionContext context)
        {
            return context.DestinationType.IsInstanceOfType(context.SourceValue);
        }

        public object Map(ResolutionContext context)
        {
            return context.SourceValue;
        }
    }
}
