/*
 * Criteria for searching provider locations by name, description, identifier, address, contact or
 * classification. The name and description may each be 1–200 characters. Each nested object, when
 * set, runs its own field validators, so a 5-character postcode inside Address makes the whole
 * search fail validation.
 */
namespace HIPS.P2P.Service.Contract.Common.DTO.Search
{
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using System;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public class ProviderLocationSearch
    {
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 200)]
        public String LocationName { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 200)]
        public String LocationDescription { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [ObjectValidator]
        public ProviderIdentifierSearch Identifier { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [ObjectValidator]
        public AddressSearch Address { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [ObjectValidator]
        public ElectronicContactSearch Contact { get; set; }

        /// <summary>
        /// Classification is a single LocationClassification object validated by its own
        /// attributes.
        /// </summary>
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [ObjectValidator]
        public LocationClassification Classification { get; set; }
    }
}
