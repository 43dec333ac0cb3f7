/*
 * Attribute that supplies an InternalCertificatesCollectionValidator, which requires at least one
 * internal certificate entry. CertificateConfigSection.InternalCertificates carries no validator
 * attribute, and SecureMessagingConfiguration.ValidateMandatorySections enforces the same
 * emptiness rule.
 */
using System;
using System.Configuration;
using HIPS.SMD.Service.Implementation.Configuration.Certificate;

namespace HIPS.SMD.Service.Implementation.Configuration.Validator
{
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class InternalCertificatesCollectionMandatoryValidatorAttribute : ConfigurationValidatorAttribute
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="InternalCertificatesCollectionMandatoryValidatorAttribute"/> class.
        /// </summary>
        public InternalCertificatesCollectionMandatoryValidatorAttribute()
        {
        }

        public override ConfigurationValidatorBase ValidatorInstance
        {
            get
            {
                return new InternalCertificatesCollectionValidator();
            }
        }
    }
}
