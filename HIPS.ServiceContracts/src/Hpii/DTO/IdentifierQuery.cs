using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Hpii.DTO
{
    /// <summary>
    /// An HPI-I search by HPI-I number or registration id, with the provider's name and other
    /// details to match.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips/2014/03/hpii")]
    public class IdentifierQuery
    {
        /// <summary>
        /// Gets or sets the HPI-I.
        /// </summary>
        [DataMember]
        public string HpiiNumber { get; set; }

        /// <summary>
        /// Gets or sets the provider's registration id.
        /// </summary>
        [DataMember]
        public string RegistrationId { get; set; }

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
        /// Gets or sets the state to match.
        /// </summary>
        [DataMember]
        public AustralianState? AustralianState { get; set; }

        /// <summary>
        /// Gets or sets the postcode to match.
        /// </summary>
        [DataMember]
        public string AustralianPostcode { get; set; }

        /// <summary>
        /// Gets or sets the caller's identifier of the query within a batch.
        /// </summary>
        [DataMember]
        public string RequestIdentifier { get; set; }
    }
}
