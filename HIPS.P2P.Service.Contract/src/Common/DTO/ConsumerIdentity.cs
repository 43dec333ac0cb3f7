using System;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// Identity of the consumer of interest 
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    public class ConsumerIdentity
    {
        /// <summary>
        ///  Gets or sets the National healthcare identifier of the consumer of interest.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Ihi { get; set; }


        /// <summary>
        ///  Gets or sets the date of birth of the consumer of interest.
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime DateOfBirth { get; set; }

        /// <summary>
        ///  Gets or sets the given names of the consumer of interest.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string GivenNames { get; set; }

        /// <summary>
        ///  Gets or sets the family name of the consumer of interest.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string FamilyName { get; set; }

        /// <summary>
        ///  Gets or sets the Sex of the consumer of interest.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Sex { get; set; }
    }
}
