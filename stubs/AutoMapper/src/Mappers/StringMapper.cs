// Stand-in for AutoMapper 3.x: any value mapped to a string gives its ToString().

namespace AutoMapper.Mappers
{
    /// <summary>
    /// Maps a value to a string.
    /// </summary>
    internal class StringMapper : IObjectMapper
    {
        public bool IsMatch(ResolutionContext context)
        {
            return context.DestinationType == typeof(string);
        }

        public object Map(ResolutionContext context)
        {
            return context.SourceValue.ToString();
        }
    }
}
