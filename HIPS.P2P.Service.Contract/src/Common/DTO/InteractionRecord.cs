using System;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///  Defines the InteractionRecord data transfer object(DTO)
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownType(typeof(PersistedDTOBase))]
    public class InteractionRecord : PersistedDTOBase
    {
        /// <summary>
        /// Gets or sets the organisation id.This maps to the Provider organisation identifier id
        /// </summary>
        [DataMember(IsRequired = true)]
        public string OrganisationId { get; set; }

        /// <summary>
        /// Gets or sets the payload scheme
        /// </summary>
        [DataMember(IsRequired = true)]
        public PayloadScheme PayloadScheme { get; set; }

        /// <summary>
        /// Gets or sets the delegate
        /// </summary>
        [DataMember(IsRequired = true)]
        public Delegate Delegate { get; set; }

        /// <summary>
        /// Gets or sets the service interface
        /// </summary>
        [DataMember(IsRequired = true)]
        public ServiceInterface ServiceInterface { get; set; }

        /// <summary>
        /// Gets or sets the service endpoint URI
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ServiceEndpointUri { get; set; }

        /// <summary>
        /// Gets or sets the payload encryption certificate used to encrypt the payload
        /// </summary>
        [DataMember(IsRequired = true)]
        public string PayloadEncryptionCertificate { get; set; }
    }
}
