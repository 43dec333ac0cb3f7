using System;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common.DTO;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// Data Transfer Object representing a HealthCare Indicator Set
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    public class ReferenceItem : PersistedDTOBase
    {
        /// <summary>
        /// Gets or sets the Code associated to the Healthcare indicator.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Code { get; set; }

        /// <summary>
        /// Gets or sets the mapping qualifier to other indicator sets
        /// </summary>
        [DataMember(IsRequired = false)]
        public String SubCode { get; set; }

        /// <summary>
        /// Gets or sets the URI of the Reference Item
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Uri { get; set; }

        /// <summary>
        /// Gets or sets the name of the Reference Item
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Name { get; set; }

        /// <summary>
        /// Gets or sets the display name of the Reference Item
        /// </summary>
        [DataMember(IsRequired = true)]
        public String DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the status of the Reference Item
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Status { get; set; }

        /// <summary>
        /// Gets or sets the description of the Reference Item
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Description { get; set; }
    }
}
