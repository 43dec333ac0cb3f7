using System;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// This class represents the membership a scheme can have inside the scheme it is related to.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class 
        DocumentType : PersistedDTOBase
    {

        /// <summary>
        /// This is a representation of the code that the documentTypeCode relates to.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired = true)]
        public string
            Code
        {
            // Code and Description are both required. Neither has length or format validation.
            get;
            set;
        }

        /// <summary>
        /// This is the human readable definition of DocumentTypeCitation element of the DerivedScheme class
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired = true)]
        public string
            Description
        {
            get;
            set;
        }

    }
   
}
