/*
 * Describes one link in the overview: name, title, target string, a LinkType and a boolean
 * InformationAvailable flag.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class Link
    {
        [DataMember]
        public string LinkName { get; set; }

        [DataMember]
        public string LinkTitle { get; set; }
        
        [DataMember]
		public string LinkTarget { get; set; }

        [DataMember]
        public bool InformationAvailable { get; set; }

        [DataMember]
        public LinkType LinkType { get; set; }
        
    }
}
