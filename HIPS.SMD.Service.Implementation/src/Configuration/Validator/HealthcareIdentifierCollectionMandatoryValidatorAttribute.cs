/*
 * Attribute on HealthcareIdentifierConfigSection.InternalOrganisationIdentifiers that gives the
 * configuration system a HealthcareIdentifierCollectionMandatoryValidator, so that list must hold
 * at least one identifier. The individual identifiers list carries no such attribute and may be
 * empty.
 */
using System;
using System.Configuration;
using HIPS.SMD.Service.Implementation.Configuration.HealthcareIdentifier;

namespace HIPS.SMD.Service.Implementation.Configuration.Validator
{
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class HealthcareIdentifierCollectionMandatoryValidatorAttribute : ConfigurationValidatorAttribute
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="HealthcareIdentifierCollectionMandatoryValidatorAttribute"/> class.
        /// </summary>
        public HealthcareIdentifierCollectionMandatoryValidatorAttribute()
        {
        }

        public override ConfigurationValidatorBase ValidatorInstance
        {
            get
            {
                return new HealthcareIdentifierCollectionMandatoryValidator();
            }
        }
    }
}
