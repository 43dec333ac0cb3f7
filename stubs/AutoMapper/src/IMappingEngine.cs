// Stand-in for AutoMapper 3.x: the mapping engine contract the parts hold their engine by.
using System;

namespace AutoMapper
{
    /// <summary>
    /// Maps objects by the maps of a configuration.
    /// </summary>
    public interface IMappingEngine
    {
        /// <summary>
        /// Maps <paramref name="source"/> to a new <typeparamref name="TDestination"/>.
        /// </summary>
        TDestination Map<TDestination>(object source);

        /// <summary>
        /// Maps <paramref name="source"/> to a new <typeparamref name="TDestination"/>, with
        /// options (such as context items) set by <paramref name="opts"/>.
        /// </summary>
        TDestination Map<TDestination>(object source, Action<MappingOperationOptions> opts);
    }
}
