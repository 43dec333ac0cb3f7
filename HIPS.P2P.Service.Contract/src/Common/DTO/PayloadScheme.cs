using System;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// This class represents a scheme that can serialize the data in a requested payload if
    /// it is necessary.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class
        PayloadScheme : PersistedDTOBase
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
            // PayloadScheme repeats Delegate's Name, AdditionalComments, PriorityNumber and
            // IsActive, with every member required. DocumentType and PayloadPackaging are embedded
            // objects, not keys.
            get;
            set;
        }

        /// <summary>
        /// This represents the document type of the scheme.
        /// 
        /// Type: DocumentType
        /// </summary>
        [DataMember(IsRequired = true)]
        public DocumentType
            DocumentType
        {
            get;
            set;
        }

        /// <summary>
        /// This represents the packaging of the payload.
        /// 
        /// Type: PayloadPackaging
        /// </summary>
        [DataMember(IsRequired = true)]
        public PayloadPackaging
            PayloadPackaging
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
            // This is a non-nullable int, so the required element must be a number.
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
