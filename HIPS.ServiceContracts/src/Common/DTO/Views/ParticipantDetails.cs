/*
 * Flattens a healthcare provider and organisation into plain strings: organisation name and
 * identifier, provider family and given name, identifier and role. Unlike ProviderInformationDT,
 * the name is two strings rather than a NameTypeDT, and the class has an explicit contract
 * namespace.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract(Namespace = "http://torvirix.hips/2014/03")]
    public class ParticipantDetails
    {
        [DataMember]
        public string HealthcareProviderOrganisationName { get; set; }

        [DataMember]
        public string HealthcareProviderOrganisationIdentifier { get; set; }

        [DataMember]
        public string HealthcareProviderFamilyName { get; set; }

        [DataMember]
        public string HealthcareProviderGivenName { get; set; }

        [DataMember]
        public string HealthcareProviderIdentifier { get; set; }

        [DataMember]
        public string HealthcareProviderRole { get; set; }
    }
}
