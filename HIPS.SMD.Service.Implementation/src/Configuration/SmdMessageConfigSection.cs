/*
 * Configuration section holding the required receive and archive folder paths as settable string
 * attributes. ValidateConfiguration checks both paths through the inherited directory check.
 */
using System.Configuration;

namespace HIPS.SMD.Service.Implementation.Configuration
{
    public class SmdMessageConfigSection : SmdConfigSectionBase
    {
        /// <summary>
        /// Specifies the SMD receive folder.
        /// </summary>
        [ConfigurationProperty("receiveFolder", IsRequired = true)]
        public string ReceiveFolder
        {
            get
            {
                return this["receiveFolder"].ToString();
            }
            set
            {
                this["receiveFolder"] = value;
            }
        }

        /// <summary>
        /// Specifies the archive folder
        /// </summary>
        [ConfigurationProperty("archiveFolder", IsRequired = true)]
        public string ArchiveFolder
        {
            get
            {
                return this["archiveFolder"].ToString();
            }
            set
            {
                this["archiveFolder"] = value;
            }
        }

        /// <summary>
        /// Both folders are passed with true as the first argument, and the receive folder is
        /// checked before the archive folder.
        /// </summary>
        public override void ValidateConfiguration()
        {
            ValidateConfigurationDirectory(true, ReceiveFolder);
            ValidateConfigurationDirectory(true, ArchiveFolder);
        }
    }
}
