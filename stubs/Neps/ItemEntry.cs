// Stand-in for the NEPS national provider directory: a reference item of a set in the data file.
using System.Xml.Serialization;

namespace Neps
{
    /// <summary>
    /// A reference item. Display name and description default to the name, status to ACTIVE.
    /// </summary>
    public class ItemEntry
    {
        [XmlAttribute("code")]
        public string Code { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("displayName")]
        public string DisplayName { get; set; }

        [XmlAttribute("description")]
        public string Description { get; set; }

        [XmlAttribute("status")]
        public string Status { get; set; }
    }
}
