using System;
using System.ServiceModel.Configuration;

namespace HIPS.SelfHost
{
    /// <summary>
    /// The service and endpoint behavior element "bodyNamespaces", which adds <see cref="BodyNamespacesBehavior"/>.
    /// </summary>
    public class BodyNamespacesElement : BehaviorExtensionElement
    {
        /// <summary>
        /// Gets the type of the behavior.
        /// </summary>
        public override Type BehaviorType
        {
            get { return typeof(BodyNamespacesBehavior); }
        }

        /// <summary>
        /// Creates the behavior.
        /// </summary>
        /// <returns>The behavior.</returns>
        protected override object CreateBehavior()
        {
            return new BodyNamespacesBehavior();
        }
    }
}
