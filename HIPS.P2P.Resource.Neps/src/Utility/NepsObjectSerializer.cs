using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace HIPS.P2P.Resource.Neps.Utility
{
    /// <summary>
    /// Reads and writes a NEPS schema type with the XmlSerializer under a given root element, so a
    /// fault detail such as serviceMessages can be read from a message the WCF stack could not
    /// type itself.
    /// </summary>
    internal class NepsObjectSerializer : XmlObjectSerializer
    {
        private readonly XmlSerializer serializer;
        private readonly string rootName;
        private readonly string rootNamespace;

        /// <summary>
        /// The root element is named rootName in rootNamespace, whatever the type's own root is.
        /// </summary>
        public NepsObjectSerializer(Type type, string rootName, string rootNamespace)
        {
            this.rootName = rootName;
            this.rootNamespace = rootNamespace;
            this.serializer = new XmlSerializer(type, new XmlRootAttribute(rootName) { Namespace = rootNamespace });
        }

        public override bool IsStartObject(XmlDictionaryReader reader)
        {
            return reader.IsStartElement(rootName, rootNamespace);
        }

        /// <summary>
        /// The object name is always checked by the XmlSerializer, so verifyObjectName has no
        /// effect.
        /// </summary>
        public override object ReadObject(XmlDictionaryReader reader, bool verifyObjectName)
        {
            return serializer.Deserialize(reader);
        }

        public override void WriteStartObject(XmlDictionaryWriter writer, object graph)
        {
            writer.WriteStartElement(rootName, rootNamespace);
        }

        /// <summary>
        /// Writes the object's members inside the element already opened by WriteStartObject.
        /// </summary>
        public override void WriteObjectContent(XmlDictionaryWriter writer, object graph)
        {
            var document = new XmlDocument();
            using (XmlWriter documentWriter = document.CreateNavigator().AppendChild())
            {
                serializer.Serialize(documentWriter, graph);
            }

            foreach (XmlNode attribute in document.DocumentElement.Attributes)
            {
                if (attribute.NamespaceURI != "http://www.w3.org/2000/xmlns/")
                {
                    attribute.WriteTo(writer);
                }
            }

            foreach (XmlNode child in document.DocumentElement.ChildNodes)
            {
                child.WriteTo(writer);
            }
        }

        public override void WriteEndObject(XmlDictionaryWriter writer)
        {
            writer.WriteEndElement();
        }
    }
}
