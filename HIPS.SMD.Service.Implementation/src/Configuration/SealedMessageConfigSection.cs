/*
 * Adds an optional error folder to the settings that the sealedMessage element inherits from
 * SmdMessageConfigSection, and extends the inherited validation to cover it.
 */
namespace HIPS.SMD.Service.Implementation.Configuration 
{
    using System;
    using System.Configuration;
    using HIPS.SMD.Service.Implementation.Configuration.Validator;
using HIPS.SMD.Service.Implementation.Utility;
    using STC = HIPS.SMD.Service.Contract.Types;
    using STU = HIPS.SMD.Service.Implementation.Utility;

    /// <summary>
    /// Offers a C# object representation of the &lt;sealedMessage&gt; section in the configuration
    /// </summary>
    public class SealedMessageConfigSection : SmdMessageConfigSection 
    {
        /// <summary>
        /// Gets or sets the error folder folder setting
        /// </summary>
        [ConfigurationProperty("errorFolder", IsRequired = false)]
        [DirectoryValidator(false)]
        public string ErrorFolder
        {
            get
            {
                return this["errorFolder"].ToString();
            }

            set { this["errorFolder"] = value; }
        }

        /// <summary>
        /// Applies validation to the section
        /// </summary>
        /// <exception cref="System.ArgumentException">
        /// Thrown when fails validation
        /// </exception>
        public override void ValidateConfiguration()
        {
            // Validate the folder properties
            base.ValidateConfiguration();

            // The base checks run first, so any fault they raise is reported before the error
            // folder is looked at. An empty error folder is allowed; a path that does not exist is
            // not.
            ValidateConfigurationDirectory(false, this.ErrorFolder);
        }
    }
}
