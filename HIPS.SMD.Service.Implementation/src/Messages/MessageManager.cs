/*
 * Reads localized message strings from the embedded "Message" resource of the executing assembly.
 * Both overloads look up the id through one shared static ResourceManager, and the second overload
 * also fills in format placeholders.
 */
namespace HIPS.SMD.Service.Implementation.Messages
{
    using System;
    using System.Reflection;
    using System.Resources;

    /// <summary>
    /// Wrapper class for the ResourceManager.
    /// </summary>
    public static class MessageManager
    {
        /// <summary>
        /// Resource manager
        /// </summary>
        private static readonly ResourceManager resourceManager = new ResourceManager("HIPS.SMD.Service.Implementation.Messages.Message", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Loads the message into the resource.
        /// </summary>
        /// <param name="messageId">Message Id.</param>
        /// <returns>String message.</returns>
        public static string GetMessage(string messageId)
        {
            // ResourceManager.GetString returns null for an unknown id, so callers get null rather
            // than an exception.
            return resourceManager.GetString(messageId);
        }

        /// <summary>
        /// Loads the message into the resource along with the formatted arguments.
        /// </summary>
        /// <param name="messageId">Message Id.</param>
        /// <param name="args">Format arguments.</param>
        /// <returns>Formatted string message.</returns>
        public static string GetMessage(string messageId, params object[] args)
        {
            var message = resourceManager.GetString(messageId);
            // If the id is missing, message is null and String.Format throws
            // ArgumentNullException. A template whose placeholders outnumber args throws
            // FormatException.
            return String.Format(message, args);
        }
    }
}
