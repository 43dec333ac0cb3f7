using System.Configuration;

namespace HIPS.SMD.Service.Implementation.Configuration.UserDefinedMessage
{
    /// <summary>
    /// One configured message text, keyed by its id.
    /// </summary>
    public class UserDefinedMessageElement : ConfigurationElement
    {
        /// <summary>
        /// Specifies the user defined message id.
        /// </summary>
        [ConfigurationProperty("messageId", IsRequired = true, IsKey = true)]
        public string MessageId
        {
            get { return this["messageId"].ToString(); }
            set { this["messageId"] = value; }
        }

        /// <summary>
        /// Specifies the user defined message text.
        /// </summary>
        [ConfigurationProperty("messageText")]
        public string MessageText
        {
            // ToString throws if the attribute is absent and holds no default.
            get { return this["messageText"].ToString(); }
            set { this["messageText"] = value; }
        }
    }
}
