// Stand-in for AutoMapper 3.x: the context of one mapping step (source value, source and
// destination types, the options of the Map call).
using System;

namespace AutoMapper
{
    /// <summary>
    /// One step of a mapping: a source value to be turned into a destination type.
    /// </summary>
    public class ResolutionContext
    {
        private TypeMap typeMap;
        private bool typeMapResolved;

        internal ResolutionContext(object sourceValue, Type sourceType, Type destinationType, MappingOperationOptions options, MappingEngine engine)
        {
            SourceValue = sourceValue;
            SourceType = sourceValue == null ? sourceType : sourceValue.GetType();
            DestinationType = destinationType;
            Options = options;
            Engine = engine;
        }

        /// <summary>
        /// The options of the Map call, whose items carry the caller's context objects.
        /// </summary>
        public MappingOperationOptions Options { get; private set; }

        internal object SourceValue { get; private set; }

        internal Type SourceType { get; private set; }

        internal Type DestinationType { get; private set; }

        internal MappingEngine Engine { get; private set; }

        /// <summary>
        /// The configured map for this step's source and destination types, or null.
        /// </summary>
        internal TypeMap TypeMap
        {
            get
            {
                if (!typeMapResolved)
                {
                    typeMap = Engine.Configuration.ResolveTypeMap(SourceType, DestinationType);
                    typeMapResolved = true;
                }

                return typeMap;
            }
        }

        /// <summary>
        /// A context for another value under the same options.
        /// </summary>
        public ResolutionContext CreateValueContext(object sourceValue)
        {
            return new ResolutionContext(sourceValue, typeof(object), DestinationType, Options, Engine);
        }

        /// <summary>
        /// A context for mapping <paramref name="sourceValue"/> to <paramref name="destinationType"/>
        /// under the same options.
        /// </summary>
        internal ResolutionContext CreateChild(object sourceValue, Type sourceType, Type destinationType)
        {
            return new ResolutionContext(sourceValue, sourceType, destinationType, Options, Engine);
        }
    }
}
