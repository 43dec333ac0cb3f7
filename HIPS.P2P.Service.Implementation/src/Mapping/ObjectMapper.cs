namespace HIPS.P2P.Service.Implementation.Mapping {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using AutoMapper;
    using AutoMapper.Mappers;

    /// <summary>
    /// Utility class to centralize the binding and management of auto-mapper objects
    /// </summary>
    internal class ObjectMapper
    {
        private static ConfigurationStore configuration;

        private static MappingEngine engine;

        static ObjectMapper()
        {
            // Configuration Store 
            configuration = new ConfigurationStore(new TypeMapFactory(), MapperRegistry.Mappers);
            engine = new MappingEngine(configuration);
            AddProfiles(Assembly.GetExecutingAssembly());

            //Seal the configuration
            configuration.Seal();
        }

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
        public static TDestination Map<TDestination>(object source)
        {
            return engine.Map<TDestination>(source);
        }

        /// <summary>
        /// Maps the source object to the destination, passing a context object through under the "context" key.
        /// </summary>
        /// <typeparam name="TDestination">
        /// The destination type
        /// </typeparam>
        /// <param name="source">
        /// The source object
        /// </param>
        /// <param name="context">
        /// The context object passed through.
        /// </param>
        /// <returns>
        /// The equivalent <see cref="TDestination"/> type.
        /// </returns>
        public static TDestination Map<TDestination>(object source, object context)
        {
            return engine.Map<TDestination>(source, m => m.Items.Add("context", context));
        }

        /// <summary>
        /// Maps the source object to the destination using runtime passed through parameters.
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
        public static TDestination Map<TDestination>(object source, IDictionary<string, object> mapParameters)
        {
            return engine.Map<TDestination>(source, m => mapParameters.ToList().ForEach(p => m.Items.Add(p.Key, p.Value)));
        }

        /// <summary>
        /// Finds all profiles in assembly and adds to auto-mapper
        /// Force static constructor call before using
        /// </summary>
        /// <param name="source">
        /// The source assembly
        /// </param>
        protected static void AddProfiles(Assembly source)
        {
            Type profileType = typeof(Profile);

            Assembly.GetExecutingAssembly().GetTypes().Where(
                    t => profileType.IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null).Select(
                        Activator.CreateInstance).Cast<Profile>().ToList().ForEach(
                            p => configuration.AddProfile(p));
        }


    }
}
