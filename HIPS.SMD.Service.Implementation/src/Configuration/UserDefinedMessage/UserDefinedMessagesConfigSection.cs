using System.Configuration;

namespace HIPS.SMD.Service.Implementation.Configuration.UserDefinedMessage
{
    /// <summary>
    /// Configuration section holding the user defined messages.
    /// </summary>
    public class UserDefinedMessagesConfigSection : ConfigurationSection
    {
        /// <summary>
        /// The user defined message collection.
        /// </summary>
        [ConfigurationProperty("userDefinedMessages")]
        public UserDefinedMessageCollection UserDefinedMessages
        {
            get
            {
                // This returns the collection held by the section, or null if the stored value is
                // not this type.
                return this["userDefinedMessages"] as UserDefinedMessageCollection;
            }
        }
    }
}
