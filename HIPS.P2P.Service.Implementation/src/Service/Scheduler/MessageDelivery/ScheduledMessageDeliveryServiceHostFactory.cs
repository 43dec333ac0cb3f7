/*
 * Builds a ScheduledMessageDeliveryServiceHost with the given base addresses when WCF activation
 * creates the host, so the delivery timer starts.
 */
using System;
using System.ServiceModel;
namespace HIPS.P2P.Service.Implementation.Service.Scheduler.MessageDelivery
{
    public class ScheduledMessageDeliveryServiceHostFactory : System.ServiceModel.Activation.ServiceHostFactory
    {
        protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            return new ScheduledMessageDeliveryServiceHost(serviceType, baseAddresses);
        }
    }
}
