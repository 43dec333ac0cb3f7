/*
 * Pairs a provider identifier type code with its description as a data contract.
 */
using System.Runtime.Serialization;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    [DataContract(Namespace="http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class ProviderIdentifierType:PersistedDTOBase
    {

        /// <summary>
        /// When Enterprise Library validation runs, Code must be non-null and 1 to 40 characters
        /// long. Description has no such check.
        /// </summary>
        [DataMember(IsRequired=true)]
        [NotNullValidator()]
        [StringLengthValidator(1, 40)]
        public string 
            Code
        {
            get;
            set;
        }

        [DataMember(IsRequired=true)]
        public string 
            Description
        {
            get;
            set;
        }

    } // Class:ProviderIdentifierType
}
