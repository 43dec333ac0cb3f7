using System;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// This DTO relates to a Delegate who participates in exchanging data over a P2P MEP.
    /// This entity will have multiple instances within a HIPS implementation as the 
    /// participating HotoS.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class 
        Delegate:PersistedDTOBase
    {
        /// <summary>
        /// This is the QualifiedName equivalent of this entity other systems.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired = true)]
        public string
            QualifiedIdentifier
        {
            // Every member of Delegate is required on the wire, but none carries a validator.
            // Empty strings and a nil Intermediary are not rejected here.
            get;
            set;
        }

        /// <summary>
        /// This is the Intermediary that the delegate is associated with.
        /// 
        /// Type: Intermediary 
        /// </summary>
        [DataMember(IsRequired = true)]
        public Intermediary
            Intermediary
        {
            // The Intermediary is embedded in full rather than referenced by key. Its own
            // validators run only if something validates it explicitly.
            get;
            set;
        }

        /// <summary>
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired = true)]
        public string
            Name
        {
            get;
            set;
        }

        /// <summary>
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired = true)]
        public string
            AdditionalComments
        {
            get;
            set;
        }

        /// <summary>
        /// 
        /// Type: int
        /// </summary>
        [DataMember(IsRequired = true)]
        public int
            PriorityNumber
        {
            // PriorityNumber is a non-nullable int, so its required element must hold a number.
            get;
            set;
        }

        /// <summary>
        /// 
        /// Type: bool
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool
            IsActive
        {
            get;
            set;
        }
        
    }
    
}
