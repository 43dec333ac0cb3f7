/*
 * Maps objects between service contract types and the application model through one shared
 * AutoMapper engine. The static constructor builds the configuration store and the engine once,
 * registers each Profile subclass it finds in the executing assembly, and then seals the
 * configuration. After that, every Map overload uses the same set of type maps. The overloads
 * differ only in what they put into the mapping options' Items dictionary, which resolvers in the
 * profiles can read during the call.
 */
using AutoMapper;
using AutoMapper.Mappers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace HIPS.P2P.Resource.Smd.Mapping
{

    #region Class Declarations
    internal class ObjectMapper
    {
        #region Fields

        /// <summary>
        /// Shared by the engine and by AddProfiles; it is written only while the static constructor
        /// runs.
        /// </summary>
        private static ConfigurationStore configuration;
        private static MappingEngine engine;

        #endregion


        static ObjectMapper()
        {
            configuration = new ConfigurationStore(new TypeMapFactory(), MapperRegistry.Mappers);
            engine = new MappingEngine(configuration);

            // Profiles are added before Seal so that their maps are already in the configuration
            // when it is finalized.
            AddProfiles(Assembly.GetExecutingAssembly());

            configuration.Seal();
        }

        #region Members

        public static TDestination Map<TDestination>(object source)
        {
            return engine.Map<TDestination>(source);
        }

        public static TDestination Map<TDestination>(object source, object context)
        {
            // Stores the caller's object under the key "context" for resolvers to read during this
            // single mapping call.
            TDestination destination = engine.Map<TDestination>(source, m => m.Items.Add("context", context));
            return destination;
        }

        public static TDestination Map<TDestination>(object source, IDictionary<string, object> mapParameters)
        {
            // Copies each pair into Items; the keys come from a dictionary, so no two added pairs
            // clash.
            TDestination destination = engine.Map<TDestination>(source, m => mapParameters.ToList().ForEach(p => m.Items.Add(p.Key, p.Value)));
            return destination;
        }
        #endregion

        #region Protected Methods

        protected static void AddProfiles(Assembly source)
        {
            Type profileType = typeof(Profile);

            // Only types that are assignable to Profile and have a public parameterless
            // constructor are instantiated; FaultProfile qualifies through its implicit
            // constructor.
            var profiles =
                from assemblyType in Assembly.GetExecutingAssembly().GetTypes()
                where profileType.IsAssignableFrom(assemblyType) && assemblyType.GetConstructor(Type.EmptyTypes) != null
                select (Profile)Activator.CreateInstance(assemblyType);

            profiles.ToList().ForEach(p => configuration.AddProfile(p));
        }

        #endregion
    }

    #endregion
}
