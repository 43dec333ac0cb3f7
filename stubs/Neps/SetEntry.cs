// Stand-in for the NEPS national provider directory: a reference set of a profile in the data file.
using System.Xml.Serialization;

namespace Neps
{
    /// <summary>
    /// A reference set; its name is the member name of the client's ReferenceDataTypeEnum (the
    /// set names of the P2P data store).
    /// </summary>
    public class SetEntry
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("displayName")]
        public string DisplayName { get; set; }

        [XmlAttribute("description")]
        public string Description { get; set; }

        [XmlAttribute("category")]
        public string Category { get; set; }

        [XmlAttribute("status")]
        public string Status { get; set; }

        [XmlElement("item")]
        public ItemEntry[] Items { get; set; }
    }
}
