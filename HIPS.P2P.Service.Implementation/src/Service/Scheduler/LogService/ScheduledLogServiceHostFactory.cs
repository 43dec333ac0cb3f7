using System;
using System.ServiceModel;
namespace HIPS.P2P.Service.Implementation.Service.Scheduler.LogService
{
    /// <summary>
    /// Lets WCF hosting create the custom host, so the error message timer starts when the service is
    /// activated.
    /// </summary>
    public class ScheduledLogServiceHostFactory : System.ServiceModel.Activation.ServiceHostFactory
    {
        protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            return new ScheduledLogServiceHost(serviceType, baseAddresses);
        }
    }
}
