/*
 * Identifier filter pairing a value of 1–128 characters with a type code of 1–40 characters.
 * Neither field is required, and each one is checked only when it is not null.
 */
namespace HIPS.P2P.Service.Contract.Common.DTO.Search
{
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public class ProviderIdentifierSearch
    {
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 128)]
        public String Value { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 40)]
        public String TypeCode { get; set; }
    }
}
