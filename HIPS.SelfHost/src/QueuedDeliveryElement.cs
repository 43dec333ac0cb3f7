using System;
using System.Configuration;
using System.ServiceModel.Configuration;

namespace HIPS.SelfHost
{
    /// <summary>
    /// The service behavior element "queuedDelivery", which adds <see cref="QueuedDeliveryBehavior"/>, with the retry
    /// settings a queue's binding gives (receiveRetryCount, and the delay before each retry).
    /// </summary>
    public class QueuedDeliveryElement : BehaviorExtensionElement
    {
        /// <summary>
        /// Gets or sets how many times a failed operation is carried out again.
        /// </summary>
        [ConfigurationProperty("receiveRetryCount", DefaultValue = 5)]
        public int ReceiveRetryCount
        {
            get { return (int)this["receiveRetryCount"]; }
            set { this["receiveRetryCount"] = value; }
        }

        /// <summary>
        /// Gets or sets how long to wait before each retry.
        /// </summary>
        [ConfigurationProperty("retryDelay", DefaultValue = "00:00:05")]
        public TimeSpan RetryDelay
        {
            get { return (TimeSpan)this["retryDelay"]; }
            set { this["retryDelay"] = value; }
        }

        /// <summary>
        /// Gets the type of the behavior.
        /// </summary>
        public override Type BehaviorType
        {
            get { return typeof(QueuedDeliveryBehavior); }
        }

        /// <summary>
        /// Creates the behavior.
        /// </summary>
        /// <returns>The behavior.</returns>
        protected override object CreateBehavior()
        {
            return new QueuedDeliveryBehavior(ReceiveRetryCount, RetryDelay);
        }
    }
}
