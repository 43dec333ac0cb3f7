using System;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    [DataContract(Namespace="http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class 
        Sex:PersistedDTOBase
    {

        /// <summary>
        /// This is the code for the sex of the individual assigned by the 
        /// Health Care Provider Directory.
        /// 
        ///     Type: string
        /// </summary>
        [DataMember(IsRequired=true)]
        public string 
            Code
        {
            // Code, DisplayName and URI are all required. A Sex element that lacks any of them is
            // rejected on deserialization.
            get;
            set;
        }

        /// <summary>
        /// This is the human readable string explaining the sex that the Health Care Provider Directory 
        /// has assigned to a HPII certified use.
        /// 
        ///     Type: string
        /// </summary>
        [DataMember(IsRequired=true)]
        public string 
            DisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// This is the sex that the Health care Providers have identified to relate to the Sex for an
        /// individual the uniqueiudentifier.
        /// 
        ///     Type: string
        /// </summary>
        [DataMember(IsRequired=true)]
        public string 
            URI
        {
            get;
            set;
        }

    } // Class:Sex
}
