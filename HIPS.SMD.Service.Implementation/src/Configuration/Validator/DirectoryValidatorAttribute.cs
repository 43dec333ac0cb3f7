using System.Configuration;

namespace HIPS.SMD.Service.Implementation.Configuration.Validator
{

    /// <summary>
    /// Attaches DirectoryValidator to a configuration property. The mandatory flag is passed
    /// through to the validator.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class DirectoryValidatorAttribute : ConfigurationValidatorAttribute
    {

        private bool mandatoryProperty;

        /// <summary>
        /// Initialises a new instance of the <see cref="DirectoryValidatorAttribute"/> class.
        /// </summary>
        /// <param name="mandatoryProperty">Whether the directory must be specified.</param>
        public DirectoryValidatorAttribute(bool mandatoryProperty)
        {
            this.mandatoryProperty = mandatoryProperty;
        }

        public override ConfigurationValidatorBase ValidatorInstance
        {
            get
            {
                // A new validator is built on every access, and each one copies the flag.
                return new DirectoryValidator(mandatoryProperty);
            }
        }
    }
}
