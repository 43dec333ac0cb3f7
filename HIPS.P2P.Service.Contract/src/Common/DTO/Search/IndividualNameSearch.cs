/*
 * Name filter for an individual provider; all parts are optional and are validated only when not
 * null. FullName may be up to 255 characters and every other part up to 80, so a 100-character
 * family name fails while a 100-character full name passes. An empty string fails every field
 * because each lower bound is 1.
 */
namespace HIPS.P2P.Service.Contract.Common.DTO.Search
{
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public class IndividualNameSearch
    {
        /// <summary>
        /// Allows three times the 80-character limit of the separate name parts.
        /// </summary>
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 255)]
        public String FullName { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 80)]
        public String FamilyName { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 80)]
        public String GivenNames { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 80)]
        public String Titles { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 80)]
        public String Suffixes { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 80)]
        public String KnownAs { get; set; }
    }
}
