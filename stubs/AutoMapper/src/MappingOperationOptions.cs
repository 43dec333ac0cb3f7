// Stand-in for AutoMapper 3.x: the per-call options of MappingEngine.Map, whose Items carry the
// caller's context objects to resolvers.
using System.Collections.Generic;

namespace AutoMapper
{
    /// <summary>
    /// Options of one Map call.
    /// </summary>
    public class MappingOperationOptions
    {
        /// <summary>
        /// Creates options with no items.
        /// </summary>
        public MappingOperationOptions()
        {
            Items = new Dictionary<string, object>();
        }

        /// <summary>
        /// Named objects that resolvers read back during this mapping.
        /// </summary>
        public IDictionary<string, object> Items { get; private set; }
    }
}
