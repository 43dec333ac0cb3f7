using System.Collections.Generic;
using HIPS.P2P.Service.Contract.Common.DTO;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Runtime.Serialization;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///     Data transfer object that provides the details of a provider location including if the location
    ///     is a hospital/private hospital, emergency department or an aged care facility.
    ///     Note: Multiple Organisations may be associated with a single Location.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownType(typeof(PersistedDTOBase))]
    public class ProviderLocation : PersistedDTOBase
    {
        /// <summary>
        ///     Gets or sets an identifier that can be used to find this organisation location, e.g. it''s UUID or HPI-O
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<ProviderLocationIdentifier> Identifiers { get; set; }

        /// <summary>
        ///     Gets or sets an identifier that can be used to find this organisation location.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string LocationId { get; set; }

        /// <summary>
        ///     Gets or sets an identifier that can be used to find this organisation in the HPD.
        ///     Example identifiers include a HPI-O provider location, Medicare provider number, HCP pin value.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string OrganisationId { get; set; }

        /// <summary>
        ///     Gets or sets Classifications that express a property or quality characteristic of an Individual,
        ///     Organisation or location; e.g. "This Location is a Hospital"
        /// </summary>
        /// <value>
        ///     Classifications that express a property or quality characteristic of an Individual, Organisation or location;
        ///     e.g. "This Location is a Hospital"
        /// </value>
        [DataMember(IsRequired = false)]
        public List<LocationClassification> Classifications { get; set; }

        /// <summary>
        ///     Gets or sets the electronic addresses for this organisation location.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<Address> Addresses { get; set; }

        /// <summary>
        ///     Gets or sets the telephone numbers for this organisation location.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<ElectronicContact> Contacts { get; set; }

        /// <summary>
        ///     Gets or sets the name of this Organisation location. This would be used for Location as the HPD defines additional
        ///     context for the Organisation
        /// </summary>
        [DataMember(IsRequired = false)]
        public string LocationName { get; set; }

        /// <summary>
        ///     Gets or sets the description of the Organisation location- perhaps including additional information such as a
        ///     Department name, ward name, etc.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string LocationDescription { get; set; }
    }
}
