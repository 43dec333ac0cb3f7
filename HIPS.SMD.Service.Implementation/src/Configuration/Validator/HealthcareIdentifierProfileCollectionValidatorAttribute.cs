/*
 * Attribute on HealthcareIdentifierConfigSection.HealthcareIdentifierProfiles that supplies a new
 * HealthcareIdentifierProfileCollectionValidator each time ValidatorInstance is read. The profile
 * list is therefore checked for at least one entry, with no state carried between validations.
 */
using System;
using System.Configuration;
using HIPS.SMD.Service.Implementation.Configuration.HealthcareIdentifier;

namespace HIPS.SMD.Service.Implementation.Configuration.Validator
{
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class HealthcareIdentifierProfileCollectionValidatorAttribute : ConfigurationValidatorAttribute
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="HealthcareIdentifierProfileCollectionValidatorAttribute"/> class.
        /// </summary>
        public HealthcareIdentifierProfileCollectionValidatorAttribute()
        {
        }

        public override ConfigurationValidatorBase ValidatorInstance
        {
            get
            {
                return new HealthcareIdentifierProfileCollectionValidator();
            }
        }
    }
}
