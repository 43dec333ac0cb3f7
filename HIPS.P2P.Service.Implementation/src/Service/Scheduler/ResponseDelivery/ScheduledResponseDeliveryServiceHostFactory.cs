using System;
using System.ServiceModel;
namespace HIPS.P2P.Service.Implementation.Service.Scheduler.ResponseDelivery
{
    /// <summary>
    /// Lets WCF hosting create the custom host, so the response delivery timer starts when the service is
    /// activated.
    /// </summary>
    public class ScheduledResponseDeliveryServiceHostFactory : System.ServiceModel.Activation.ServiceHostFactory
    {
        protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            return new ScheduledResponseDeliveryServiceHost(serviceType, baseAddresses);
        }
    }
}
