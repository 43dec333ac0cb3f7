// Stand-in for the NEPS national provider directory: one provider organisation of the data file.
using System;
using System.Xml.Serialization;
using HIPS.P2P.Resource.Neps.Contract.Lookup;

namespace Neps
{
    /// <summary>
    /// A provider organisation record, the time it last changed, and its interaction (ELS) records.
    /// </summary>
    public class OrganisationEntry
    {
        [XmlAttribute("modified")]
        public DateTime Modified { get; set; }

        [XmlElement("providerOrganisation", Namespace = DirectoryData.CommonNamespace)]
        public providerOrganisation Record { get; set; }

        [XmlElement("interaction")]
        public InteractionEntry[] Interactions { get; set; }
    }
}
