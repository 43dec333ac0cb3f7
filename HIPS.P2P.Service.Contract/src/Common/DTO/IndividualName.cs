/*
 * Holds a provider individual's name as a data contract, with Enterprise Library validation
 * attributes on FamilyName only.
 */
using System.Runtime.Serialization;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// This entity is designed to represent a IndividualName that is is managed by the
    /// Health Care Provider Directory.
    /// </summary>
    [DataContract(Namespace="http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class 
        IndividualName:PersistedDTOBase
    {

        public IndividualName() 
        {

        }

        /// <summary>
        /// These rules apply only when a validator is run over the object. They reject a null
        /// FamilyName or one outside 1 to 80 characters: an empty string fails, and an 80-character
        /// name passes.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator()]
        [StringLengthValidator(1, 80)]
        public string 
            FamilyName
        {
            get;
            set;
        }

        /// <summary>
        /// GivenName, MiddleName and Title must appear in the message but have no validator, so
        /// their values may be empty or null.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string 
            GivenName
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public string 
            MiddleName 
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public string 
            Title
        {
            get;
            set;
        }

    } // IndividualName
}
