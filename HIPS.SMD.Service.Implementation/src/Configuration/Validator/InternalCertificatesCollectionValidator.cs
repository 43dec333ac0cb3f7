/*
 * Fails validation with an ArgumentException when the internal certificates collection is missing,
 * is not an element collection, or is empty. It uses E_0038, the same message as the healthcare
 * identifier mandatory validator.
 */
using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using HIPS.SMD.Service.Implementation.Configuration.Certificate;
using HIPS.SMD.Service.Implementation.Utility;

namespace HIPS.SMD.Service.Implementation.Configuration.Validator
{
    public class InternalCertificatesCollectionValidator : ConfigurationValidatorBase
    {
        public override void Validate(Object value)
        {
            var collection = value as ConfigurationElementCollection;

            if (collection == null || collection.Count == 0)
            {
                throw new ArgumentException(MessageUtility.GetMessage("E_0038"));
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Use of default constructor as mandated by ArgumentException")]
        public override bool CanValidate(Type type)
        {
            // Accepts only InternalCertificatesCollection itself, compared with Type.Equals, so
            // derived types are not matched.
            return type.Equals(typeof(InternalCertificatesCollection));
        }
    }

}
