/*
 * Wraps one AutoMapper engine shared by the whole process. The static constructor builds the
 * configuration, registers every Profile subclass in this assembly that has a public parameterless
 * constructor, and seals it before any Map call can run. The Map overloads then convert a source
 * object to the requested destination type, optionally passing extra values through the mapping
 * context's Items for resolvers to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoMapper;
using AutoMapper.Mappers;

namespace HIPS.P2P.Resource.Esb.Mapping
{
    internal class ObjectMapper
    {
        static ObjectMapper()
        {
			// Use default implementations
			configuration = new ConfigurationStore(new TypeMapFactory(), MapperRegistry.Mappers);
			engine = new MappingEngine(configuration);
        
            //// Add profiles in this assembly
            AddProfiles(Assembly.GetExecutingAssembly());			
			// Sealing must come after profile registration, because profiles added later would not
			// be part of the compiled maps.
			configuration.Seal();
            
        }

        public static TDestination Map<TDestination>(object source)
        {
            return engine.Map<TDestination>(source);
        }

        public static TDestination Map<TDestination>(object source, object context)
        {
            // Resolvers can read this value under the key "context".
            return engine.Map<TDestination>(source, m => m.Items.Add("context", context));
        }

        public static TDestination Map<TDestination>(object source, IDictionary<string, object> mapParameters)
        {
            return engine.Map<TDestination>(source, m => mapParameters.ToList().ForEach(p => m.Items.Add(p.Key, p.Value)));
        }
        
        //// Auto load assembly profiles
        protected static void AddProfiles(Assembly source)
        {
            Type profileType = typeof(Profile);
            IEnumerable<Type> types =  Assembly.GetExecutingAssembly().GetTypes().Where(t => profileType.IsAssignableFrom(t) && t.GetConstructor(System.Type.EmptyTypes) != null);
			IEnumerable<Profile> profiles = types.Select(Activator.CreateInstance).Cast<Profile>();
			profiles.ToList().ForEach(p => configuration.AddProfile(p));
        }

        private static ConfigurationStore configuration;
        private static IMappingEngine engine;
    }
}
