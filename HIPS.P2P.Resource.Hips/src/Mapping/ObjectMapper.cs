/*
 * Wraps one AutoMapper engine shared by the whole assembly. The static constructor builds a
 * configuration store and registers every Profile type in this assembly that has a parameterless
 * constructor. It then seals the configuration, all before any Map call can run. The three Map
 * overloads differ only in what they put into the mapping context's Items, which profiles can read
 * during conversion.
 */
using AutoMapper;
using AutoMapper.Mappers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace HIPS.P2P.Resource.Hips.Mapping
{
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

        public static TDestination Map<TDestination>(object source)
        {
            return engine.Map<TDestination>(source);
        }

        public static TDestination Map<TDestination>(object source, object context)
        {
            // The extra object is stored under the key "context", so profile code must look it up
            // by that exact key.
            return engine.Map<TDestination>(source, m => m.Items.Add("context", context));
        }

        public static TDestination Map<TDestination>(object source, IDictionary<string, object> mapParameters)
        {
            // Each dictionary entry becomes one Items entry; a dictionary cannot hold duplicate
            // keys, so Items.Add never sees the same key twice in one call.
            return engine.Map<TDestination>(source,
                        m => mapParameters.ToList().ForEach(p => m.Items.Add(p.Key, p.Value)));
        }

        protected static void AddProfiles(Assembly source)
        {
            var profileType = typeof(Profile);

            // Scans the executing assembly's types, creates each matching Profile with Activator,
            // and adds it to the shared configuration before it is sealed.
            Assembly.GetExecutingAssembly().GetTypes().
               Where(t => profileType.IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null).
               Select(Activator.CreateInstance).Cast<Profile>().
               ToList().ForEach(p =>  configuration.AddProfile(p));
        }
    }
}
