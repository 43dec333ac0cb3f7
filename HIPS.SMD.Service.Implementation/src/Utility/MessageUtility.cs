using System;
using System.Collections.Generic;
using System.Resources;
using System.Globalization;
using System.Reflection;
using HIPS.SMD.Service.Implementation.Configuration;

namespace HIPS.SMD.Service.Implementation.Utility
{
    /// <summary>
    /// Utility class. Provides access to error, warning and verbose messages.
    /// There are two types of messages; default messages provided in resources, and user defined messages which are configurable.
    /// </summary>
    public static class MessageUtility
    {
        /// <summary>
        /// Format template for an unknown ID; the ID itself goes into {0}, so callers always get a
        /// string back and never an exception.
        /// </summary>
        private static string invalidMessageString = "Could not find message with ID: '{0}'";
        private static Dictionary<string, string> messages = new Dictionary<string, string>();

        /// <summary>
        /// Gets a simple message.
        /// </summary>
        /// <param name="messageId">The message number</param>
        /// <returns>
        /// The message.
        /// </returns>
        public static string GetMessage(string messageId)
        {
            // Loading is lazy and happens only while the dictionary is empty. If the resources and
            // configuration yield no messages, every call reloads them.
            if (messages.Count <= 0)
            {
                InitialiseMessages();
            }

            if (messages.ContainsKey(messageId))
            {
                return messages[messageId];
            }

            // The caller's args are not applied here. The text names the missing ID instead of the
            // message.
            return string.Format(invalidMessageString, messageId);
        }

        /// <summary>
        /// Gets a message with the specified parameters.
        /// </summary>
        /// <param name="messageId">The message number</param>
        /// <param name="args">The list of args to be placed within the message text</param>
        /// <returns>
        /// The message.
        /// </returns>
        public static string GetMessage(string messageId, params object[] args)
        {
            if (messages.Count <= 0)
            {
                InitialiseMessages();
            }

            if (messages.ContainsKey(messageId))
            {
                // Placeholders in the stored text must match the args passed. A text with {1} and
                // only one argument throws FormatException.
                return string.Format(messages[messageId], args);
            }

            return string.Format(invalidMessageString, messageId);
        }

        private static void InitialiseMessages()
        {
            var messages = new Dictionary<string, string>();

            // The base name must match the embedded resource's namespace and file name, or
            // GetResourceSet finds nothing to load.
            var defaultMessages = new ResourceManager("HIPS.SMD.Service.Implementation.Messages.Message", Assembly.GetExecutingAssembly());
            // Both flags are true: the set is created if it is not yet loaded, and falls back
            // through parent cultures to the neutral resources.
            var resourceSet = defaultMessages.GetResourceSet(CultureInfo.CurrentCulture, true, true);
            foreach (System.Collections.DictionaryEntry item in resourceSet)
            {
                if (item.Value != null)
                {
                    // Add is used because resource keys within one set are unique.
                    messages.Add(item.Key.ToString(), item.Value.ToString());
                }
            }

            // Releasing is done only after the values have been copied into the dictionary as
            // strings.
            defaultMessages.ReleaseAllResources();

            // User defined messages are applied after the resources so that a configured text
            // replaces the default text with the same ID.
            if (SecureMessagingConfiguration.UserDefinedMessagesConfiguration.UserDefinedMessages.Count > 0)
            {
                foreach (Configuration.UserDefinedMessage.UserDefinedMessageElement message in SecureMessagingConfiguration.UserDefinedMessagesConfiguration.UserDefinedMessages)
                {
                    // An empty configured text is skipped, which keeps the resource default
                    // instead of blanking it.
                    if (!string.IsNullOrEmpty(message.MessageText))
                    {
                        if (messages.ContainsKey(message.MessageId))
                        {
                            messages[message.MessageId] = message.MessageText;
                        }
                        else
                        {
                            messages.Add(message.MessageId, message.MessageText);
                        }
                    }
                }
            }

            MessageUtility.messages = messages;
        }
    }
}
