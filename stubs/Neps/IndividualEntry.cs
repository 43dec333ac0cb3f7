// Stand-in for the NEPS national provider directory: one provider individual of the data file.
using System;
using System.Xml.Serialization;
using HIPS.P2P.Resource.Neps.Contract.Lookup;

namespace Neps
{
    /// <summary>
    /// A provider individual record and the time it last changed.
    /// </summary>
    public class IndividualEntry
    {
        [XmlAttribute("modified")]
        public DateTime Modified { get; set; }

        [XmlElement("providerIndividual", Namespace = DirectoryData.LookupNamespace)]
        public providerIndividual Record { get; set; }
    }
}
