/*
 * Holds an individual's name, sex as a string, and date of birth, which reads DateTime.MinValue
 * when unset.
 */
using System;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class IndividualTypeSupp
    {
        [DataMember]
        public NameTypeSupp Name { get; set; }

        [DataMember]
        public string Sex { get; set; }

        [DataMember]
        public DateTime DateOfBirth { get; set; }
    }
}
