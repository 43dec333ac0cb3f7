// Stand-in for AutoMapper 3.x: the configuration that profiles add their maps to, sealed before
// use, and that finds the map for a source and destination type (through base types, Include
// and As).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace AutoMapper
{
    /// <summary>
    /// Holds the maps of the profiles added to it and the object mappers of the engine.
    /// </summary>
    public class ConfigurationStore
    {
        private readonly TypeMapFactory typeMapFactory;
        private readonly List<IObjectMapper> mappers;
        private readonly Dictionary<Tuple<Type, Type>, TypeMap> typeMaps = new Dictionary<Tuple<Type, Type>, TypeMap>();
        private readonly ConcurrentDictionary<Tuple<Type, Type>, TypeMap> resolved = new ConcurrentDictionary<Tuple<Type, Type>, TypeMap>();
        private bool isSealed;

        /// <summary>
        /// Creates an empty configuration that builds its maps with <paramref name="typeMapFactory"/>
        /// and maps values by <paramref name="mappers"/>, tried in order.
        /// </summary>
        public ConfigurationStore(TypeMapFactory typeMapFactory, IEnumerable<IObjectMapper> mappers)
        {
            if (typeMapFactory == null)
            {
                throw new ArgumentNullException("typeMapFactory");
            }

            if (mappers == null)
            {
                throw new ArgumentNullException("mappers");
            }

            this.typeMapFactory = typeMapFactory;
            this.mappers = mappers.ToList();
        }

        internal TypeMapFactory TypeMapFactory
        {
            get { return typeMapFactory; }
        }

        internal IEnumerable<IObjectMapper> Mappers
        {
            get { return mappers; }
        }

        /// <summary>
        /// Adds the maps that <paramref name="profile"/> creates in its Configure.
        /// </summary>
        public void AddProfile(Profile profile)
        {
            if (profile == null)
            {
                throw new ArgumentNullException("profile");
            }

            CheckNotSealed();
            profile.Initialize(this);
        }

        /// <summary>
        /// Freezes the configuration: no map can be added after this.
        /// </summary>
        public void Seal()
        {
            isSealed = true;
            resolved.Clear();
        }

        /// <summary>
        /// Returns the map from <paramref name="sourceType"/> to <paramref name="destinationType"/>,
        /// creating it on first call; a second CreateMap for the same pair adds to the same map.
        /// </summary>
        internal TypeMap CreateTypeMap(Type sourceType, Type destinationType, string profileName)
        {
            CheckNotSealed();
            var key = Tuple.Create(sourceType, destinationType);
            TypeMap typeMap;
            if (!typeMaps.TryGetValue(key, out typeMap))
            {
                typeMap = typeMapFactory.CreateTypeMap(sourceType, destinationType, profileName);
                typeMaps.Add(key, typeMap);
                resolved.Clear();
            }

            return typeMap;
        }

        /// <summary>
        /// Finds the map to use for a source value of <paramref name="sourceType"/> mapped to
        /// <paramref name="destinationType"/>, or null when none is configured.
        /// </summary>
        internal TypeMap ResolveTypeMap(Type sourceType, Type destinationType)
        {
            return resolved.GetOrAdd(Tuple.Create(sourceType, destinationType), key => FindTypeMap(key.Item1, key.Item2));
        }

        private TypeMap FindTypeMap(Type sourceType, Type destinationType)
        {
            TypeMap typeMap = FindDeclaredTypeMap(sourceType, destinationType);

            // Follow As and Include to the concrete map; the guard stops a loop of redirections.
            for (int hops = 0; typeMap != null && hops < 16; hops++)
            {
                TypeMap next = null;
                if (typeMap.DestinationTypeOverride != null)
                {
                    next = FindDeclaredTypeMap(sourceType, typeMap.DestinationTypeOverride);
                    if (next == null)
                    {
                        throw new InvalidOperationException(string.Format(
                            "The map {0} -> {1} is redirected with As to {2}, which has no map from {0}.",
                            typeMap.SourceType.FullName,
                            typeMap.DestinationType.FullName,
                            typeMap.DestinationTypeOverride.FullName));
                    }
                }
                else
                {
                    // The most derived included source type that the value is an instance of.
                    var includes = typeMap.IncludedDerivedTypes
                        .Where(i => i.Key != typeMap.SourceType && i.Key.IsAssignableFrom(sourceType))
                        .OrderByDescending(i => Depth(i.Key))
                        .ToList();
                    if (includes.Count > 0)
                    {
                        next = FindDeclaredTypeMap(sourceType, includes[0].Value);
                    }
                }

                if (next == null || next == typeMap)
                {
                    break;
                }

                typeMap = next;
            }

            return typeMap;
        }

        /// <summary>
        /// The map declared for the source type itself, its nullable form, its base types or its
        /// interfaces, in that order.
        /// </summary>
        private TypeMap FindDeclaredTypeMap(Type sourceType, Type destinationType)
        {
            var candidates = new List<Type> { sourceType };
            if (sourceType.IsValueType && Nullable.GetUnderlyingType(sourceType) == null)
            {
                candidates.Add(typeof(Nullable<>).MakeGenericType(sourceType));
            }

            for (Type baseType = sourceType.BaseType; baseType != null; baseType = baseType.BaseType)
            {
                candidates.Add(baseType);
            }

            candidates.AddRange(sourceType.GetInterfaces());

            foreach (Type candidate in candidates)
            {
                TypeMap typeMap;
                if (typeMaps.TryGetValue(Tuple.Create(candidate, destinationType), out typeMap))
                {
                    return typeMap;
                }
            }

            return null;
        }

        private static int Depth(Type type)
        {
            int depth = 0;
            for (Type t = type; t != null; t = t.BaseType)
            {
                depth++;
            }

            return depth;
        }

        private void CheckNotSealed()
        {
            if (isSealed)
            {
                throw new InvalidOperationException("The mapping configuration is sealed; no maps can be added.");
            }
        }
    }
}
