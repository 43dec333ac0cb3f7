using HIPS.ServiceContracts.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Hpii.DTO
{
    /// <summary>
    /// A provider in the hospital's local provider register.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips/2014/03/hpii")]
    public class LocalProvider
    {
        /// <summary>
        /// Gets or sets the code the register gives the provider.
        /// </summary>
        [DataMember]
        public string LocalProviderCode { get; set; }

        /// <summary>
        /// Gets or sets the provider's title.
        /// </summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the provider's given names.
        /// </summary>
        [DataMember]
        public string GivenNames { get; set; }

        /// <summary>
        /// Gets or sets the provider's family name.
        /// </summary>
        [DataMember]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the provider's suffix.
        /// </summary>
        [DataMember]
        public string Suffix { get; set; }

        /// <summary>
        /// Gets or sets the provider's HPI-I.
        /// </summary>
        [DataMember]
        public string Hpii { get; set; }

        /// <summary>
        /// Gets or sets the status of the HPI-I when it was last validated.
        /// </summary>
        [DataMember]
        public HpiiStatus HpiiStatus { get; set; }

        /// <summary>
        /// Gets or sets whether the provider is active; false once deactivated.
        /// </summary>
        [DataMember]
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the identifiers the hospitals' own systems use for the provider.
        /// </summary>
        [DataMember]
        public List<LocalProviderIdentifier> LocalProviderIdentifiers { get; set; }
    }
}
