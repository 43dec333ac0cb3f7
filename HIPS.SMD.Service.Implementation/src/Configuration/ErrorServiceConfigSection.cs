/*
 * Maps the errorService element's archiveFolder and errorFolder attributes to properties. It
 * checks both folders as soon as the section is loaded, through the PostDeserialize hook in the
 * base class.
 */
namespace HIPS.SMD.Service.Implementation.Configuration
{
    using System;
    using System.Configuration;

    /// <summary>
    /// Offers a C# object representation of the &lt;errorService&gt; section in the configuration
    /// </summary>
    public class ErrorServiceConfigSection : SmdConfigSectionBase 
    {
        /// <summary>
        /// Gets or sets the archive folder setting
        /// </summary>
        [ConfigurationProperty("archiveFolder", IsRequired = true)]
        public string ArchiveFolder 
        {
            get 
            {
                // The indexer returns the stored attribute as an object, so ToString turns it back
                // into the path text the callers use.
                return this["archiveFolder"].ToString(); 
            }

            set { this["archiveFolder"] = value; }
        }

        /// <summary>
        /// Gets or sets the error folder setting
        /// </summary>
        [ConfigurationProperty("errorFolder", IsRequired = true)]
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
            ValidateConfigurationDirectory(true, this.ArchiveFolder);
            // The archive folder is mandatory and must exist. The error folder may be empty, but
            // if it is given it must also exist; otherwise a configuration fault is thrown.
            ValidateConfigurationDirectory(false, this.ErrorFolder);
        }
    }
}
