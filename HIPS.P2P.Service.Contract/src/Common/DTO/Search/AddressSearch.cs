/*
 * Request shape for filtering by address in a provider search; every member is optional and is
 * sent only when set. Each string field is checked on its own: a null value skips that field's
 * validators, and a non-null value must meet the length range in its attribute. For example, a
 * Postcode of "30000" fails its 1–4 limit. Other search types embed this one and validate it
 * through their ObjectValidator attributes.
 */
namespace HIPS.P2P.Service.Contract.Common.DTO.Search
{
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public class AddressSearch
    {
        /// <summary>
        /// A lower bound of 1 means an empty string fails, while null passes because IgnoreNulls
        /// skips the check; the same holds for every length-checked field here.
        /// </summary>
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 40)]
        public String ContactPurposeCode { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 8)]
        public String FlatType { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 6)]
        public String FlatNumber { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 30)]
        public String AddressSiteName { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 8)]
        public String LevelType { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 4)]
        public String LevelNumber { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 12)]
        public String StreetNumber { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 15)]
        public String LotNumber { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 30)]
        public String StreetName { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 9)]
        public String StreetType { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 2)]
        public String StreetSuffix { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 11)]
        public String PostalDeliveryType { get; set; }
        
        /// <summary>
        /// Shares the 11-character limit with PostalDeliveryType, so a 12-character value such as
        /// "123456789012" fails.
        /// </summary>
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 11)]
        public String PostalDeliveryNumber { get; set; }
        
        /// <summary>
        /// At 120 characters this is the widest field in the type.
        /// </summary>
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 120)]
        public String UnstructuredAddressLine { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 50)]
        public String Suburb { get; set; }
        
        /// <summary>
        /// The 3-character limit means a four-letter value fails validation.
        /// </summary>
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 3)]
        public String State { get; set; }
        
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [StringLengthValidator(1, 4)]
        public String Postcode { get; set; }
        
        /// <summary>
        /// Latitude and Longitude have no validator other than IgnoreNulls, so any string of any
        /// length passes, including an empty one.
        /// </summary>
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        public String Latitude { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        public String Longitude { get; set; }
    }
}
