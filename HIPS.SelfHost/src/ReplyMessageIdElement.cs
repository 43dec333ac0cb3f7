using System;
using System.ServiceModel.Configuration;

namespace HIPS.SelfHost
{
    /// <summary>
    /// The service behavior element "replyMessageId", which adds <see cref="ReplyMessageIdBehavior"/>.
    /// </summary>
    public class ReplyMessageIdElement : BehaviorExtensionElement
    {
        /// <summary>
        /// Gets the type of the behavior.
        /// </summary>
        public override Type BehaviorType
        {
            get { return typeof(ReplyMessageIdBehavior); }
        }

        /// <summary>
        /// Creates the behavior.
        /// </summary>
        /// <returns>The behavior.</returns>
        protected override object CreateBehavior()
        {
            return new ReplyMessageIdBehavior();
        }
    }
}
