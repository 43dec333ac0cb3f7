using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Hpii.DTO
{
    /// <summary>
    /// An HPI-I search by the provider's name, sex, date of birth and address.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips/2014/03/hpii")]
    public class DemographicQuery
    {
        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        [DataMember]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the given names.
        /// </summary>
        [DataMember]
        public string GivenNames { get; set; }

        /// <summary>
        /// Gets or sets whether the provider has only one name.
        /// </summary>
        [DataMember]
        public bool OnlyNameIndicator { get; set; }

        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        [DataMember]
        public DateTime? DateOfBirth { get; set; }

        /// <summary>
        /// Gets or sets the sex.
        /// </summary>
        [DataMember]
        public Sex? Sex { get; set; }

        /// <summary>
        /// Gets or sets the Australian address to match.
        /// </summary>
        [DataMember]
        public StructuredAustralianAddress AustralianAddress { get; set; }

        /// <summary>
        /// Gets or sets the address outside Australia to match.
        /// </summary>
        [DataMember]
        public InternationalAddress InternationalAddress { get; set; }

        /// <summary>
        /// Gets or sets the caller's identifier of the query within a batch.
        /// </summary>
        [DataMember]
        public string RequestIdentifier { get; set; }
    }
}
