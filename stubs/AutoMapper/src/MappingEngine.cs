// Stand-in for AutoMapper 3.x: the engine that maps an object through the configured maps and
// the configuration's object mappers (type maps, strings, nullables, enums, collections, ...).
using System;

namespace AutoMapper
{
    /// <summary>
    /// Maps objects by the maps of a <see cref="ConfigurationStore"/>.
    /// </summary>
    public class MappingEngine : IMappingEngine
    {
        /// <summary>
        /// Creates an engine over <paramref name="configuration"/>; maps added to the
        /// configuration later are seen too.
        /// </summary>
        public MappingEngine(ConfigurationStore configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            Configuration = configuration;
        }

        internal ConfigurationStore Configuration { get; private set; }

        /// <summary>
        /// Maps <paramref name="source"/> to a new <typeparamref name="TDestination"/>.
        /// </summary>
        public TDestination Map<TDestination>(object source)
        {
            return Map<TDestination>(source, options => { });
        }

        /// <summary>
        /// Maps <paramref name="source"/> to a new <typeparamref name="TDestination"/>, with
        /// options (such as context items) set by <paramref name="opts"/> before mapping starts.
        /// </summary>
        public TDestination Map<TDestination>(object source, Action<MappingOperationOptions> opts)
        {
            var options = new MappingOperationOptions();
            opts(options);
            object result = Map(new ResolutionContext(source, typeof(object), typeof(TDestination), options, this));
            return result == null ? default(TDestination) : (TDestination)result;
        }

        /// <summary>
        /// Maps one step by the first object mapper of the configuration that takes it.
        /// </summary>
        internal object Map(ResolutionContext context)
        {
            foreach (IObjectMapper mapper in Configuration.Mappers)
            {
                if (mapper.IsMatch(context))
                {
                    return mapper.Map(context);
                }
            }

            throw new InvalidOperationException(string.Format(
                "Missing type map configuration or unsupported mapping: {0} -> {1}.",
                context.SourceType.FullName,
                context.DestinationType.FullName));
        }
    }
}
