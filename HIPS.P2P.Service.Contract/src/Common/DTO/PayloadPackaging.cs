using System;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// This class represents the ttributes a piority listed PayloadPackaging can have.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class
        PayloadPackaging : PersistedDTOBase
    {
        /// <summary>
        /// This relates to a Description that can serve as a remark for the packaging.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired = true)]
        public string
            Description
        {
            // Description is the only member. It is required, though an empty string is accepted.
            get;
            set;
        }


    }
    
}
