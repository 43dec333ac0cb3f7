/*
 * Contact filter with a type code, a purpose code and a value, all optional. The two codes must be
 * 1–64 characters when present.
 */
namespace HIPS.P2P.Service.Contract.Common.DTO.Search
{
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public class ElectronicContactSearch
    {
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 64)]
        public String ContactTypeCode { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 64)]
        public String ContactPurposeCode { get; set; }
        
        /// <summary>
        /// Value carries no length validator, so any non-null string passes, including an empty
        /// one.
        /// </summary>
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        public String Value { get; set; }
    }
}
