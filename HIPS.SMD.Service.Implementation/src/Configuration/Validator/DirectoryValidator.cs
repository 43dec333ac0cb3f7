/*
 * Configuration validator for folder-path string properties, created by
 * DirectoryValidatorAttribute with its mandatory flag. A value exactly equal to
 * SMD_Default_Directory skips all checks. Otherwise, an empty value fails only when the property
 * is mandatory, and a non-empty value fails unless the directory exists.
 */
using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using HIPS.SMD.Service.Contract.Types;
using HIPS.SMD.Service.Implementation.Utility;

namespace HIPS.SMD.Service.Implementation.Configuration.Validator
{
    public class DirectoryValidator : ConfigurationValidatorBase
    {
        private bool mandatoryProperty;

        /// <summary>
        /// Initialises a new instance of the <see cref="DirectoryValidator"/> class.
        /// </summary>
        /// <param name="mandatoryProperty">Whether the directory must be specified.</param>
        public DirectoryValidator(bool mandatoryProperty)
        {
            this.mandatoryProperty = mandatoryProperty;
        }

        public override void Validate(object value)
        {
            // A null value throws here, before any check runs.
            var directory = value.ToString();


            if (!directory.Equals("SMD_Default_Directory"))
            {
                // Example: with mandatoryProperty true, an empty string raises E_0045. With it
                // false, the empty string passes, because the existence check below also skips
                // empty values.
                if (mandatoryProperty && String.IsNullOrEmpty(directory))
                {
                    throw FaultUtility.MakeStandardFault(StandardErrorCodeType.ConfigurationFault, MessageUtility.GetMessage("E_0045"));
                }
                if (!String.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    throw FaultUtility.MakeStandardFault(StandardErrorCodeType.ConfigurationFault, MessageUtility.GetMessage("E_0041", directory));
                }
            }

        }

        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Use of default constructor as mandated by ArgumentException")]
        public override bool CanValidate(Type type)
        {
            return type.Equals(typeof(String));
        }
    }
}
