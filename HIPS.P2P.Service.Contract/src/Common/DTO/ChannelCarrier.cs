using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// Data transfer object to indicate the carrier of a channel such as the Department of Human Services
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownType(typeof(PersistedDTOBase))]
    public class ChannelCarrier : PersistedDTOBase
    {
        /// <summary>
        ///  Indicates the carrier identifier from a coding system
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ChannelCarrierURI { get; set; }

        /// <summary>
        /// Operational identifier code for the HPI-O of the organsiation responsible for handling messages
        /// Can be used as a shortcut to search the HPD.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ChannelCarrierCode { get; set; }

        /// <summary>
        /// Operational identifier display name from a table of HPI-O for the organsiation responsible for handling messages
        /// Can be used as a shortcut to search the HPD.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ChannelCarrierDisplayName { get; set; }

        /// <summary>
        /// Relative preference for the Channel Carrier.
        /// </summary>
        [DataMember(IsRequired = true)]
        public long Preference { get; set; }


        /// <summary>
        /// Collection of additional proprietary values
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<ProprietaryValue> ProprietaryValues { get; set; }
    }
}
