// Stand-in for the MDM library: the HL7 v2 hierarchic designator data type (HD), used for the
// applications and facilities of the message header.
namespace MDM.Model.HL7Model
{
    /// <summary>
    /// A hierarchic designator: namespace ID ^ universal ID ^ universal ID type.
    /// </summary>
    public class HD
    {
        /// <summary>The local name, e.g. an organisation name.</summary>
        public string NamespaceId { get; set; }

        /// <summary>The universal identifier, e.g. an HPI-O.</summary>
        public string UniversalId { get; set; }

        /// <summary>The type of the universal identifier, e.g. "AUSHICPR" for an HPI-O.</summary>
        public string UniversalIdType { get; set; }
    }
}
