/*
 * Holds a person's name as lists of titles, given names and suffixes, plus one family name and a
 * usage string.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class NameTypeDT
    {
        /// <summary>
        /// Starts the three lists empty and FamilyName as an empty string, so callers can Add or
        /// concatenate without null checks; Usage stays null.
        /// </summary>
        public NameTypeDT()
        {
            NameTitle = new List<string>();
            FamilyName = string.Empty;
            GivenName = new List<string>();
            NameSuffix = new List<string>();
        }

        [DataMember]
        public List<string> NameTitle { get; set; }

        [DataMember]
        public string FamilyName { get; set; }

        [DataMember]
        public List<string> GivenName { get; set; }

        [DataMember]
        public List<string> NameSuffix { get; set; }

        [DataMember]
        public string Usage { get; set; }
    }
}
