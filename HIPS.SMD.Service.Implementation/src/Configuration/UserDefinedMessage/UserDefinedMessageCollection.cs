/*
 * Keyed collection of user defined message elements, keyed by MessageId and exposed through
 * UserDefinedMessagesConfigSection.UserDefinedMessages. Lookups by message id go through the
 * string indexer, which returns null when no entry has that id.
 */
using System;
using System.Configuration;

namespace HIPS.SMD.Service.Implementation.Configuration.UserDefinedMessage
{
    /// <summary>
    /// The collection of user defined message elements.
    /// </summary>
    public class UserDefinedMessageCollection : ConfigurationElementCollection
    {

        /// <summary>
        /// Gets or sets the user defined message element with the given message id.
        /// </summary>
        public UserDefinedMessageElement this[string messageId]
        {
            get
            {
                return BaseGet(messageId) as UserDefinedMessageElement;
            }
            set
            {
                // An existing message with this id is removed before adding, so setting an id that
                // is already present replaces the entry instead of failing BaseAdd's duplicate
                // check.
                if (BaseGet(messageId) != null)
                {
                    BaseRemove(messageId);
                }
                BaseAdd(value);
            }
        }

        public UserDefinedMessageElement this[int index]
        {
            get
            {
                return BaseGet(index) as UserDefinedMessageElement;
            }
            set
            {
                // The new element lands at the end of the collection, not at index.
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(value);
            }

        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new UserDefinedMessageElement();
        }

        protected override Object GetElementKey(ConfigurationElement element)
        {
            return ((UserDefinedMessageElement)element).MessageId;
        }
    }

}
