namespace HIPS.CommonBusinessLogic.Mapping
{
    /// <summary>
    /// The extension form of the <see cref="ObjectMapper"/> operation, so that an object can be
    /// mapped with <c>source.Map&lt;TDestination&gt;()</c>.
    /// </summary>
    internal static class ObjectMapperExtensions
    {
        /// <summary>
        /// Maps the source object to the destination type with the maps of the profiles.
        /// </summary>
        /// <typeparam name="TDestination">The destination type.</typeparam>
        /// <param name="source">The source object.</param>
        /// <returns>The destination object.</returns>
        public static TDestination Map<TDestination>(this object source)
        {
            return ObjectMapper.Map<TDestination>(source);
        }
    }
}
