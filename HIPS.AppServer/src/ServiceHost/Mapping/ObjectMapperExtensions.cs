namespace HIPS.AppServer.ServiceHost.Mapping
{
    /// <summary>
    /// Extension form of the <see cref="ObjectMapper"/> operation, so that an object can be
    /// mapped with <c>source.Map&lt;TDestination&gt;()</c>.
    /// </summary>
    internal static class ObjectMapperExtensions
    {
        /// <summary>
        /// Maps the source object to the destination using design time resolution rules
        /// </summary>
        /// <typeparam name="TDestination">
        /// The destination type
        /// </typeparam>
        /// <param name="source">
        /// The source object
        /// </param>
        /// <returns>
        /// The equivalent <see cref="TDestination"/> type.
        /// </returns>
        public static TDestination Map<TDestination>(this object source)
        {
            return ObjectMapper.Map<TDestination>(source);
        }
    }
}
