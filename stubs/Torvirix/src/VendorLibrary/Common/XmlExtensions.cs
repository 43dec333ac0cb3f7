// Stand-in for the Torvirix vendor library (common): XmlSerializer round trips between objects and
// XML documents.
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.Common
{
    /// <summary>
    /// Serializes objects to XML documents and back with <see cref="XmlSerializer"/>.
    /// </summary>
    public static class XmlExtensions
    {
        /// <summary>
        /// Serializers by type, root name and root namespace; a serializer made with a root
        /// attribute is not cached by the framework.
        /// </summary>
        private static readonly ConcurrentDictionary<string, XmlSerializer> Serializers = new ConcurrentDictionary<string, XmlSerializer>();

        /// <summary>
        /// Serializes the object into a new document whose root element has the given name, in the
        /// namespace of the object's XML type.
        /// </summary>
        /// <param name="value">The object to serialize.</param>
        /// <param name="rootElementName">Local name of the root element.</param>
        /// <returns>The document.</returns>
        public static XmlDocument SerializeToXml(this object value, string rootElementName)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            Type type = value.GetType();
            XmlTypeAttribute xmlType = type.GetCustomAttribute<XmlTypeAttribute>();
            string rootNamespace = xmlType == null ? null : xmlType.Namespace;
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, rootNamespace ?? string.Empty);

            XmlDocument document = new XmlDocument();
            using (XmlWriter writer = document.CreateNavigator().AppendChild())
            {
                GetSerializer(type, rootElementName, rootNamespace).Serialize(writer, value, namespaces);
            }
            return document;
        }

        /// <summary>
        /// Deserializes the document into an object of the given type, whatever its root element
        /// is called.
        /// </summary>
        /// <typeparam name="T">The type to read.</typeparam>
        /// <param name="document">The document.</param>
        /// <returns>The object.</returns>
        public static T Deserialize<T>(this XmlDocument document)
        {
            if (document == null || document.DocumentElement == null)
            {
                throw new ArgumentException("The document has no root element.", "document");
            }

            XmlElement root = document.DocumentElement;
            using (XmlNodeReader reader = new XmlNodeReader(root))
            {
                return (T)GetSerializer(typeof(T), root.LocalName, root.NamespaceURI).Deserialize(reader);
            }
        }

        private static XmlSerializer GetSerializer(Type type, string rootName, string rootNamespace)
        {
            string key = type.AssemblyQualifiedName + "|" + rootName + "|" + rootNamespace;
            return Serializers.GetOrAdd(key, k => new XmlSerializer(type, new XmlRootAttribute(rootName) { Namespace = rootNamespace }));
        }
    }
}
