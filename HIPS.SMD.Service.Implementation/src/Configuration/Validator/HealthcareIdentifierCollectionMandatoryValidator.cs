/*
 * Rejects a missing or empty healthcare identifier collection with an ArgumentException carrying
 * message E_0038. HealthcareIdentifierCollectionMandatoryValidatorAttribute supplies this
 * validator for the internal organisation identifiers property.
 */
using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using HIPS.SMD.Service.Implementation.Configuration.HealthcareIdentifier;
using HIPS.SMD.Service.Implementation.Utility;

namespace HIPS.SMD.Service.Implementation.Configuration.Validator
{
    public class HealthcareIdentifierCollectionMandatoryValidator : ConfigurationValidatorBase
    {
        public override void Validate(Object value)
        {
            var collection = value as ConfigurationElementCollection;

            // A value that is not a ConfigurationElementCollection becomes null through the as
            // cast and is rejected in the same way as a collection with zero entries.
            if (collection == null || collection.Count == 0)
            {
                throw new ArgumentException(MessageUtility.GetMessage("E_0038"));
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Use of default constructor as mandated by ArgumentException")]
        public override bool CanValidate(Type type)
        {
            return type.Equals(typeof(HealthcareIdentifierCollection));
        }
    }
}
