using System;
using System.Runtime.Serialization;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

using HIPS.P2P.Service.Contract.Common.Validators;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// This entity/DTO class represents an instance of an Enqueued Processing Service, which
    /// is in the role of an intermediary in a HIPS implementation.
    /// 
    /// When this class would be being implementated, all the errors would be realized made by 
    /// MessageContractAttributes, DataMemberAttributes, and Validate().
    /// </summary>
    [DataContract(Namespace="http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class 
        Intermediary:PersistedDTOBase
    {

        /// <summary>
        /// This is the endpoint Url that the HIPS entity is exposed at.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator()]
        [StringLengthValidator(1, 900)]
        [UriValidator]
        public string
            ServiceEndpointUri
        {
            // The endpoint must be non-null, 1 to 900 characters, and pass UriValidator. All three
            // checks must succeed for the intermediary to validate.
            get;
            set;
        }

        /// <summary>
        /// This is the human readable name of the intermediary.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator()]
        [StringLengthValidator(1, 256)]
        public string
            Name
        {
            // Name must be non-null and 1 to 256 characters when validated.
            get;
            set;
        }
        

    } // Class:Intermediary
}
