/*
 * Holds a name with a given-name array and single strings for title, suffix, preference, usage and
 * conditional use. Each of these five strings has a bool Specified member beside it, serialized as
 * an ordinary data member; nothing here keeps a flag in step with its string, so setting one
 * leaves the other unchanged.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class NameTypeSupp
    {
        [DataMember]
        public string ConditionalUse { get; set; }

        [DataMember]
        public bool ConditionalUseSpecified { get; set; }

        [DataMember]
        public string FamilyName { get; set; }

        [DataMember]
        public string[] GivenName { get; set; }

        [DataMember]
        public string NameSuffix { get; set; }

        [DataMember]
        public bool NameSuffixSpecified { get; set; }

        [DataMember]
        public string NameTitle { get; set; }

        [DataMember]
        public bool NameTitleSpecified { get; set; }

        [DataMember]
        public string Preferred { get; set; }

        [DataMember]
        public bool PreferredSpecified { get; set; }

        [DataMember]
        public string Usage { get; set; }

        [DataMember]
        public bool UsageSpecified { get; set; }
    }
}
