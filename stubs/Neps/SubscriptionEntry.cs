// Stand-in for the NEPS national provider directory: a subscription of the data file.
using System;
using System.Xml.Serialization;

namespace Neps
{
    /// <summary>
    /// A subscription of an accessing organisation (HPI-O) with the areas of interest it had when
    /// it was created. Members of those areas count as added at the creation time.
    /// </summary>
    public class SubscriptionEntry
    {
        [XmlAttribute("systemId")]
        public string SystemId { get; set; }

        [XmlAttribute("hpio")]
        public string Hpio { get; set; }

        [XmlAttribute("created")]
        public DateTime Created { get; set; }

        [XmlElement("areaOfInterest")]
        public AreaOfInterestEntry[] AreasOfInterest { get; set; }
    }
}
