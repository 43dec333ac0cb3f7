/*
 * Shared base for the service's configuration sections. Each subclass implements
 * ValidateConfiguration, which runs automatically once the configuration system has read the
 * section's attributes. Subclasses can also use a common helper to check their folder settings.
 */
namespace HIPS.SMD.Service.Implementation.Configuration
{
    using System;
    using System.Configuration;
    using HIPS.SMD.Service.Implementation.Configuration.Validator;
	using HIPS.SMD.Service.Implementation.Utility;
    using STC = HIPS.SMD.Service.Contract.Types;
    using STU = HIPS.SMD.Service.Implementation.Utility;

    public abstract class SmdConfigSectionBase : System.Configuration.ConfigurationSection 
    {
        /// <summary>
        /// Applies validation to the section
        /// </summary>
        /// <exception cref="System.ArgumentException">
        /// Thrown when fails validation
        /// </exception>
        public abstract void ValidateConfiguration();
        
        /// <summary>
        /// If the folder is mandatory and the path is empty, fault E_0045 is thrown. Any non-empty
        /// path that is not an existing directory throws E_0041 with the path. An optional folder
        /// with an empty path returns without a check.
        /// </summary>
        protected static void ValidateConfigurationDirectory(bool isMandatory, string directoryPath)
        {
            if (isMandatory && string.IsNullOrEmpty(directoryPath))
            {
                throw FaultUtility.MakeStandardFault(STC.StandardErrorCodeType.ConfigurationFault, MessageUtility.GetMessage("E_0045"));
            }
            else if (!string.IsNullOrEmpty(directoryPath) && !System.IO.Directory.Exists(directoryPath))
            {
                throw FaultUtility.MakeStandardFault(STC.StandardErrorCodeType.ConfigurationFault, MessageUtility.GetMessage("E_0041", directoryPath));
            }
        }

        protected override void PostDeserialize()
        {
            // Validate the section
            base.PostDeserialize();

            // Runs after base.PostDeserialize, so the attributes are already filled in. A fault
            // thrown here makes loading the section fail.
            ValidateConfiguration();
        }
    }
}
