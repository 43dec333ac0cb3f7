/*
 * Requires HealthcareIdentifierProfiles to hold at least one profile. Otherwise it throws an
 * ArgumentException with message E_0042, including when the value is not an element collection at
 * all.
 */
using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using HIPS.SMD.Service.Implementation.Configuration.HealthcareIdentifier;
using HIPS.SMD.Service.Implementation.Utility;

namespace HIPS.SMD.Service.Implementation.Configuration.Validator
{
    public class HealthcareIdentifierProfileCollectionValidator : ConfigurationValidatorBase
    {
        public override void Validate(Object value)
        {
            var collection = value as ConfigurationElementCollection;

            if (collection == null || collection.Count == 0)
            {
                throw new ArgumentException(MessageUtility.GetMessage("E_0042"));
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Use of default constructor as mandated by ArgumentException")]
        public override bool CanValidate(Type type)
        {
            // Type.Equals matches only the exact HealthcareIdentifierProfileCollection type, so a
            // derived collection type would not be accepted.
            return type.Equals(typeof(HealthcareIdentifierProfileCollection));
        }
    }

}
