namespace HIPS.AppServer.ServiceHost.Mapping
{
    using System;
    using System.Linq;
    using System.Reflection;

    using AutoMapper;
    using AutoMapper.Mappers;

    /// <summary>
    /// Utility class to centralize the binding and management of auto-mapper objects. Every
    /// profile of this assembly is added, those of the ServiceHost and the HIPSServiceHost
    /// namespaces alike.
    /// </summary>
    internal class ObjectMapper
    {
        private static ConfigurationStore configuration;

        private static MappingEngine engine;

        static ObjectMapper()
        {
            configuration = new ConfigurationStore(new TypeMapFactory(), MapperRegistry.Mappers);
            engine = new MappingEngine(configuration);
            AddProfiles(Assembly.GetExecutingAssembly());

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
        /// Finds all profiles in assembly and adds to auto-mapper
        /// </summary>
        /// <param name="source">
        /// The source assembly
        /// </param>
        protected static void AddProfiles(Assembly source)
        {
            Type profileType = typeof(Profile);

            source.GetTypes().Where(
                    t => profileType.IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null).Select(
                        Activator.CreateInstance).Cast<Profile>().ToList().ForEach(
                            p => configuration.AddProfile(p));
        }
    }
}
