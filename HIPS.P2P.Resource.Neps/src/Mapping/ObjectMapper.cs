/*
 * Builds one process-wide AutoMapper engine on first use. The static constructor creates the
 * configuration store, registers every Profile subclass in this assembly that has a public
 * parameterless constructor, and then seals the configuration. The Map overloads all run through
 * that shared engine. They differ only in what they put into the per-call Items dictionary, which
 * resolvers can read during mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoMapper;

namespace HIPS.P2P.Resource.Neps.Mapping
{
    internal class ObjectMapper
    {
        private static ConfigurationStore configuration;
        private static MappingEngine engine;
        static ObjectMapper()
        {
            var tmf = new TypeMapFactory();
            configuration = new ConfigurationStore(tmf, AutoMapper.Mappers.MapperRegistry.Mappers);
            engine = new MappingEngine(configuration);

            //including our profiles
            AddProfiles(Assembly.GetExecutingAssembly());

            //configuration seal off
            configuration.Seal();
        }

        public static TDestination Map<TDestination>(object source)
        {
            return engine.Map<TDestination>(source);
            
        }

        public static TDestination Map<TDestination>(object source, object context)
        {
            // Stores the value under the key "context", which is where SubscriptionContextResolver
            // looks for the Subscription.
            return engine.Map<TDestination>(source, m => m.Items.Add("context", context)); 
        }

        public static TDestination Map<TDestination>(object source, IDictionary<string, object> mapParameters)
        {
            // Each pair is copied into Items, so resolvers see the caller's keys exactly as given.
            return engine.Map<TDestination>(source, m => mapParameters.ToList().ForEach((p => m.Items.Add(p.Key, p.Value))));
        }
        
        protected static void AddProfiles(Assembly source)
        {
            var profileType = typeof(Profile);
            // The Where clause drops types without a public parameterless constructor before
            // Activator instantiates each remaining profile.
            Assembly.GetExecutingAssembly().GetTypes()
                .Where(t => profileType.IsAssignableFrom(t) && t.GetConstructor(new Type[0]) != null)
                .Select(Activator.CreateInstance)
                .Cast<Profile>()
                .ToList()
                .ForEach(p => configuration.AddProfile(p));
        }
    }
}
