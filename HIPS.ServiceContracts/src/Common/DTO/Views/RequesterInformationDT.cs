/*
 * Describes who requested a test: request id, request time kept as a string, and the provider's
 * organisation name and identifier, name and identifier. The constructor creates a NameTypeDT, so
 * the name's lists can be appended to straight away.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class RequesterInformationDT
    {
        public RequesterInformationDT()
        {
            ProviderName = new NameTypeDT();
        }

        [DataMember]
        public string TestRequestId { get; set; }

        [DataMember]
        public string DateTimeRequested { get; set; }

        [DataMember]
        public string ProviderOrganisationName { get; set; }

        [DataMember]
        public string ProviderOrganisationIdentifier { get; set; }

        [DataMember]
        public NameTypeDT ProviderName { get; set; }

        [DataMember]
        public string ProviderIdentifier { get; set; }
    }
}
