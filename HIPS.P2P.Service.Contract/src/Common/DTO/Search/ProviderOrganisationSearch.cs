/*
 * Criteria for searching provider organisations by legal name (1–200 characters), description
 * (1–255), identifier or organisation name. Null members are ignored, and the nested objects are
 * validated through their own attributes.
 */
namespace HIPS.P2P.Service.Contract.Common.DTO.Search
{
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using System;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public class ProviderOrganisationSearch
    {
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 200)]
        public String LegalName { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 255)]
        public String OrganisationDescription { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [ObjectValidator]
        public ProviderIdentifierSearch Identifier { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [ObjectValidator]
        public OrganisationName OrganisationName { get; set; }
    }
}
