// Stand-in for AutoMapper 3.x: builds a map's member maps by naming convention: each writable
// destination member takes the source member of the same name (any case), a GetName() method,
// or a flattened chain (AddressStreet from Address.Street).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AutoMapper
{
    /// <summary>
    /// Creates type maps whose members are matched by name.
    /// </summary>
    public class TypeMapFactory
    {
        private const BindingFlags InstanceMembers = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Creates a factory.
        /// </summary>
        public TypeMapFactory()
        {
        }

        /// <summary>
        /// Creates the map from <paramref name="sourceType"/> to <paramref name="destinationType"/>
        /// with one member map for each public writable destination property or field.
        /// </summary>
        internal TypeMap CreateTypeMap(Type sourceType, Type destinationType, string profileName)
        {
            var typeMap = new TypeMap(sourceType, destinationType, profileName);
            foreach (MemberInfo member in DestinationMembers(destinationType))
            {
                typeMap.PropertyMaps.Add(new PropertyMap(member, FindSourceMembers(sourceType, member.Name)));
            }

            return typeMap;
        }

        /// <summary>
        /// The member map for a destination member named in ForMember, added when the member is
        /// not one the convention maps (for example one without a public setter).
        /// </summary>
        internal PropertyMap GetOrAddPropertyMap(TypeMap typeMap, MemberInfo destinationMember)
        {
            PropertyMap propertyMap = typeMap.FindPropertyMap(destinationMember.Name);
            if (propertyMap == null)
            {
                propertyMap = new PropertyMap(destinationMember, FindSourceMembers(typeMap.SourceType, destinationMember.Name));
                typeMap.PropertyMaps.Add(propertyMap);
            }

            return propertyMap;
        }

        private static IEnumerable<MemberInfo> DestinationMembers(Type type)
        {
            var names = new HashSet<string>();
            foreach (Type t in TypeAndAncestors(type))
            {
                foreach (PropertyInfo property in t.GetProperties(InstanceMembers))
                {
                    if (property.GetIndexParameters().Length == 0 && names.Add(property.Name) && property.GetSetMethod() != null)
                    {
                        yield return property;
                    }
                }

                foreach (FieldInfo field in t.GetFields(InstanceMembers))
                {
                    if (!field.IsSpecialName && names.Add(field.Name) && !field.IsInitOnly)
                    {
                        yield return field;
                    }
                }
            }
        }

        /// <summary>
        /// The source member chain for a destination member name, or null.
        /// </summary>
        private static List<MemberInfo> FindSourceMembers(Type sourceType, string name)
        {
            MemberInfo member = FindSourceMember(sourceType, name);
            if (member != null)
            {
                return new List<MemberInfo> { member };
            }

            // Flattening: split the name where a capital letter starts a word.
            for (int i = 1; i < name.Length; i++)
            {
                if (!char.IsUpper(name[i]))
                {
                    continue;
                }

                MemberInfo first = FindSourceMember(sourceType, name.Substring(0, i));
                if (first == null)
                {
                    continue;
                }

                List<MemberInfo> rest = FindSourceMembers(PropertyMap.GetMemberType(first), name.Substring(i));
                if (rest != null)
                {
                    rest.Insert(0, first);
                    return rest;
                }
            }

            return null;
        }

        /// <summary>
        /// A readable property or field named <paramref name="name"/> (exact case first), or a
        /// parameterless Get{name}() method; the most derived declaration wins.
        /// </summary>
        private static MemberInfo FindSourceMember(Type type, string name)
        {
            foreach (StringComparison comparison in new[] { StringComparison.Ordinal, StringComparison.OrdinalIgnoreCase })
            {
                foreach (Type t in TypeAndAncestors(type))
                {
                    MemberInfo member = t.GetProperties(InstanceMembers)
                        .Where(p => p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null)
                        .Cast<MemberInfo>()
                        .Concat(t.GetFields(InstanceMembers).Where(f => !f.IsSpecialName))
                        .FirstOrDefault(m => string.Equals(m.Name, name, comparison));
                    if (member == null && t != typeof(object))
                    {
                        member = t.GetMethods(InstanceMembers)
                            .FirstOrDefault(m => !m.IsSpecialName && !m.IsGenericMethodDefinition && m.GetParameters().Length == 0
                                && m.ReturnType != typeof(void) && string.Equals(m.Name, "Get" + name, comparison));
                    }

                    if (member != null)
                    {
                        return member;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The type and its base types (most derived first), or an interface and the interfaces
        /// it extends.
        /// </summary>
        private static IEnumerable<Type> TypeAndAncestors(Type type)
        {
            if (type.IsInterface)
            {
                return new[] { type }.Concat(type.GetInterfaces());
            }

            var types = new List<Type>();
            for (Type t = type; t != null; t = t.BaseType)
            {
                types.Add(t);
            }

            return types;
        }
    }
}
