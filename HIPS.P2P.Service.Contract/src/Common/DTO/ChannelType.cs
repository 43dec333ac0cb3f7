using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// Defines the m Channel type
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownType(typeof(PersistedDTOBase))]
    public class ChannelType : PersistedDTOBase
    {
        /// <summary>
        /// Gets or sets uri for the channel type
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ChannelTypeUri { get; set; }

        /// <summary>
        /// Gets or sets code value for the channel type
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ChannelTypeCode { get; set; }

        /// <summary>
        /// Gets or sets  description for the channel type
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ChannelTypeDescription { get; set; }

        /// <summary>
        /// Collection of channel carriers
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<ChannelCarrier> ChannelCarriers { get; set; }

        /// <summary>
        /// Gets or sets the relative preference of this Channel type. A lower number indicates a higher perference.
        /// </summary>
        [DataMember(IsRequired = true)]
        public long Preference { get; set; }

        /// <summary>
        /// Gets or sets the document format uri of the ClinicalDocument that can be sent to the receivers message store
        /// </summary>
        [DataMember(IsRequired = false)]
        public string DocumentFormatUri { get; set; }
     
        /// <summary>
        /// Gets or sets the document's format diplay name
        /// </summary>
        [DataMember(IsRequired = false)]
        public string DocumentFormatDisplayName { get; set; }

        /// <summary>
        /// Gets or sets the payload scheme that can be sent to the receivers message store
        /// </summary>
        [DataMember(IsRequired = true)]
        public string PayloadScheme { get; set; }

        /// <summary>
        /// Collection of additional proprietary values
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<ProprietaryValue> ProprietaryValues { get; set; }
    }
}
