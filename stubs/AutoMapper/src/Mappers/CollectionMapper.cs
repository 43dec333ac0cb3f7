// Stand-in for AutoMapper 3.x: a sequence mapped to an array, a list or another collection type
// maps each element to the destination's element type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace AutoMapper.Mappers
{
    /// <summary>
    /// Maps a sequence to an array or a generic collection, element by element.
    /// </summary>
    internal class CollectionMapper : IObjectMapper
    {
        public bool IsMatch(ResolutionContext context)
        {
            return context.SourceValue is IEnumerable
                && !(context.SourceValue is string)
                && CanCreateCollection(context.DestinationType);
        }

        public object Map(ResolutionContext context)
        {
            Type elementType = GetElementType(context.DestinationType);
            Type sourceElementType = GetElementType(context.SourceType) ?? typeof(object);

            // An array of plain values (such as a byte[] payload) is copied as a whole.
            var sourceArray = context.SourceValue as Array;
            if (sourceArray != null && context.DestinationType == context.SourceType
                && (elementType.IsPrimitive || elementType == typeof(string))
                && context.Engine.Configuration.ResolveTypeMap(elementType, elementType) == null)
            {
                return sourceArray.Clone();
            }

            var items = new List<object>();
            foreach (object item in (IEnumerable)context.SourceValue)
            {
                items.Add(context.Engine.Map(context.CreateChild(item, sourceElementType, elementType)));
            }

            return CreateCollection(context.DestinationType, items);
        }

        /// <summary>
        /// The element type of an array or of a type that is or implements IEnumerable&lt;T&gt;
        /// (strings excluded), or null.
        /// </summary>
        internal static Type GetElementType(Type type)
        {
            if (type == typeof(string))
            {
                return null;
            }

            if (type.IsArray)
            {
                return type.GetElementType();
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            {
                return type.GetGenericArguments()[0];
            }

            Type enumerable = type.GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable == null ? null : enumerable.GetGenericArguments()[0];
        }

        /// <summary>
        /// Whether <see cref="CreateCollection"/> can create <paramref name="collectionType"/>.
        /// </summary>
        internal static bool CanCreateCollection(Type collectionType)
        {
            Type elementType = GetElementType(collectionType);
            return elementType != null
                && (collectionType.IsArray
                    || collectionType.IsAssignableFrom(typeof(List<>).MakeGenericType(elementType))
                    || (!collectionType.IsAbstract && typeof(ICollection<>).MakeGenericType(elementType).IsAssignableFrom(collectionType)));
        }

        /// <summary>
        /// Creates a collection of <paramref name="collectionType"/> holding <paramref name="items"/>:
        /// an array, a List&lt;T&gt; for an interface, or the type itself filled through Add.
        /// </summary>
        internal static object CreateCollection(Type collectionType, IList<object> items)
        {
            Type elementType = GetElementType(collectionType);
            if (collectionType.IsArray)
            {
                Array array = Array.CreateInstance(elementType, items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    array.SetValue(items[i], i);
                }

                return array;
            }

            Type listType = typeof(List<>).MakeGenericType(elementType);
            Type concreteType = collectionType.IsInterface || collectionType.IsAbstract ? listType : collectionType;
            if (!CanCreateCollection(collectionType))
            {
                throw new InvalidOperationException("Cannot create a collection of type " + collectionType.FullName + ".");
            }

            object collection = Activator.CreateInstance(concreteType, true);
            var add = typeof(ICollection<>).MakeGenericType(elementType).GetMethod("Add");
            foreach (object item in items)
            {
                add.Invoke(collection, new[] { item });
            }

            return collection;
        }
    }
}
