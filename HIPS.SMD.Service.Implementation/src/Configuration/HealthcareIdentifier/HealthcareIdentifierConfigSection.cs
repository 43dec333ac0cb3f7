using System.Configuration;
using HIPS.SMD.Service.Implementation.Configuration.Validator;

namespace HIPS.SMD.Service.Implementation.Configuration.HealthcareIdentifier
{
    /// <summary>
    /// Configuration section holding the internal healthcare identifiers and identifier profiles.
    /// </summary>
    public class HealthcareIdentifierConfigSection : SmdConfigSectionBase
    {
        /// <summary>
        /// The organisation identifier elements that are in use.
        /// </summary>
        [ConfigurationProperty("internalOrganisationIdentifiers")]
        [HealthcareIdentifierCollectionMandatoryValidatorAttribute()]
        public HealthcareIdentifierCollection InternalOrganisationIdentifiers
        {
            // Validated as non-empty. A configuration with no organisation identifiers is rejected
            // when the section loads.
            get
            {
                return this["internalOrganisationIdentifiers"] as HealthcareIdentifierCollection;
            }
        }

        /// <summary>
        /// The individual identifier elements that are in use.
        /// </summary>
        [ConfigurationProperty("internalIndividualIdentifiers")]
        public HealthcareIdentifierCollection InternalIndividualIdentifiers
        {
            // No validator is attached here, so this collection may be empty.
            get
            {
                return this["internalIndividualIdentifiers"] as HealthcareIdentifierCollection;
            }
        }

        /// <summary>
        /// The identifier profile elements that are in use.
        /// </summary>
        [ConfigurationProperty("healthcareIdentifierProfiles")]
        [HealthcareIdentifierProfileCollectionValidatorAttribute()]
        public HealthcareIdentifierProfileCollection HealthcareIdentifierProfiles
        {
            get
            {
                return this["healthcareIdentifierProfiles"] as HealthcareIdentifierProfileCollection;
            }
        }

        /// <summary>
        /// No extra checks are needed beyond the property validators declared on this section.
        /// </summary>
        public override void ValidateConfiguration()
        {
        }
    }
}
