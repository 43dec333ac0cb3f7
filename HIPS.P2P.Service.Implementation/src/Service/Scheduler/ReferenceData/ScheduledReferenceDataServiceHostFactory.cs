using System;
using System.ServiceModel;
namespace HIPS.P2P.Service.Implementation.Service.Scheduler.ReferenceData
{
    /// <summary>
    /// Lets WCF hosting create the custom host, so the reference data timer starts when the service is
    /// activated.
    /// </summary>
    public class ScheduledReferenceDataServiceHostFactory : System.ServiceModel.Activation.ServiceHostFactory
    {
        protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            return new ScheduledReferenceDataServiceHost(serviceType, baseAddresses);
        }
    }
}
