using System;
using System.ServiceModel;
namespace HIPS.P2P.Service.Implementation.Service.Scheduler.MessageReceipt
{
    /// <summary>
    /// Lets WCF hosting create the custom host, so the receipt timer starts when the service is
    /// activated.
    /// </summary>
    public class ScheduledMessageReceiptServiceHostFactory : System.ServiceModel.Activation.ServiceHostFactory
    {
        protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            return new ScheduledMessageReceiptServiceHost(serviceType, baseAddresses);
        }
    }
}
