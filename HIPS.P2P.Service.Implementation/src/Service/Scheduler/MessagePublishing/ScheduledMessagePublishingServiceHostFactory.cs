using System;
using System.ServiceModel;
namespace HIPS.P2P.Service.Implementation.Service.Scheduler.MessagePublishing
{
    /// <summary>
    /// Lets WCF hosting create the custom host, so the publishing timer starts when the service is
    /// activated.
    /// </summary>
    public class ScheduledMessagePublishingServiceHostFactory : System.ServiceModel.Activation.ServiceHostFactory
    {
        protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            return new ScheduledMessagePublishingServiceHost(serviceType, baseAddresses);
        }
    }
}
