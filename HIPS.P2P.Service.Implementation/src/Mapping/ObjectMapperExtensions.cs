namespace HIPS.P2P.Service.Implementation.Mapping
{
    using System.Collections.Generic;

    /// <summary>
    /// Extension forms of the <see cref="ObjectMapper"/> operations, so that an object can be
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

        /// <summary>
        /// Maps the source object to the destination using design time resolution rules and the
        /// parameters given.
        /// </summary>
        /// <typeparam name="TDestination">
        /// The destination type
        /// </typeparam>
        /// <param name="source">
        /// The source object
        /// </param>
        /// <param name="mapParameters">
        /// The algorithmic parameters passed through.
        /// </param>
        /// <returns>
        /// The equivalent <see cref="TDestination"/> type.
        /// </returns>
        public static TDestination Map<TDestination>(this object source, IDictionary<string, object> mapParameters)
        {
            return ObjectMapper.Map<TDestination>(source, mapParameters);
        }
    }
}
