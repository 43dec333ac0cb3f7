// Stand-in for AutoMapper 3.x: one configured map from a source type to a destination type, with
// its member maps and its construction, conversion, Include and As settings.
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoMapper
{
    /// <summary>
    /// The map from one source type to one destination type.
    /// </summary>
    internal class TypeMap
    {
        public TypeMap(Type sourceType, Type destinationType, string profileName)
        {
            SourceType = sourceType;
            DestinationType = destinationType;
            ProfileName = profileName;
            PropertyMaps = new List<PropertyMap>();
            IncludedDerivedTypes = new List<KeyValuePair<Type, Type>>();
        }

        public Type SourceType { get; private set; }

        public Type DestinationType { get; private set; }

        /// <summary>
        /// Name of the profile that created the map.
        /// </summary>
        public string ProfileName { get; private set; }

        /// <summary>
        /// One member map for each writable destination member.
        /// </summary>
        public List<PropertyMap> PropertyMaps { get; private set; }

        /// <summary>
        /// Derived source and destination type pairs (Include) whose own map is used for a source
        /// value of the derived type.
        /// </summary>
        public List<KeyValuePair<Type, Type>> IncludedDerivedTypes { get; private set; }

        /// <summary>
        /// Destination type whose map is used instead of this one (As).
        /// </summary>
        public Type DestinationTypeOverride { get; set; }

        /// <summary>
        /// Builds the destination object from the source (ConstructUsing); members are mapped onto it.
        /// </summary>
        public Func<object, object> CustomConstructor { get; set; }

        /// <summary>
        /// Turns the source into the destination by itself (ConvertUsing); no member is mapped.
        /// </summary>
        public Func<object, object> CustomConverter { get; set; }

        /// <summary>
        /// The member map for the destination member named <paramref name="name"/>, or null.
        /// </summary>
        public PropertyMap FindPropertyMap(string name)
        {
            return PropertyMaps.FirstOrDefault(p => p.DestinationMember.Name == name);
        }
    }
}
