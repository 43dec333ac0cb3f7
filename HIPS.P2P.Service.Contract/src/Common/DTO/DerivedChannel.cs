using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// This class associated with the membership an Agent has in the VPN.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class 
        DerivedChannel : PersistedDTOBase
    {

        /// <summary>
        /// This relates to the DocumentType referenced name that is supported by the derived scheme.
        /// 
        /// Type: ReferenceItem
        /// </summary>
        [DataMember(IsRequired = true)]
        public ReferenceItem
            DocumentType
        {
            // DocumentType, DocumentFormat and ChannelType are required ReferenceItems.
            // ChannelCarriers, Preference and ProprietaryValues may be omitted.
            get;
            set;
        }

        /// <summary>
        /// This relates to the Document Format name that is supported by the derived scheme
        /// 
        /// Type: ReferenceItem
        /// </summary>
        [DataMember(IsRequired = true)]
        public ReferenceItem
            DocumentFormat
        {
            get;
            set;
        }

        /// <summary>
        /// This relates to the ChannelType name that is supported by the derived scheme.
        /// 
        /// Type: ReferenceItem
        /// </summary>
        [DataMember(IsRequired = true)]
        public ReferenceItem
            ChannelType
        {
            get;
            set;
        }

        /// <summary>
        /// This represents a list of ChannelCarriers that a reference implementation that a derived scheme has 
        /// derived.
        /// 
        /// Type: List&lt;ChannelCarrier&gt;
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<ChannelCarrier>
            ChannelCarriers
        {
            get;
            set;
        }

        /// <summary>
        /// This represents the preference of an applicable scheme has in relation to a derived scheme.
        /// 
        /// Type: int?
        /// </summary>
        [DataMember(IsRequired = false)]
        public int?
            Preference
        {
            // Preference is nullable, so "no preference" stays distinct from a preference of 0.
            get;
            set;
        }


        /// <summary>
        /// These represent this entities proprietary values that are made publicly extendable via the xml
        /// serialization attribute.
        /// 
        /// Type: List&lt;ProprietaryValue&gt;
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<ProprietaryValue>
            ProprietaryValues
        {
            // ProprietaryValues has no initialiser and may be null. Check it before iterating.
            get;
            set;
        }

    }//DerivedChannel
    
}
