using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using AutoMapper;
using AutoMapper.Mappers;

namespace HIPS.CommonBusinessLogic.Mapping
{
    /// <summary>
    /// This object maps objects
    /// </summary>
    internal class ObjectMapper
    {
        #region Member Variables

        /// <summary>
        /// This is the configuration store for automapper
        /// </summary>
        private static ConfigurationStore Configuration;

        /// <summary>
        /// This is the mapping engine for the automapper 
        /// </summary>
        private static MappingEngine Engine;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Static constructor
        /// </summary>
        static ObjectMapper()
        {
            Configuration = new ConfigurationStore(new TypeMapFactory(), MapperRegistry.Mappers);
            Engine = new MappingEngine(Configuration);
            // Profiles register into Configuration, which the Engine built above already holds, so
            // adding them after the engine is created still reaches it.
            AddProfiles(Assembly.GetExecutingAssembly());
            // Sealing must come last, after every profile is added, so the mappings are fixed
            // before the first Map call.
            Configuration.Seal();
        }

        #endregion  Constructor

        #region Methods

        /// <summary>
        /// Maps source object to the destination object
        /// </summary>
        /// <param name="source">Object from which we are mapping from</param>
        public static TDestination Map<TDestination>(object source) 
        {
            return Engine.Map<TDestination>(source);
        }

        /// <summary>
        /// Maps source object to the destination object
        /// </summary>
        /// <param name="source">Object from which we are mapping from</param>
        /// <param name="context">Context object comprising additional data useful for mapping</param>
        public static TDestination Map<TDestination>(object source, object context)
        {
            // Profiles read the extra object back from Items under the key "context".
            return Engine.Map<TDestination>(source, m => m.Items.Add("context", context));
        }

        /// <summary>
        /// Maps source object to the destination object
        /// </summary>
        /// <param name="source">Object from which we are mapping from</param>
        /// <param name="mapParameters">Context object comprising additional data useful for mapping. Key defines object type and value defines the actual object</param>
        public static TDestination Map<TDestination>(object source, IDictionary<string, object> mapParameters)
        {
            // A key that already exists in Items throws ArgumentException, including a "context"
            // key from a caller.
            return Engine.Map<TDestination>(source, m => mapParameters.ToList().ForEach(p => m.Items.Add(p.Key, p.Value)));
        }

        /// <summary>
        /// Adds profiles defined in the assembly to AutoMapper
        /// </summary>
        protected static void AddProfiles(Assembly source)
        {
            var profileType = typeof(Profile);
                // Scans the executing assembly, not the source argument, so any argument scans
                // this library. Only Profile types with a public parameterless constructor are
                // created; a profile whose constructor throws stops the type initializer, and
                // later calls fail with TypeInitializationException.
                Assembly.GetExecutingAssembly().GetTypes().Where(t => profileType.IsAssignableFrom(t)
                        && t.GetConstructor(Type.EmptyTypes) != null).Select(Activator.CreateInstance)
                        .Cast<Profile>().ToList().ForEach(p => Configuration.AddProfile(p));
        }

        #endregion Methods
    }
}
