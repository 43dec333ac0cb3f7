using System.Runtime.Serialization;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///  Defines the ServiceInterface data transfer object(DTO)
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownType(typeof(PersistedDTOBase))]
    public class ServiceInterface : PersistedDTOBase
    {
        /// <summary>
        /// Gets or sets the qualified identifier of the service interface
        /// </summary>
        [DataMember(IsRequired = true)]
        public string QualifiedIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the name of the service interface
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets additional comments about the service interface
        /// </summary>
        [DataMember(IsRequired = true)]
        public string AdditionalComments { get; set; }

        /// <summary>
        /// Gets or sets the priority number of the service interface
        /// </summary>
        [DataMember(IsRequired = true)]
        public int PriorityNumber { get; set; }
    }
}
