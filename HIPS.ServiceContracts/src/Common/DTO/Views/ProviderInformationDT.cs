/*
 * Describes a healthcare provider and organisation; the constructor creates a NameTypeDT, whose
 * own constructor starts its lists empty, so the name can be filled directly.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class ProviderInformationDT
    {
        public ProviderInformationDT()
        {
            HealthcareProviderName = new NameTypeDT();
        }

        [DataMember]
        public string HealthcareProviderOrganisationName { get; set; }

        [DataMember]
        public string HealthcareProviderOrganisationIdentifier { get; set; }

        [DataMember]
        public NameTypeDT HealthcareProviderName { get; set; }

        /// <summary>
        /// These lower-case names become the serialized member names, so renaming them changes the
        /// contract.
        /// </summary>
        [DataMember]
        public string healthcareProviderIdentifier { get; set; }

        [DataMember]
        public string healthcareProviderRole { get; set; }
    }
}
