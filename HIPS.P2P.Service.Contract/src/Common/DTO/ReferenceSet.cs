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
    public class ReferenceSet : PersistedDTOBase
    {
        /// <summary>
        /// Gets or sets the URI of the reference set
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Uri { get; set; }

        /// <summary>
        /// Gets or sets the name of the reference set
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Name { get; set; }

        /// <summary>
        /// Gets or sets the display name of the reference set
        /// </summary>
        [DataMember(IsRequired = true)]
        public String DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the status of the reference set
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Status { get; set; }

        /// <summary>
        /// Gets or sets the category of the reference set
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Category { get; set; }

        /// <summary>
        /// Gets or sets the description of the reference set
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Description { get; set; }

        /// <summary>
        /// Gets or sets the developer profile version (eg 3.1) online catalogue version (eg 3.3)
        /// </summary>
        [DataMember(IsRequired = true)]
        public String ProfileVersion { get; set; }
    }
}
