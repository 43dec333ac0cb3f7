// Stand-in for the NEPS national provider directory: a reference profile of the data file.
using System.Xml.Serialization;

namespace Neps
{
    /// <summary>
    /// A reference profile (name and version) with its reference sets. Profile, set and item URIs
    /// are formed from the names: urn:x-nhsd.au:profile:NAME:VERSION,
    /// urn:x-nhsd.au:set:NAME:VERSION:SET and urn:x-nhsd.au:item:NAME:VERSION:SET;CODE.
    /// </summary>
    public class ProfileEntry
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("version")]
        public string Version { get; set; }

        [XmlAttribute("displayName")]
        public string DisplayName { get; set; }

        [XmlAttribute("description")]
        public string Description { get; set; }

        [XmlAttribute("owner")]
        public string Owner { get; set; }

        [XmlAttribute("status")]
        public string Status { get; set; }

        [XmlElement("set")]
        public SetEntry[] Sets { get; set; }

        public string Uri
        {
            get { return string.Format("urn:x-nhsd.au:profile:{0}:{1}", Name, Version); }
        }

        public string SetUri(SetEntry set)
        {
            return string.Format("urn:x-nhsd.au:set:{0}:{1}:{2}", Name, Version, set.Name);
        }

        public string ItemUri(SetEntry set, ItemEntry item)
        {
            return string.Format("urn:x-nhsd.au:item:{0}:{1}:{2};{3}", Name, Version, set.Name, item.Code);
        }
    }
}
